/*
 * Wraps dataControlScript coroutines in generator objects. Each generator stores its constructor
 * arguments and the owning dataControlScript. Its GetEnumerator then builds a new enumerator from
 * those same values. dataInit is the only dataControlScript method here, and it hands such an
 * enumerator back to its caller. Because GetEnumerator makes a new enumerator on each call, every
 * enumeration starts from its initial state while the generator itself stays unchanged.
 */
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
		// Builds the generator and at once takes an enumerator from it, so each dataInit call
		// returns a separate run bound to this controller.
		return new DataInitGenerator(this).GetEnumerator();
	}

	[Serializable]
	internal sealed partial class DataInitGenerator : Boo.Lang.GenericGenerator<Coroutine>
	{
		/// <summary>
		/// Kept so that each enumerator made by GetEnumerator receives the same controller.
		/// </summary>
		internal dataControlScript owner;

		public DataInitGenerator(dataControlScript self_)
		{
			owner = self_;
		}

		public override IEnumerator<Coroutine> GetEnumerator()
		{
			// A new enumerator per call, so no position or local state carries over from an
			// earlier enumeration.
			return new DataInitEnumerator(owner);
		}

		[Serializable]
		internal sealed partial class DataInitEnumerator : Boo.Lang.GenericGeneratorEnumerator<Coroutine>, IEnumerator
		{
			internal dataControlScript owner;

			public DataInitEnumerator(dataControlScript self_)
			{
				owner = self_;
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

		/// <summary>
		/// Needs no argument besides the owner, unlike the generators below that carry request
		/// values.
		/// </summary>
		public override IEnumerator<Coroutine> GetEnumerator()
		{
			return new ResetDeviceEnumerator(owner);
		}
	}

	[Serializable]
	internal sealed partial class NetworkErrorGenerator : Boo.Lang.GenericGenerator<Coroutine>
	{
		internal WWW www2;

		internal bool popUpFlag;

		internal dataControlScript owner;

		public NetworkErrorGenerator(WWW www2, bool popUpFlag, dataControlScript self_)
		{
			this.www2 = www2;
			this.popUpFlag = popUpFlag;
			owner = self_;
		}

		/// <summary>
		/// Both values captured at construction go unchanged to each new enumerator, together with
		/// the owner.
		/// </summary>
		public override IEnumerator<Coroutine> GetEnumerator()
		{
			return new NetworkErrorEnumerator(www2, popUpFlag, owner);
		}

		[Serializable]
		internal sealed partial class NetworkErrorEnumerator : Boo.Lang.GenericGeneratorEnumerator<Coroutine>, IEnumerator
		{
			internal Dictionary<string, object> resultObj;

			internal WWW www2;

			internal bool popUpFlag;

			internal dataControlScript owner;

			public NetworkErrorEnumerator(WWW www2, bool popUpFlag, dataControlScript self_)
			{
				this.www2 = www2;
				this.popUpFlag = popUpFlag;
				owner = self_;
			}
		}
	}

	[Serializable]
	internal sealed partial class SendCupMatchFinalScheduleRequestGenerator : Boo.Lang.GenericGenerator<Coroutine>
	{
		internal string cupId;

		internal dataControlScript owner;

		public SendCupMatchFinalScheduleRequestGenerator(string cup_id, dataControlScript self_)
		{
			cupId = cup_id;
			owner = self_;
		}

		/// <summary>
		/// Every enumeration of one generator uses the same cupId given at construction.
		/// </summary>
		public override IEnumerator<Coroutine> GetEnumerator()
		{
			return new SendCupMatchFinalScheduleRequestEnumerator(cupId, owner);
		}

		[Serializable]
		internal sealed partial class SendCupMatchFinalScheduleRequestEnumerator : Boo.Lang.GenericGeneratorEnumerator<Coroutine>, IEnumerator
		{
			internal string cupId;

			internal dataControlScript owner;

			public SendCupMatchFinalScheduleRequestEnumerator(string cup_id, dataControlScript self_)
			{
				cupId = cup_id;
				owner = self_;
			}
		}
	}

	[Serializable]
	internal sealed partial class SendGetFinalGameHighlightGenerator : Boo.Lang.GenericGenerator<Coroutine>
	{
		internal string leaguerId;

		internal dataControlScript owner;

		public SendGetFinalGameHighlightGenerator(string leaguer_id, dataControlScript self_)
		{
			leaguerId = leaguer_id;
			owner = self_;
		}

		/// <summary>
		/// Likewise, each enumerator receives the leaguerId fixed when the generator was built.
		/// </summary>
		public override IEnumerator<Coroutine> GetEnumerator()
		{
			return new SendGetFinalGameHighlightEnumerator(leaguerId, owner);
		}

		[Serializable]
		internal sealed partial class SendGetFinalGameHighlightEnumerator : Boo.Lang.GenericGeneratorEnumerator<Coroutine>, IEnumerator
		{
			internal string leaguerId;

			internal dataControlScript owner;

			public SendGetFinalGameHighlightEnumerator(string leaguer_id, dataControlScript self_)
			{
				leaguerId = leaguer_id;
				owner = self_;
			}
		}
	}
}
