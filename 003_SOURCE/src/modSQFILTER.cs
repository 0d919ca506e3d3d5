/*
 * A dialog that edits and picks rows of the sqfilter SQL table, which holds saved filter
 * conditions. PostInit sets `mode` from the extra argument: either a command word or the tmst key
 * of the row under a browser's server. OK turns `mode` into an SQL update, an insert, or a copy of
 * the chosen filters into global variables. SQL goes through oShellOkno's StmtExec, Rollback on
 * failure, then Commit. After each change the menu handlers call ReopenSQFilter, which rebinds the
 * dialog to a fresh select of the table.
 */
using XSharp;
using XSharp.Internal;
using VO;
using Core = XSharp.Core.Functions;
using RT = XSharp.RT.Functions;

namespace TELNEREL
{
	/// <summary>
	/// The sqfilter DataDialog.
	/// </summary>
	public partial class sqfilter : DataDialog
	{
		/// <summary>
		/// Win32 message box values: YES/NO buttons with a question icon (0x04 | 0x20 = 0x24), and
		/// IDYES is the result returned for Yes.
		/// </summary>
		private const int MB_YESNO = 0x04;
		private const int MB_ICONQUESTION = 0x20;
		private const int IDYES = 6;

		protected DataColumn oDBOKNO;
		protected DataColumn oDBKS;
		protected DataColumn oDBPOPIS;
		protected SingleLineEdit oDCokno;
		protected FixedText oDCFixedText1;
		protected SingleLineEdit oDCpopis;
		protected FixedText oDCFixedText2;
		protected FixedText oDCFixedText3;
		protected FixedText oDCFixedText4;
		protected MultiLineEdit oDCfilter1;
		protected SingleLineEdit oDCks;
		protected FixedText oDCFixedText6;
		protected MultiLineEdit oDCfilter2;
		/// <summary>
		/// Holds either a command word given to PostInit or a 24-character tmst taken from a
		/// browser's server; OK chooses its branch from it.
		/// </summary>
		protected string mode;
		/// <summary>
		/// Set only when PostInit gets a non-string extra; OK's update branch reads this browser's
		/// server tmst and calls its ReopenSQFilter.
		/// </summary>
		protected object oAktBrowser;

		public virtual __Usual filter1
		{
			// Each of these properties reads or writes the same-named field of the bound server
			// through a symbol.
			get { return FIELDGET(new __Symbol("FILTER1")); }
			set { FIELDPUT(new __Symbol("FILTER1"), value); }
		}

		public virtual __Usual filter2
		{
			get { return FIELDGET(new __Symbol("FILTER2")); }
			set { FIELDPUT(new __Symbol("FILTER2"), value); }
		}

		public virtual __Usual ks
		{
			get { return FIELDGET(new __Symbol("KS")); }
			set { FIELDPUT(new __Symbol("KS"), value); }
		}

		public virtual __Usual okno
		{
			get { return FIELDGET(new __Symbol("OKNO")); }
			set { FIELDPUT(new __Symbol("OKNO"), value); }
		}

		public virtual __Usual popis
		{
			get { return FIELDGET(new __Symbol("POPIS")); }
			set { FIELDPUT(new __Symbol("POPIS"), value); }
		}

		[ClipperCallingConvention(new string[] { })]
		public virtual __Usual _Dopredu(params __Usual[] args)
		{
			// If the forward skip lands on EOF, the method beeps and skips back one row, so the
			// cursor stays on the last row.
			RT.Send(this.Server, "skip");
			if ((bool)RT.IVarGet(__Usual.ToObject(this.Server), "EOF"))
			{
				RT.Tone(100, 3);
				RT.Send(this.Server, "skip", -1);
				return __Usual._NIL;
			}
			return __Usual._NIL;
		}

		[ClipperCallingConvention(new string[] { })]
		public virtual __Usual _Návrat(params __Usual[] args)
		{
			EndWindow();
			return this;
		}

		[ClipperCallingConvention(new string[] { })]
		public virtual __Usual _Späť(params __Usual[] args)
		{
			// Reaching BOF only beeps; unlike _Dopredu, no compensating skip is sent.
			RT.Send(this.Server, "skip", -1);
			if ((bool)RT.IVarGet(__Usual.ToObject(this.Server), "BOF"))
			{
				RT.Tone(100, 3);
				return __Usual._NIL;
			}
			return __Usual._NIL;
		}

		[ClipperCallingConvention(new string[] { })]
		public virtual __Usual btnNavrat(params __Usual[] args)
		{
			EndWindow();
			return this;
		}

