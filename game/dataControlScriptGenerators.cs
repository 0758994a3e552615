using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

// The heads (fields, constructors, GetEnumerator) of the generator classes whose MoveNext stands
// in the other pieces of dataControlScript, and dataInit, the entry of the start download (xe).
public partial class dataControlScript : DataControlBase
{
	/// <summary>
	/// Downloads the start data (index/start) and parses each section into the static tables;
	/// dataReady is set once every section is parsed.
	/// </summary>
	public IEnumerator dataInit()
	{
		return new xe(this).GetEnumerator();
	}

	[Serializable]
	internal sealed partial class xe : Boo.Lang.GenericGenerator<Coroutine>
	{
		internal dataControlScript fai;

		public xe(dataControlScript self_)
		{
			fai = self_;
		}

		public override IEnumerator<Coroutine> GetEnumerator()
		{
			return new xf(fai);
		}

		[Serializable]
		internal sealed partial class xf : Boo.Lang.GenericGeneratorEnumerator<Coroutine>, IEnumerator
		{
			internal dataControlScript fai;

			public xf(dataControlScript self_)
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
	internal sealed partial class ahb : Boo.Lang.GenericGenerator<Coroutine>
	{
		internal WWW ghk;

		internal bool ghl;

		internal dataControlScript ghm;

		public ahb(WWW www2, bool popUpFlag, dataControlScript self_)
		{
			ghk = www2;
			ghl = popUpFlag;
			ghm = self_;
		}

		public override IEnumerator<Coroutine> GetEnumerator()
		{
			return new ahc(ghk, ghl, ghm);
		}

		[Serializable]
		internal sealed partial class ahc : Boo.Lang.GenericGeneratorEnumerator<Coroutine>, IEnumerator
		{
			internal Dictionary<string, object> ghn;

			internal WWW gho;

			internal bool ghp;

			internal dataControlScript ghq;

			public ahc(WWW www2, bool popUpFlag, dataControlScript self_)
			{
				gho = www2;
				ghp = popUpFlag;
				ghq = self_;
			}
		}
	}

	[Serializable]
	internal sealed partial class ajd : Boo.Lang.GenericGenerator<Coroutine>
	{
		internal string gmj;

		internal dataControlScript gmk;

		public ajd(string cup_id, dataControlScript self_)
		{
			gmj = cup_id;
			gmk = self_;
		}

		public override IEnumerator<Coroutine> GetEnumerator()
		{
			return new aje(gmj, gmk);
		}

		[Serializable]
		internal sealed partial class aje : Boo.Lang.GenericGeneratorEnumerator<Coroutine>, IEnumerator
		{
			internal string gml;

			internal dataControlScript gmm;

			public aje(string cup_id, dataControlScript self_)
			{
				gml = cup_id;
				gmm = self_;
			}
		}
	}

	[Serializable]
	internal sealed partial class amd : Boo.Lang.GenericGenerator<Coroutine>
	{
		internal string gxw;

		internal dataControlScript gxx;

		public amd(string leaguer_id, dataControlScript self_)
		{
			gxw = leaguer_id;
			gxx = self_;
		}

		public override IEnumerator<Coroutine> GetEnumerator()
		{
			return new ame(gxw, gxx);
		}

		[Serializable]
		internal sealed partial class ame : Boo.Lang.GenericGeneratorEnumerator<Coroutine>, IEnumerator
		{
			internal string gxy;

			internal dataControlScript gxz;

			public ame(string leaguer_id, dataControlScript self_)
			{
				gxy = leaguer_id;
				gxz = self_;
			}
		}
	}
}
