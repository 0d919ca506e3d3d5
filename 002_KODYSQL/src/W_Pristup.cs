/*
 * Edits rows of the pristup table with SQL text that it sends to Owner through StmtExec, Commit
 * and Rollback. The same class works in two modes, chosen in PostInit by uExtra. Without uExtra it
 * is a list window whose menu actions insert, delete or open a row. With uExtra it is a form that
 * edits the row under that window's server. Rows are found by their tmst value. BolaZmena marks
 * unsaved form edits: navigation, OK and leaving all try UpdateOkno first or ask before
 * discarding.
 */
using System;
using XSharp;
using XSharp.Internal;
using VO;
using static XSharp.RT.Functions;
using static XSharp.Core.Functions;
using static VOWin32APILibrary.Functions;
using static KODYGlobal.Functions;
using KODYGlobal;
using TELNEREL;

public partial class W_Pristup : DataWindow_Extended
{
	protected DataColumn oDBKOD;
	protected DataColumn oDBPOPIS;
	protected DataColumn oDBPRISTUP;
	protected DataColumn oDBPROGRAM;
	protected FixedText oDCSC_KOD;
	protected FixedText oDCSC_PROGRAM;
	protected FixedText oDCSC_PRISTUP;
	protected FixedText oDCSC_POPIS;
	protected SingleLineEdit oDCKOD;
	protected SingleLineEdit oDCPROGRAM;
	protected SingleLineEdit oDCPRISTUP;
	protected SingleLineEdit oDCPOPIS;
	protected SingleLineEdit oDCSpis;
	protected FixedText oDCSC_PRISTUP1;
	/// <summary>
	/// The window passed as uExtra in form mode. Its server supplies the shown row and the tmst
	/// used by UpdateOkno. It stays null in list mode.
	/// </summary>
	protected object oAktBrowser;
	/// <summary>
	/// Set by PreValidate in form mode and cleared only by a successful UpdateOkno, so a failed
	/// update keeps it true.
	/// </summary>
	protected bool BolaZmena;


	/// <summary>
	/// These properties read and write the named field of the current server row by symbol.
	/// </summary>
	public virtual __Usual KOD
	{
		get
		{
			return FIELDGET(Symbols._kod);
		}
		set
		{
			var temp = value;
			FIELDPUT(Symbols._kod, temp);
		}
	}


	public virtual __Usual POPIS
	{
		get
		{
			return FIELDGET(Symbols._popis);
		}
		set
		{
			var temp = value;
			FIELDPUT(Symbols._popis, temp);
		}
	}


	public virtual __Usual PRISTUP
	{
		get
		{
			return FIELDGET(Symbols._pristup);
		}
		set
		{
			var temp = value;
			FIELDPUT(Symbols._pristup, temp);
		}
	}


	public virtual __Usual PROGRAM
	{
		get
		{
			return FIELDGET(Symbols._program);
		}
		set
		{
			var temp = value;
			FIELDPUT(Symbols._program, temp);
		}
	}


	public virtual __Usual Spis
	{
		get
		{
			return FIELDGET(Symbols._spis);
		}
		set
		{
			var temp = value;
			FIELDPUT(Symbols._spis, temp);
		}
	}


	[ClipperCallingConvention(new string[] { })]
	public virtual __Usual _Dopredu(params __Usual[] args)
	{
		// The info window is hidden again on every return path below.
		Send(oHodinyOkno, "Info", "     >>", " ");
		if (BolaZmena)
		{
			// Pending edits are saved before moving; item 191 is then disabled.
			this.UpdateOkno();
			Send(Menu, "DisableItem", 191);
			Send(Owner, "commit");
		}
		if (BolaZmena)  // zmena sa nezapisala: ostava na vete
		{
			Send(oHodinyOkno, "Hide");
			return __Usual._NIL;
		}
		// If the skip reaches EOF, the server steps back one row so it stays on the last record.
		// The beep is the only feedback.
		Send(IVarGet(oAktBrowser, "server"), "skip");
		Send(oHodinyOkno, "Hide");
		if ((bool)IVarGet(__Usual.ToObject(IVarGet(oAktBrowser, "server")), "EOF"))
		{
			Tone(100, 3);
			Send(IVarGet(oAktBrowser, "server"), "skip", -1);
			return __Usual._NIL;
		}
		else
		{
			NaplnOkno();
			StavRiadok(oAktBrowser);
			return __Usual._NIL;
		}
	}