		[ClipperCallingConvention(new string[] { "okno", "ks", "popis", "filter1", "filter2" })]
		public virtual __Usual NaplnOkno(params __Usual[] args)
		{
			// Arguments are positional; any missing one becomes NIL, so a short call sets the
			// remaining controls to NIL.
			int nArgs = args != null ? args.Length : 0;
			__Usual okno = nArgs >= 1 ? args[0] : __Usual._NIL;
			__Usual ks = nArgs >= 2 ? args[1] : __Usual._NIL;
			__Usual popis = nArgs >= 3 ? args[2] : __Usual._NIL;
			__Usual filter1 = nArgs >= 4 ? args[3] : __Usual._NIL;
			__Usual filter2 = nArgs >= 5 ? args[4] : __Usual._NIL;
			oDCokno.Value = okno;
			oDCks.Value = ks;
			oDCpopis.Value = popis;
			oDCfilter1.Value = filter1;
			oDCfilter2.Value = filter2;
			return __Usual._NIL;
		}

		[ClipperCallingConvention(new string[] { })]
		public override __Usual OK(params __Usual[] args)
		{
			string cStm = "";
			bool lResult;

			// A 24-character mode matches the char(24) tmst that the inserts create, so it is
			// treated as editing an existing row rather than as a command word.
			if (RT.Len(mode) == 24)
			{
				cStm = "update sqfilter set okno='";
				// Single quotes are doubled to stay inside the SQL literal, e.g. O'Neil becomes
				// O''Neil.
				cStm += RT.StrTran(Core.AllTrim((string)oDCokno.CurrentText), "'", "''") + "',";
				cStm += "ks='" + RT.StrTran(Core.AllTrim((string)oDCks.CurrentText), "'", "''") + "',";
				cStm += "popis='" + RT.StrTran(Core.AllTrim((string)oDCpopis.CurrentText), "'", "''") + "',";
				// In the filter columns, quotes are stored as '#'; the výber branch turns '#' back
				// into quotes, so name='A' is stored as name=#A#.
				cStm += "filter1='" + RT.StrTran(Core.AllTrim((string)oDCfilter1.CurrentText), "'", "#") + "',";
				cStm += "filter2='" + RT.StrTran(Core.AllTrim((string)oDCfilter2.CurrentText), "'", "#") + "'";
				// The key comes from the browser's current row, so that browser must still sit on
				// the row that opened this editor.
				cStm += " where tmst = '" + RT.StrTran((string)RT.IVarGet(__Usual.ToObject(RT.IVarGet(oAktBrowser, "server")), "tmst"), "'", "''") + "'";

				lResult = (bool)RT.Send(KODYGlobal.Functions.oShellOkno, "StmtExec", cStm);   // statement

				if (!lResult)
				{
					RT.Send(KODYGlobal.Functions.oShellOkno, "Rollback");
				}
				// Commit is sent whether or not the statement succeeded, also after a Rollback.
				RT.Send(KODYGlobal.Functions.oShellOkno, "Commit");

				// The browser reloads the table and moves back to the edited row by its tmst.
				RT.Send(oAktBrowser, "ReopenSQFilter", RT.IVarGet(__Usual.ToObject(RT.IVarGet(oAktBrowser, "server")), "tmst"));

				EndWindow(true);
				return __Usual._NIL;
			}
			else
			{
				if (mode == "ulož")
				{
					cStm = "insert into sqfilter Values (";
					// The server generates tmst as 24-character style-113 text of
					// current_timestamp; the values follow the table's column order, which begins
					// with tmst.
					cStm += " convert(char(24),current_timestamp,113),'" + RT.StrTran(Core.AllTrim((string)oDCokno.CurrentText), "'", "''") + "','" + RT.StrTran(Core.AllTrim((string)oDCks.CurrentText), "'", "''") + "','" + RT.StrTran(Core.AllTrim((string)oDCpopis.CurrentText), "'", "''") + "',";
					cStm += "'" + RT.StrTran(Core.AllTrim((string)oDCfilter1.CurrentText), "'", "#") + "','" + RT.StrTran(Core.AllTrim((string)oDCfilter2.CurrentText), "'", "#") + "')";
					lResult = (bool)RT.Send(KODYGlobal.Functions.oShellOkno, "StmtExec", cStm);   // statement

					if (!lResult)
					{
						RT.Send(KODYGlobal.Functions.oShellOkno, "Rollback");
					}
					RT.Send(KODYGlobal.Functions.oShellOkno, "Commit");
				}
				else
				{
					if (mode == "výber")
					{
						// A filter1 starting with UPDATE, in any case, goes to UpdateFilter and
						// clears PodmFilter; any other filter1 becomes PodmFilter. In both cases
						// the literal token G_VYMERC is replaced by that global's value. The
						// values are read from the bound server, not from the edit controls.
						if (Core.Upper(RT.SubStr(RT.IVarGet(__Usual.ToObject(this.Server), "filter1"), 1, 6)) == "UPDATE")
						{
							KODYGlobal.Functions.UpdateFilter = RT.StrTran(Core.AllTrim((string)RT.IVarGet(__Usual.ToObject(this.Server), "filter1")), "#", "'");

							KODYGlobal.Functions.UpdateFilter = RT.StrTran(KODYGlobal.Functions.UpdateFilter, "G_VYMERC", KODYGlobal.Functions.G_VYMERC);
							KODYGlobal.Functions.PodmFilter = "";
						}
						else
						{
							KODYGlobal.Functions.PodmFilter = RT.StrTran(Core.AllTrim((string)RT.IVarGet(__Usual.ToObject(this.Server), "filter1")), "#", "'");

							KODYGlobal.Functions.PodmFilter = RT.StrTran(KODYGlobal.Functions.PodmFilter, "G_VYMERC", KODYGlobal.Functions.G_VYMERC);
						}
						// A non-empty filter2 is joined with " and ", or used alone when
						// PodmFilter is empty; e.g. "a=1" and "b=2" give "a=1 and b=2".
						if (RT.Len(Core.AllTrim((string)RT.IVarGet(__Usual.ToObject(this.Server), "filter2"))) != 0)
						{
							if (RT.Len(KODYGlobal.Functions.PodmFilter) == 0)
							{
								KODYGlobal.Functions.PodmFilter = RT.StrTran(Core.AllTrim((string)RT.IVarGet(__Usual.ToObject(this.Server), "filter2")), "#", "'");
							}
							else
							{
								KODYGlobal.Functions.PodmFilter += " and " + RT.StrTran(Core.AllTrim((string)RT.IVarGet(__Usual.ToObject(this.Server), "filter2")), "#", "'");
							}
						}

						KODYGlobal.Functions.G_BUTTON = "";
					}
					else
					{
						// Any other mode shows a message, and the dialog closes without running
						// SQL.
						TELNEREL.Functions.OZT("self:mode", "Neznámy druh činnosti");
					}
				}
				EndWindow();
				return __Usual._NIL;
			}
		}

