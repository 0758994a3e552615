using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

// The heads (fields, constructors, GetEnumerator) of the generator classes whose MoveNext stands
// in the other pieces of dataControlScript, and dataInit, the entry of the start download (DataInitGenerator).
public partial class dataControlScript : DataControlBase
{
	/// <summary>
	/// Downloads the start data (index/start) and parses each section into the static tables;
	/// dataReady is set once every section is parsed.
	/// </summary>
	public IEnumerator dataInit()
	{
		return new DataInitGenerator(this).GetEnumerator();
	}

	[Serializable]
	internal sealed partial class DataInitGenerator : Boo.Lang.GenericGenerator<Coroutine>
	{
		internal dataControlScript fai;

		public DataInitGenerator(dataControlScript self_)
		{
			fai = self_;
		}

		public override IEnumerator<Coroutine> GetEnumerator()
		{
			return new DataInitEnumerator(fai);
		}

		[Serializable]
		internal sealed partial class DataInitEnumerator : Boo.Lang.GenericGeneratorEnumerator<Coroutine>, IEnumerator
		{
			internal dataControlScript fai;

			public DataInitEnumerator(dataControlScript self_)
			{
				fai = self_;
			}
		}
	}

	[Serializable]
	internal sealed partial class ResetDeviceGenerator : Boo.Lang.GenericGenerator<Coroutine>
	{
		internal dataControlScript owner;

		public ResetDeviceGenerator(dataControlScript self_)
		{
			owner = self_;
		}

		public override IEnumerator<Coroutine> GetEnumerator()
		{
			return new ResetDeviceEnumerator(owner);
		}
	}

	[Serializable]
	internal sealed partial class NetworkErrorGenerator : Boo.Lang.GenericGenerator<Coroutine>
	{
		internal WWW ghk;

		internal bool ghl;

		internal dataControlScript ghm;

		public NetworkErrorGenerator(WWW www2, bool popUpFlag, dataControlScript self_)
		{
			ghk = www2;
			ghl = popUpFlag;
			ghm = self_;
		}

		public override IEnumerator<Coroutine> GetEnumerator()
		{
			return new NetworkErrorEnumerator(ghk, ghl, ghm);
		}

		[Serializable]
		internal sealed partial class NetworkErrorEnumerator : Boo.Lang.GenericGeneratorEnumerator<Coroutine>, IEnumerator
		{
			internal Dictionary<string, object> ghn;

			internal WWW gho;

			internal bool ghp;

			internal dataControlScript ghq;

			public NetworkErrorEnumerator(WWW www2, bool popUpFlag, dataControlScript self_)
			{
				gho = www2;
				ghp = popUpFlag;
				ghq = self_;
			}
		}
	}

	[Serializable]
	internal sealed partial class SendCupMatchFinalScheduleRequestGenerator : Boo.Lang.GenericGenerator<Coroutine>
	{
		internal string gmj;

		internal dataControlScript gmk;

		public SendCupMatchFinalScheduleRequestGenerator(string cup_id, dataControlScript self_)
		{
			gmj = cup_id;
			gmk = self_;
		}

		public override IEnumerator<Coroutine> GetEnumerator()
		{
			return new SendCupMatchFinalScheduleRequestEnumerator(gmj, gmk);
		}

		[Serializable]
		internal sealed partial class SendCupMatchFinalScheduleRequestEnumerator : Boo.Lang.GenericGeneratorEnumerator<Coroutine>, IEnumerator
		{
			internal string gml;

			internal dataControlScript gmm;

			public SendCupMatchFinalScheduleRequestEnumerator(string cup_id, dataControlScript self_)
			{
				gml = cup_id;
				gmm = self_;
			}
		}
	}

	[Serializable]
	internal sealed partial class SendGetFinalGameHighlightGenerator : Boo.Lang.GenericGenerator<Coroutine>
	{
		internal string gxw;

		internal dataControlScript gxx;

		public SendGetFinalGameHighlightGenerator(string leaguer_id, dataControlScript self_)
		{
			gxw = leaguer_id;
			gxx = self_;
		}

		public override IEnumerator<Coroutine> GetEnumerator()
		{
			return new SendGetFinalGameHighlightEnumerator(gxw, gxx);
		}

		[Serializable]
		internal sealed partial class SendGetFinalGameHighlightEnumerator : Boo.Lang.GenericGeneratorEnumerator<Coroutine>, IEnumerator
		{
			internal string gxy;

			internal dataControlScript gxz;

			public SendGetFinalGameHighlightEnumerator(string leaguer_id, dataControlScript self_)
			{
				gxy = leaguer_id;
				gxz = self_;
			}
		}
	}
}