	[ClipperCallingConvention(new string[] { })]
	public override __Usual _Návrat(params __Usual[] args)
	{
		// Clears the shared global order and filter strings before the window closes.
		KODYGlobal.Functions.SQL_BYORDER = "";
		KODYGlobal.Functions.UnicavoFilter = "";
		this.EndWindow();
		return __Usual._NIL;
	}


	[ClipperCallingConvention(new string[] { })]
	public virtual __Usual _Späť(params __Usual[] args)
	{
		Send(oHodinyOkno, "Info", "     <<", " ");
		if (BolaZmena)
		{
			// Same save step as _Dopredu, but it disables item 192.
			this.UpdateOkno();
			Send(Menu, "DisableItem", 192);
			Send(Owner, "commit");
		}
		if (BolaZmena)  // zmena sa nezapisala: ostava na vete
		{
			Send(oHodinyOkno, "Hide");
			return __Usual._NIL;
		}
		// Unlike _Dopredu, no corrective skip is made when BOF is reached.
		Send(IVarGet(oAktBrowser, "server"), "skip", -1);
		Send(oHodinyOkno, "Hide");
		if ((bool)IVarGet(__Usual.ToObject(IVarGet(oAktBrowser, "server")), "BOF"))
		{
			Tone(100, 3);
			return __Usual._NIL;
		}
		else
		{
			NaplnOkno();
			StavRiadok(oAktBrowser);
			return __Usual._NIL;
		}
	}


	[ClipperCallingConvention(new string[] { })]
	public virtual __Usual EnablePristup(params __Usual[] args)
	{
		// Unlocks all five edits; Rôzne_Oprava calls this on each form it opens.
		oDCKOD.ReadOnly = false;
		oDCPROGRAM.ReadOnly = false;
		oDCPRISTUP.ReadOnly = false;
		oDCPOPIS.ReadOnly = false;
		oDCSpis.ReadOnly = false;
		return __Usual._NIL;
	}


	[ClipperCallingConvention(new string[] { })]
	public virtual __Usual InsPristupOkno(params __Usual[] args)
	{
		string Ltmst=null;
		string Lqry=null;
		// The fields default to single spaces, which are used when the server is at BOF or EOF.
		string Lkod=" ";
		string Lprogram=" ";
		string Lpristup=" ";
		string Llabel="xxxxxxxxxxx";
		if (!(bool)IVarGet(__Usual.ToObject(Server), "BOF") && !(bool)IVarGet(__Usual.ToObject(Server), "EOF"))
		{
			Lkod = AllTrim((string)IVarGet(__Usual.ToObject(Server), "kod"));
			Lprogram = AllTrim((string)IVarGet(__Usual.ToObject(Server), "program"));
			Lpristup = AllTrim((string)IVarGet(__Usual.ToObject(Server), "pristup"));
		}
		// Owner supplies the new row's timestamp key. If it is empty, the database fills it from
		// current_timestamp in style 113.
		Ltmst = (string)Send(Owner, "ZistiTimeStamp");
		Lqry = "insert into pristup Values (";
		if (Len(Ltmst) != 0)
		{
			// Single quotes are doubled so each value stays inside its SQL literal, so a'b becomes
			// a''b.
			Lqry = Lqry + "'" + Ltmst.Replace("'", "''") + "',";
		}
		else
		{
			Lqry = Lqry + " convert(char(24),current_timestamp,113),";
		}
		// Column order is tmst, kod, program, pristup, the placeholder label, then 0. pristup and
		// label each get a trailing space inside the quotes.
		Lqry = Lqry + "'" + Lkod.Replace("'", "''") + "','" + Lprogram.Replace("'", "''") + "','" + Lpristup.Replace("'", "''") + " ','" + Llabel + " '" + ",0)";
		if (!(bool)Send(Owner, "StmtExec", Lqry))
		{
			Send(Owner, "Rollback");
			return "";
		}
		else
		{
			// Returns Ltmst unchanged, so an empty timestamp gives an empty result on either path.
			// Callers read an empty result as failure.
			return Ltmst;
		}
	}