		[ClipperCallingConvention(new string[] { })]
		public virtual __Usual Opustiť(params __Usual[] args)
		{
			EndWindow(true);

			return this;
		}

		[ClipperCallingConvention(new string[] { "oWindow", "iCtlID", "oServer", "uExtra" })]
		public override __Usual PostInit(params __Usual[] args)
		{
			__Usual uExtra = args != null && args.Length >= 4 ? args[3] : __Usual._NIL;

			// A string extra picks the menu: "oprava" gets UPDMENU, any other string UHRMENU. Any
			// non-string extra is treated as a browser object.
			if (RT.ValType(uExtra) == "C")
			{
				if ((string)uExtra == "oprava")
				{
					this.Menu = new UPDMENU();
				}
				else
				{
					this.Menu = new UHRMENU();
				}
				mode = (string)uExtra;
			}
			else
			{
				this.Menu = new UHRMENU();
				// The edited row's key is taken from the browser's server and stored as the mode.
				mode = (string)RT.IVarGet(__Usual.ToObject(RT.IVarGet(__Usual.ToObject(uExtra), "server")), "tmst");
				oAktBrowser = __Usual.ToObject(uExtra);
			}

			return __Usual._NIL;
		}

		[ClipperCallingConvention(new string[] { "mode" })]
		public virtual __Usual ReopenSQFilter(params __Usual[] args)
		{
			__Usual mode = args != null && args.Length >= 1 ? args[0] : __Usual._NIL;
			string cSQL;
			SQLSelect_Extended oDerivedSelect;

			cSQL = "select * from sqfilter";
			// Rows are ordered by tmst converted to datetime, so the newest insert comes last;
			// Rôzne_Nová_veta relies on this for GoBottom.
			cSQL += " order by convert(datetime,tmst)";
			oDerivedSelect = new SQLSelect_Extended(cSQL, KODYGlobal.Functions.oSpojenie1);
			RT.Send(oDerivedSelect, "execute");

			// On a select error the owner gets Rollback and the method returns, so the server
			// bound before stays bound.
			if (!(bool)RT.Send(oDerivedSelect, "ShowSelError", false, false))
			{
				RT.Send(this.Owner, "Rollback");
				return __Usual._NIL;
			}

			// With a key given, the select is scanned forward to the matching TMST before Use; if
			// no row matches, the scan ends at EOF.
			if (!mode.IsNil)
			{
				while (!(bool)RT.IVarGet(oDerivedSelect, "EOF"))
				{
					if (RT.Send(oDerivedSelect, "FIELDGET", new __Symbol("TMST")) == mode)
					{
						break;
					}
					RT.Send(oDerivedSelect, "skip");
				}
				Use(oDerivedSelect);
			}
			else
			{
				Use(oDerivedSelect);
			}

			return __Usual._NIL;
		}

