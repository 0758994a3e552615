/*
 * Shows one of three serialized scout confirmation windows inside this popup, fills in its event
 * period and FC cost labels, and wires its OK and Cancel buttons. Each open method hides every
 * direct child, activates its own window, and starts a transition on the parent's component that
 * brings this popup in. Both buttons end by calling CloseDialog, which runs the reverse transition
 * on the same component, and OK calls the caller's callback first. The three open methods differ
 * only in which window field they use.
 */
using System;
using UnityEngine;
using ObdaFen;

public class ConfirmMultipleScoutPopupInterface : MonoBehaviour
{
	/// <summary>
	/// Numbering starts at 1, so the three cases are 1, 2 and 3.
	/// </summary>
	public enum DialogTypeEnum
	{
		FirstCase = 1,
		SecondCase,
		ThreadCase,
	}

	[SerializeField] [Header("==== 各種ケースに応じた表示 ====")]
	private GameObject _objFirstScoutWindow;
	[SerializeField]
	private GameObject _objSecondScoutWindow;
	[SerializeField]
	private GameObject _objThreadScoutWindow;


	public void OpenDialogForFirstScout(DateTime start_time, DateTime end_time, int costFC, int hasFC, Action<GameObject> onClickOK = null)
	{
		// The first MonoBehaviour on the parent hosts the open and close coroutines, so they
		// belong to the parent's lifetime rather than to this popup.
		MonoBehaviour mb = this.transform.parent.gameObject.GetComponent<MonoBehaviour>();
		GameObject window = _objFirstScoutWindow;

		// Iterating a Transform visits only its direct children, so the windows are hidden without
		// touching their own children.
		foreach(Transform trans in this.transform){
			if(trans.parent != this.transform) continue;
			trans.gameObject.SetActive(false);
		}

		window.SetActive(true);

		var eventPeriod = window.FindAndGetComponent<ReplaceLocalizeLabelText>("EventPeriodLabel");
		// Dates are shown as month/day and 24-hour time with no year, in the local form of each
		// DateTime.
		eventPeriod._labelTextFormat = "イベント期間：{0} ~ {1}";
		eventPeriod._replaceTexts = new string[] {
			start_time.ToString("MM/dd HH:mm"),
			end_time.ToString("MM/dd HH:mm"),
		};

		var cost = window.FindAndGetComponent<ReplaceLocalizeLabelText>("CostLabel");
		cost._labelTextFormat = "{0}FCを消費します\n1回 [ffa800]{1}[-] FC／現在 [ffa800]{2}[-] FC";
		// The cost fills both {0} and {1}. "#,#" groups digits, so 1500 becomes "1,500" with the
		// current culture's separator, while 0 renders as an empty string.
		cost._replaceTexts = new string[] {
			string.Format("{0:#,#}", costFC),
			string.Format("{0:#,#}", costFC),
			string.Format("{0:#,#}", hasFC),
		};

		var ok = window.FindAndGetComponent<OnClickDelegate>("OKButton");
		ok.isCallbackOnce = true;
		// The caller's callback runs before the close transition starts, and a null callback just
		// closes.
		ok.onClickEvent = (btn)=>{
			if ( onClickOK != null ) onClickOK(btn);
			this.CloseDialog(mb);
		};

		var cancel = window.FindAndGetComponent<OnClickDelegate>("CancelButton");
		cancel.isCallbackOnce = true;
		cancel.onClickEvent = (btn)=>{
			this.CloseDialog(mb);
		};

		// The popup goes in the second transition argument here, while CloseDialog puts it in the
		// third, so the same call shows or hides it.
		mb.StartCoroutine(UIControlBase.instance.startTransition(new GameObject[0],this.gameObject, null, false, false, true, false));
	}