	[ClipperCallingConvention(new string[] { })]
	public virtual __Usual NaplnOkno(params __Usual[] args)
	{
		// Every value is read from the browser's server, not from this window's server. Text
		// fields are trimmed, while spis is copied as it is.
		oDCKOD.Value = AllTrim((string)IVarGet(__Usual.ToObject(IVarGet(oAktBrowser, "server")), "kod"));
		oDCPROGRAM.Value = AllTrim((string)IVarGet(__Usual.ToObject(IVarGet(oAktBrowser, "server")), "program"));
		oDCPRISTUP.Value = AllTrim((string)IVarGet(__Usual.ToObject(IVarGet(oAktBrowser, "server")), "pristup"));
		oDCPOPIS.Value = AllTrim((string)IVarGet(__Usual.ToObject(IVarGet(oAktBrowser, "server")), "popis"));
		oDCSpis.Value = IVarGet(__Usual.ToObject(IVarGet(oAktBrowser, "server")), "spis");
		return __Usual._NIL;
	}


	[ClipperCallingConvention(new string[] { })]
	public override __Usual OK(params __Usual[] args)
	{
		__Usual LTmst=__Usual._NIL;
		// tmst is taken before saving, so ReOpen can put the browser back on the same row.
		LTmst = IVarGet(__Usual.ToObject(IVarGet(oAktBrowser, "server")), "tmst");
		Send(oHodinyOkno, "Info", "OK", IVarGet(__Usual.ToObject(IVarGet(oAktBrowser, "server")), "Name"));
		this.UpdateOkno();
		Send(Owner, "Commit");
		Send(oHodinyOkno, "Hide");
		// When the update failed, BolaZmena is still true at this point.
		if (BolaZmena)  // zmena sa nezapisala: okno ostava otvorene
		{
			return __Usual._NIL;
		}
		this.EndWindow(true);
		// EndWindow runs before ReOpen, so the browser reloads after the form is closed.
		Send(oAktBrowser, "ReOpen", __Usual._NIL, LTmst);
		return __Usual._NIL;
	}


	[ClipperCallingConvention(new string[] { })]
	public virtual __Usual Opustiť(params __Usual[] args)
	{
		TextBox Msg=null;
		if (BolaZmena)
		{
			// Unsaved edits need a yes to roll back; any other answer keeps the form open.
			Msg = new TextBox(Owner, "Varovanie", String.Format("Chceš skutočne návrat bez zápisu ?"));
			Msg.Type = MB_ICONQUESTION + MB_YESNO;
			if ((int)Msg.Show() == IDYES)
			{
				Send(Owner, "Rollback");
			}
			else
			{
				return __Usual._NIL;
			}
		}
		this.EndWindow();
		// The browser window is shown again after the form closes.
		Send(oAktBrowser, "show");
		return this;
	}


	[ClipperCallingConvention(new string[] { "oWindow", "iCtlID", "oServer", "uExtra" })]
	public override __Usual PostInit(params __Usual[] args)
	{
		int PCount = args != null ? args.Length : 0;
		var uExtra = PCount >= 4 ? args[3] : __Usual._NIL; 

		// A NIL uExtra means list mode.
		if (IsNil(uExtra))
		{
			Menu = new Z_UPDATEMENU();
			Send(Browser, "SetStandardStyle", 0);
		}
		else
		{
			oAktBrowser = __Usual.ToObject(uExtra);
			// Form mode shows one record and is marked by its caption, which PreValidate checks.
			this.ViewAs(Symbols._formview);
			Menu = new UHRMENU();
			Caption = "[[Prístup-oprava]";
			NaplnOkno();
		}
		return __Usual._NIL;
	}