		[ClipperCallingConvention(new string[] { })]
		public virtual __Usual Rôzne_Nová_veta(params __Usual[] args)
		{
			string cStm = "";
			__Usual lResult;

			RT.Send(KODYGlobal.Functions.oHodinyOkno, "Info", "Databáza filtrov", "Nová veta");

			cStm = "insert into sqfilter Values (";
			cStm += " convert(char(24),current_timestamp,113),";
			// The new row copies okno and ks from the current row, and a trailing space is
			// appended to ks inside the literal; popis gets a fixed placeholder and both filters a
			// single space.
			cStm += "'" + RT.StrTran(Core.AllTrim((string)RT.IVarGet(__Usual.ToObject(this.Server), "okno")), "'", "''") + "','" + RT.StrTran(Core.AllTrim((string)RT.IVarGet(__Usual.ToObject(this.Server), "ks")), "'", "''") + " ',";
			cStm += "'xxxxxxxxx',";
			cStm += "' ',' ')";

			lResult = RT.Send(KODYGlobal.Functions.oShellOkno, "StmtExec", cStm);   // statement

			if (!(bool)lResult)
			{
				// The info window is hidden here on failure and again at the end.
				RT.Send(KODYGlobal.Functions.oHodinyOkno, "hide");
				RT.Send(KODYGlobal.Functions.oShellOkno, "Rollback");
			}
			RT.Send(KODYGlobal.Functions.oShellOkno, "Commit");

			// The reload runs without a key; GoBottom then moves to the new row, which sorts last.
			ReopenSQFilter();
			RT.Send(this.Server, "GoBottom");

			RT.Send(KODYGlobal.Functions.oHodinyOkno, "hide");
			return __Usual._NIL;
		}

		[ClipperCallingConvention(new string[] { })]
		public virtual __Usual Rôzne_Oprava(params __Usual[] args)
		{
			__Usual _okno, _ks, _popis, _filter1, _filter2;
			sqfilter oDlg;
			// The current row's values are read before the child dialog is created.
			_okno = RT.IVarGet(__Usual.ToObject(this.Server), "okno");
			_ks = RT.IVarGet(__Usual.ToObject(this.Server), "ks");
			_popis = RT.IVarGet(__Usual.ToObject(this.Server), "popis");
			_filter1 = RT.IVarGet(__Usual.ToObject(this.Server), "filter1");
			_filter2 = RT.IVarGet(__Usual.ToObject(this.Server), "filter2");

			// This dialog is passed as owner and as uExtra, so the child's PostInit takes the
			// non-string branch. The child gets UHRMENU, a mode equal to this row's tmst, and this
			// dialog as oAktBrowser. Its OK therefore updates the row and calls this dialog's
			// ReopenSQFilter.
			oDlg = new sqfilter(this, __Usual._NIL, __Usual._NIL, this);

			oDlg.NaplnOkno(_okno, _ks, _popis, _filter1, _filter2);

			oDlg.Show();
			return this;
		}

		[ClipperCallingConvention(new string[] { })]
		public virtual __Usual Rôzne_Vymaž_vetu(params __Usual[] args)
		{
			bool lResult;
			string cStm = "";
			TextBox oTB;
			string _tmst = "";
			// The key is taken before the confirmation box is shown.
			_tmst = (string)RT.IVarGet(__Usual.ToObject(this.Server), "tmst");

			oTB = new TextBox(this.Owner, "Vymazanie filtra", "Skutocne chceš vymazať ?");
			oTB.Type = MB_YESNO | MB_ICONQUESTION;
			// Any answer other than Yes returns before any SQL is built.
			if ((int)oTB.Show() != IDYES)
			{
				return __Usual._NIL;
			}

			cStm = "delete from sqfilter where tmst='" + RT.StrTran(_tmst, "'", "''") + "'";

			lResult = (bool)RT.Send(KODYGlobal.Functions.oShellOkno, "StmtExec", cStm);   // statement

			if (!lResult)
			{
				RT.Send(KODYGlobal.Functions.oShellOkno, "Rollback");
			}

			RT.Send(KODYGlobal.Functions.oShellOkno, "Commit");
			// The reload runs without a key, so no row is looked up after the delete.
			ReopenSQFilter();

			return __Usual._NIL;
		}
	}
}