	public void OpenDialogForSecondScout(DateTime start_time, DateTime end_time, int costFC, int hasFC, Action<GameObject> onClickOK = null)
	{
		MonoBehaviour mb = this.transform.parent.gameObject.GetComponent<MonoBehaviour>();
		GameObject window = _objSecondScoutWindow;

		foreach(Transform trans in this.transform){
			if(trans.parent != this.transform) continue;
			trans.gameObject.SetActive(false);
		}

		window.SetActive(true);

		var eventPeriod = window.FindAndGetComponent<ReplaceLocalizeLabelText>("EventPeriodLabel");
		eventPeriod._labelTextFormat = "イベント期間：{0} ~ {1}";
		eventPeriod._replaceTexts = new string[] {
			start_time.ToString("MM/dd HH:mm"),
			end_time.ToString("MM/dd HH:mm"),
		};

		var cost = window.FindAndGetComponent<ReplaceLocalizeLabelText>("CostLabel");
		cost._labelTextFormat = "{0}FCを消費します\n1回 [ffa800]{1}[-] FC／現在 [ffa800]{2}[-] FC";
		cost._replaceTexts = new string[] {
			string.Format("{0:#,#}", costFC),
			string.Format("{0:#,#}", costFC),
			string.Format("{0:#,#}", hasFC),
		};

		var ok = window.FindAndGetComponent<OnClickDelegate>("OKButton");
		ok.isCallbackOnce = true;
		ok.onClickEvent = (btn)=>{
			if ( onClickOK != null ) onClickOK(btn);
			this.CloseDialog(mb);
		};

		var cancel = window.FindAndGetComponent<OnClickDelegate>("CancelButton");
		cancel.isCallbackOnce = true;
		cancel.onClickEvent = (btn)=>{
			this.CloseDialog(mb);
		};

		mb.StartCoroutine(UIControlBase.instance.startTransition(new GameObject[0],this.gameObject, null, false, false, true, false));
	}

	public void OpenDialogForThreadScout(DateTime start_time, DateTime end_time, int costFC, int hasFC, Action<GameObject> onClickOK = null)
	{
		MonoBehaviour mb = this.transform.parent.gameObject.GetComponent<MonoBehaviour>();
		// Same steps as the first scout dialog, but using the third window.
		GameObject window = _objThreadScoutWindow;

		foreach(Transform trans in this.transform){
			if(trans.parent != this.transform) continue;
			trans.gameObject.SetActive(false);
		}

		window.SetActive(true);

		var eventPeriod = window.FindAndGetComponent<ReplaceLocalizeLabelText>("EventPeriodLabel");
		eventPeriod._labelTextFormat = "イベント期間：{0} ~ {1}";
		eventPeriod._replaceTexts = new string[] {
			start_time.ToString("MM/dd HH:mm"),
			end_time.ToString("MM/dd HH:mm"),
		};

		var cost = window.FindAndGetComponent<ReplaceLocalizeLabelText>("CostLabel");
		cost._labelTextFormat = "{0}FCを消費します\n1回 [ffa800]{1}[-] FC／現在 [ffa800]{2}[-] FC";
		cost._replaceTexts = new string[] {
			string.Format("{0:#,#}", costFC),
			string.Format("{0:#,#}", costFC),
			string.Format("{0:#,#}", hasFC),
		};

		var ok = window.FindAndGetComponent<OnClickDelegate>("OKButton");
		ok.isCallbackOnce = true;
		ok.onClickEvent = (btn)=>{
			if ( onClickOK != null ) onClickOK(btn);
			this.CloseDialog(mb);
		};

		var cancel = window.FindAndGetComponent<OnClickDelegate>("CancelButton");
		cancel.isCallbackOnce = true;
		cancel.onClickEvent = (btn)=>{
			this.CloseDialog(mb);
		};

		mb.StartCoroutine(UIControlBase.instance.startTransition(new GameObject[0],this.gameObject, null, false, false, true, false));
	}


	private void CloseDialog(MonoBehaviour mb)
	{
		// The mb passed in is the parent component captured when the dialog opened, so closing
		// runs its coroutine on the same host as opening.
		mb.StartCoroutine(UIControlBase.instance.startTransition(new GameObject[0],null, this.gameObject, false, false, true, false));
	}
}