	[ClipperCallingConvention(new string[] { })]
	public override __Usual PreValidate(params __Usual[] args)
	{
		// Any validation in form mode counts as a change, even if the value did not differ.
		base.PreValidate();
		if (__Usual.__InexactEquals(Caption, "[[Prístup-oprava]"))
		{
			BolaZmena = true;
		}
		return __Usual._NIL;
	}


	[ClipperCallingConvention(new string[] { "uValue" })]
	public virtual __Usual PutDCprogram(params __Usual[] args)
	{
		int PCount = args != null ? args.Length : 0;
		// With no argument the edit gets NIL.
		var uValue = PCount >= 1 ? args[0] : __Usual._NIL; 

		oDCPROGRAM.Value = uValue;
		return __Usual._NIL;
	}


	[ClipperCallingConvention(new string[] { })]
	public virtual __Usual Rôzne_Nová_veta(params __Usual[] args)
	{
		string Cmem_tmst = "";
		// Inserts a copy of the current row's key fields. On success, the list is reopened at the
		// new tmst and a form is opened on it.
		Cmem_tmst = (string)this.InsPristupOkno();
		if (Len(Cmem_tmst) == 0)
		{
			Send(Owner, "Rollback");
			return __Usual._NIL;
		}
		else
		{
			Send(Owner, "Commit");
			this.ReOpen(__Usual._NIL, Cmem_tmst);
			this.Rôzne_Oprava();
			return this;
		}
	}


	[ClipperCallingConvention(new string[] { })]
	public virtual __Usual Rôzne_Oprava(params __Usual[] args)
	{
		__Usual oWin=__Usual._NIL;
		// BOF and EOF together mean the selection has no rows.
		if ((bool)IVarGet(__Usual.ToObject(Server), "BOF") && (bool)IVarGet(__Usual.ToObject(Server), "EOF"))
		{
			TELNEREL.Functions.OZT("Oznam", "Prázdny výber");
			return __Usual._NIL;
		}
		else
		{
			// Passing this as uExtra makes the new window start in form mode, bound to this list.
			oWin = new W_Pristup(Owner, __Usual._NIL, __Usual._NIL, this);
			KODYGlobal.Functions.oAktualneOkno = __Usual.ToObject(oWin);
			// Size and position come from shared globals.
			IVarPut(__Usual.ToObject(oWin), "Size", KODYGlobal.Functions.G_POPL_SIZE);
			IVarPut(__Usual.ToObject(oWin), "Origin", KODYGlobal.Functions.G_POPL_POINT);
			Send(oWin, "EnablePristup");
			Send(oWin, "show");
			return this;
		}
	}


	[ClipperCallingConvention(new string[] { })]
	public virtual __Usual Rôzne_Vymaž_vetu(params __Usual[] args)
	{
		string L_rec = "";
		string Cmem_tmst = "";
		string Cprv_tmst="";
		bool Lsucces = false;
		TextBox Msg = null;
		Msg = new TextBox(Owner, "Vymazanie", String.Format("Skutocne chceš vymazať ?"));
		Msg.Type = MB_ICONQUESTION + MB_YESNO;
		if ((int)Msg.Show() != IDYES)
		{
			return __Usual._NIL;
		}
		// Before deleting, the next row's tmst is read and the server is stepped back. This gives
		// ReOpen a row to land on after the delete.
		Cmem_tmst = (string)IVarGet(__Usual.ToObject(Server), "tmst");
		Send(Server, "skip");
		if (!(bool)IVarGet(__Usual.ToObject(Server), "EOF"))
		{
			Cprv_tmst = (string)IVarGet(__Usual.ToObject(Server), "tmst");
			Send(Server, "skip", -1);
		}
		else
		{
			// When there is no next row, the string EOF is passed to ReOpen instead of a
			// timestamp.
			Cprv_tmst = "EOF";
		}
		L_rec = "delete from pristup where tmst='";
		L_rec = L_rec + (Cmem_tmst ?? "").Replace("'", "''") + "'";
		Lsucces = (bool)Send(Owner, "StmtExec", L_rec);
		if (!Lsucces)
		{
			Send(Owner, "Rollback");
			return __Usual._NIL;
		}
		else
		{
			Send(Owner, "Commit");
			// An empty table after the delete closes the list through _Návrat, which also resets
			// the global order and filter.
			if (__Usual.__InexactEquals(IVarGet(__Usual.ToObject(Server), "RecCount"), 0))
			{
				this._Návrat();
				return __Usual._NIL;
			}
			else
			{
				this.ReOpen(__Usual._NIL, Cprv_tmst);
				return __Usual._NIL;
			}
		}
	}


	[ClipperCallingConvention(new string[] { })]
	public virtual __Usual UpdateOkno(params __Usual[] args)
	{
		string Cupd=null;
		// Values come from the current text of the edits and are trimmed, with quotes doubled.
		Cupd = "update pristup set kod='" + AllTrim((string)oDCKOD.CurrentText).Replace("'", "''");
		Cupd = Cupd + "',program='" + AllTrim((string)oDCPROGRAM.CurrentText).Replace("'", "''");
		Cupd = Cupd + "',pristup='" + AllTrim((string)oDCPRISTUP.CurrentText).Replace("'", "''");
		Cupd = Cupd + "',popis='" + AllTrim((string)oDCPOPIS.CurrentText).Replace("'", "''") + "'";
		// spis is written unquoted, as the trimmed Str of the edit's value.
		Cupd = Cupd + ",spis=" + AllTrim(Str(oDCSpis.Value));
		// The row to update is the browser server's current tmst.
		Cupd = Cupd + " where tmst='" + ((string)IVarGet(__Usual.ToObject(IVarGet(oAktBrowser, "Server")), "tmst") ?? "").Replace("'", "''") + "'";
		if (!(bool)Send(Owner, "StmtExec", Cupd))
		{
			// On failure BolaZmena stays true, which keeps callers on the record.
			Send(Owner, "Rollback");
			return __Usual._NIL;
		}
		else
		{
			Send(Owner, "Commit");
			BolaZmena = false;
			return __Usual._NIL;
		}
	}

	[XSharp.Internal.ClipperCallingConvention(new string[] { "oOwner", "oSource", "nResourceID", "uExtra" })]
	public W_Pristup(params __Usual[] args) : base(args)
	{
		// The data columns and controls are built before PostInit, which may call NaplnOkno on
		// them.
		oDBKOD = new VO.DataColumn(this, "KOD", "KOD");
		oDBPOPIS = new VO.DataColumn(this, "POPIS", "POPIS");
		oDBPRISTUP = new VO.DataColumn(this, "PRISTUP", "PRISTUP");
		oDBPROGRAM = new VO.DataColumn(this, "PROGRAM", "PROGRAM");
		oDCSC_KOD = new VO.FixedText(this, "SC_KOD", "KOD:");
		oDCKOD = new VO.SingleLineEdit(this, "KOD");
		oDCSC_PROGRAM = new VO.FixedText(this, "SC_PROGRAM", "PROGRAM:");
		oDCPROGRAM = new VO.SingleLineEdit(this, "PROGRAM");
		oDCSC_PRISTUP = new VO.FixedText(this, "SC_PRISTUP", "PRISTUP:");
		oDCPRISTUP = new VO.SingleLineEdit(this, "PRISTUP");
		oDCSC_POPIS = new VO.FixedText(this, "SC_POPIS", "POPIS:");
		oDCPOPIS = new VO.SingleLineEdit(this, "POPIS");
		oDCSC_PRISTUP1 = new VO.FixedText(this, "SC_PRISTUP1", "SPIS:");
		oDCSpis = new VO.SingleLineEdit(this, "Spis");
		Caption = "[[Prístup]";
		// The constructor's own arguments are passed on, so uExtra in the fourth position picks
		// the mode.
		PostInit(args);
	}
}
