/*
 * Shows and edits the rows of the CisVZN table through SQL statements sent to the owner window, in
 * one of two modes chosen by the fourth constructor argument. Without that argument the window is
 * a browse list that can insert, delete or open a row. With it, the window is a form bound to the
 * current record of the browse window that opened it. In form mode, NaplnOkno fills the edits from
 * that record, PreValidate sets BolaZmena, and TableUpdate writes the edits back and clears
 * BolaZmena only after a successful commit. The navigation methods and OK check BolaZmena after
 * calling TableUpdate to detect a failed write. Rows are found by their tmst column.
 */
#pragma warning disable 1591

using System;
using System.Linq;
using System.Runtime.CompilerServices;
using XSharp;

using KODYGlobal;
using TELNEREL;

public partial class W_CisVZN : DataWindow_Extended
{
	// Yes/No buttons with a question mark icon
	private const int MB_YESNO = 4;
	private const int MB_ICONQUESTION = 32;
	/// <summary>
	/// Show returns this value when the user picks Yes; Opustiť and TableDelete compare the result
	/// against it.
	/// </summary>
	private const int IDYES = 6;

	/// <summary>
	/// Browse columns exist for six fields only; Kod, OsobaPrav and DruhDokladu have edits and
	/// labels but no column.
	/// </summary>
	protected VO.DataColumn oDBKS;
	protected VO.DataColumn oDBRozdel;
	protected VO.DataColumn oDBCislo;
	protected VO.DataColumn oDBText;
	protected VO.DataColumn oDBDatPlatOd;
	protected VO.DataColumn oDBDatPlatDo;
	/// <summary>
	/// The edits are filled by NaplnOkno, read back through CurrentText by TableUpdate and set
	/// writable by EnableControls.
	/// </summary>
	protected VO.SingleLineEdit oDCKS;
	protected VO.SingleLineEdit oDCRozdel;
	protected VO.SingleLineEdit oDCKod;
	protected VO.SingleLineEdit oDCOsobaPrav;
	protected VO.SingleLineEdit oDCDruhDokladu;
	protected VO.SingleLineEdit oDCCislo;
	protected VO.SingleLineEdit oDCText;
	protected VO.SingleLineEdit oDCDatPlatOd;
	protected VO.SingleLineEdit oDCDatPlatDo;
	protected VO.FixedText oDCTXT_KS;
	protected VO.FixedText oDCTXT_Rozdel;
	protected VO.FixedText oDCTXT_Cislo;
	protected VO.FixedText oDCTXT_Text;
	protected VO.FixedText oDCTXT_DatPlatOd;
	protected VO.FixedText oDCTXT_DatPlatDo;
	protected VO.FixedText oDCTXT_DruhDokladu;
	protected VO.FixedText oDCTXT_Kod;
	protected VO.FixedText oDCTXT_OsobaPrav;
	/// <summary>
	/// Set in PostInit and built into every INSERT, UPDATE and DELETE statement, so PostInit must
	/// run before any of them.
	/// </summary>
	protected string NazovTabulky;
	/// <summary>
	/// Holds the opening browse window in form mode and stays unset in browse mode, so AktServerVar
	/// and the navigation methods work only in form mode.
	/// </summary>
	protected object oAktBrowser;
	/// <summary>
	/// Set by PreValidate and cleared only by a committed TableUpdate; a value still true after
	/// TableUpdate means the write failed.
	/// </summary>
	protected bool BolaZmena;

	/// <summary>
	/// Each property reads and writes the record field of the same name through FIELDGET and
	/// FIELDPUT, with the name given in upper case.
	/// </summary>
	public virtual __Usual KS
	{
		get { return this.FIELDGET(new __Symbol("KS")); }
		set { this.FIELDPUT(new __Symbol("KS"), value); }
	}
	public virtual __Usual Rozdel
	{
		get { return this.FIELDGET(new __Symbol("ROZDEL")); }
		set { this.FIELDPUT(new __Symbol("ROZDEL"), value); }
	}
	public virtual __Usual Cislo
	{
		get { return this.FIELDGET(new __Symbol("CISLO")); }
		set { this.FIELDPUT(new __Symbol("CISLO"), value); }
	}
	public virtual __Usual Text
	{
		get { return this.FIELDGET(new __Symbol("TEXT")); }
		set { this.FIELDPUT(new __Symbol("TEXT"), value); }
	}
	public virtual __Usual DatPlatOd
	{
		get { return this.FIELDGET(new __Symbol("DATPLATOD")); }
		set { this.FIELDPUT(new __Symbol("DATPLATOD"), value); }
	}
	public virtual __Usual DatPlatDo
	{
		get { return this.FIELDGET(new __Symbol("DATPLATDO")); }
		set { this.FIELDPUT(new __Symbol("DATPLATDO"), value); }
	}
	public virtual __Usual DruhDokladu
	{
		get { return this.FIELDGET(new __Symbol("DRUHDOKLADU")); }
		set { this.FIELDPUT(new __Symbol("DRUHDOKLADU"), value); }
	}
	public virtual __Usual OsobaPrav
	{
		get { return this.FIELDGET(new __Symbol("OSOBAPRAV")); }
		set { this.FIELDPUT(new __Symbol("OSOBAPRAV"), value); }
	}
	public virtual __Usual Kod
	{
		get { return this.FIELDGET(new __Symbol("KOD")); }
		set { this.FIELDPUT(new __Symbol("KOD"), value); }
	}
	public virtual __Usual SingleLineEdit1
	{
		get { return this.FIELDGET(new __Symbol("SINGLELINEEDIT1")); }
		set { this.FIELDPUT(new __Symbol("SINGLELINEEDIT1"), value); }
	}

	[XSharp.Internal.ClipperCallingConvention(new string[] { "oWindow", "iCtlID", "oServer", "uExtra" })]
	public override __Usual PostInit(params __Usual[] args)
	{
		// With fewer than four arguments uExtra is NIL, which selects browse mode.
		__Usual uExtra = (args != null && args.Length >= 4) ? args[3] : __Usual._NIL;
		NazovTabulky = "CisVZN";

		if (__Usual.__InexactEquals(uExtra, __Usual._NIL))
		{
			this.Menu = new Z_UPDATEMENU();
			XSharp.RT.Functions.__InternalSend(this.Browser, "SetStandardStyle", 0);
		}
		else
		{
			// Form mode: uExtra is the browse window whose server record this form edits.
			oAktBrowser = __Usual.ToObject(uExtra);
			this.ViewAs(new __Symbol("FORMVIEW"));
			this.Menu = new UHRMENU();
			// PreValidate compares against this exact caption to tell form mode apart, so both
			// strings must change together.
			this.Caption = "[[Číselník-VZN-oprava]";
			NaplnOkno();
		}
		return __Usual._NIL;
	}

	[XSharp.Internal.ClipperCallingConvention(new string[] { })]
	public override __Usual PreValidate(params __Usual[] args)
	{
		base.PreValidate();
		// The flag is set on every PreValidate call in form mode, whether or not the text changed,
		// so leaving the record writes it again.
		if (__Usual.__InexactEquals(this.Caption, "[[Číselník-VZN-oprava]"))
		{
			BolaZmena = true;
		}
		return __Usual._NIL;
	}

	[XSharp.Internal.ClipperCallingConvention(new string[] { })]
	public virtual __Usual _Dopredu(params __Usual[] args)
	{
		XSharp.RT.Functions.__InternalSend(KODYGlobal.Functions.oHodinyOkno, "Info", "     >>", " ");
		// Pending edits are written before moving, because NaplnOkno would otherwise overwrite
		// them with the next record.
		if (BolaZmena)
		{
			TableUpdate();
			XSharp.RT.Functions.__InternalSend(this.Menu, "DisableItem", 191);
			XSharp.RT.Functions.__InternalSend(this.Owner, "commit");
		}
		if (BolaZmena)  // zmena sa nezapisala: ostava na vete
		{
			XSharp.RT.Functions.__InternalSend(KODYGlobal.Functions.oHodinyOkno, "Hide");
			return __Usual._NIL;
		}
		// Moves the browse window's server, which is the record source for AktServerVar and
		// NaplnOkno.
		XSharp.RT.Functions.__InternalSend(XSharp.RT.Functions.IVarGet(oAktBrowser, "server"), "skip");
		XSharp.RT.Functions.__InternalSend(KODYGlobal.Functions.oHodinyOkno, "Hide");
		// Past the last row: beep and step back one, leaving the form on the last record it
		// showed.
		if ((bool)AktServerVar("EOF"))
		{
			XSharp.RT.Functions.Tone(100, 3);
			XSharp.RT.Functions.__InternalSend(XSharp.RT.Functions.IVarGet(oAktBrowser, "server"), "skip", -1);
		}
		else
		{
			// Refresh the form and the browser's status line for the new record.
			NaplnOkno();
			this.StavRiadok(oAktBrowser);
		}
		return __Usual._NIL;
	}

	[XSharp.Internal.ClipperCallingConvention(new string[] { })]
	public override __Usual _Návrat(params __Usual[] args)
	{
		// Clears the shared sort and filter strings to empty before closing.
		KODYGlobal.Functions.SQL_BYORDER = "";
		KODYGlobal.Functions.UnicavoFilter = "";
		this.EndWindow();
		return __Usual._NIL;
	}

	[XSharp.Internal.ClipperCallingConvention(new string[] { })]
	public virtual __Usual _Späť(params __Usual[] args)
	{
		XSharp.RT.Functions.__InternalSend(KODYGlobal.Functions.oHodinyOkno, "Info", "     <<", " ");
		// Mirrors _Dopredu one row backward; at BOF it only beeps and makes no corrective skip.
		if (BolaZmena)
		{
			TableUpdate();
			XSharp.RT.Functions.__InternalSend(this.Menu, "DisableItem", 192);
			XSharp.RT.Functions.__InternalSend(this.Owner, "commit");
		}
		if (BolaZmena)  // zmena sa nezapisala: ostava na vete
		{
			XSharp.RT.Functions.__InternalSend(KODYGlobal.Functions.oHodinyOkno, "Hide");
			return __Usual._NIL;
		}
		XSharp.RT.Functions.__InternalSend(XSharp.RT.Functions.IVarGet(oAktBrowser, "server"), "skip", -1);
		XSharp.RT.Functions.__InternalSend(KODYGlobal.Functions.oHodinyOkno, "Hide");
		if ((bool)AktServerVar("BOF"))
		{
			XSharp.RT.Functions.Tone(100, 3);
		}
		else
		{
			NaplnOkno();
			this.StavRiadok(oAktBrowser);
		}
		return __Usual._NIL;
	}

	[XSharp.Internal.ClipperCallingConvention(new string[] { })]
	public override __Usual OK(params __Usual[] args)
	{
		// The stamp is taken before the update so the browser can be reopened on the same row;
		// TableUpdate never changes tmst, so the stamp stays valid.
		__Usual cTmpStamp = AktServerVar("tmst");
		XSharp.RT.Functions.__InternalSend(KODYGlobal.Functions.oHodinyOkno, "Info", "OK", AktServerVar("Name"));
		TableUpdate();
		XSharp.RT.Functions.__InternalSend(this.Owner, "Commit");
		XSharp.RT.Functions.__InternalSend(KODYGlobal.Functions.oHodinyOkno, "Hide");
		if (BolaZmena)  // zmena sa nezapisala: okno ostava otvorene
		{
			return __Usual._NIL;
		}
		// Only reached when the write succeeded; the browse window is reopened positioned on the
		// edited row.
		this.EndWindow(true);
		XSharp.RT.Functions.__InternalSend(oAktBrowser, "ReOpen", __Usual._NIL, cTmpStamp);
		return __Usual._NIL;
	}

	[XSharp.Internal.ClipperCallingConvention(new string[] { })]
	public virtual __Usual Opustiť(params __Usual[] args)
	{
		VO.TextBox oTb;
		// Asks only when there are unsaved edits; Yes rolls them back and closes, No keeps the
		// window open.
		if (BolaZmena)
		{
			oTb = new VO.TextBox(this.Owner, "Varovanie", "Chceš skutočne návrat bez zápisu ?");
			oTb.Type = MB_YESNO + MB_ICONQUESTION;
			if (oTb.Show() == IDYES)
			{
				XSharp.RT.Functions.__InternalSend(this.Owner, "Rollback");
			}
			else
			{
				return __Usual._NIL;
			}
		}

		this.EndWindow();
		// The browse window is shown again after the form closes.
		XSharp.RT.Functions.__InternalSend(oAktBrowser, "show");
		return this;
	}

	[XSharp.Internal.ClipperCallingConvention(new string[] { })]
	public virtual __Usual Rôzne_Nová_veta(params __Usual[] args)
	{
		// TableInsert returns the stamp of the new row, or "" when the statement failed or the
		// owner supplied no stamp; either way nothing more is done after the rollback.
		string cTmpStamp = (string)TableInsert();
		if (string.IsNullOrEmpty(cTmpStamp))
		{
			XSharp.RT.Functions.__InternalSend(this.Owner, "Rollback");
			return __Usual._NIL;
		}
		XSharp.RT.Functions.__InternalSend(this.Owner, "Commit");
		// Reopens the browse list on the new row's stamp so that Rôzne_Oprava opens the form on
		// that row.
		this.ReOpen(__Usual._NIL, cTmpStamp);
		Rôzne_Oprava();
		return this;
	}

	[XSharp.Internal.ClipperCallingConvention(new string[] { })]
	public virtual __Usual Rôzne_Oprava(params __Usual[] args)
	{
		__Usual oWin;
		// BOF and EOF together mean the result set is empty.
		if ((bool)ServerVar("BOF") && (bool)ServerVar("EOF"))
		{
			TELNEREL.Functions.OZT("Oznam", "Prázdny výber");
			return __Usual._NIL;
		}
		// Passing this as uExtra puts the new window in form mode with this browse window as its
		// oAktBrowser.
		oWin = new W_CisVZN(this.Owner, __Usual._NIL, __Usual._NIL, this);
		KODYGlobal.Functions.oAktualneOkno = __Usual.ToObject(oWin);
		// Size and origin come from shared globals, so every form opened this way gets the same
		// placement.
		XSharp.RT.Functions.IVarPut(__Usual.ToObject(oWin), "Size", KODYGlobal.Functions.G_POPL_SIZE);
		XSharp.RT.Functions.IVarPut(__Usual.ToObject(oWin), "Origin", KODYGlobal.Functions.G_POPL_POINT);
		// Every edit is made writable before the form is shown.
		XSharp.RT.Functions.__InternalSend(oWin, "EnableControls");
		XSharp.RT.Functions.__InternalSend(oWin, "show");
		return this;
	}

	[XSharp.Internal.ClipperCallingConvention(new string[] { })]
	public virtual __Usual Rôzne_Vymaž_vetu(params __Usual[] args)
	{
		TableDelete();
		return __Usual._NIL;
	}

	[XSharp.Internal.ClipperCallingConvention(new string[] { })]
	public virtual __Usual NaplnOkno(params __Usual[] args)
	{
		// Values come from the browse window's server, not from this.Server. KS, Cislo, Text and
		// the two dates are cast straight to string, while the four fields that TableInsert and
		// TableUpdate may store as NULL go through TrimOrEmpty.
		oDCKS.Value = XSharp.Core.Functions.AllTrim((string)AktServerVar("KS"));
		oDCRozdel.Value = TrimOrEmpty(AktServerVar("Rozdel"));
		oDCKod.Value = TrimOrEmpty(AktServerVar("Kod"));
		oDCOsobaPrav.Value = TrimOrEmpty(AktServerVar("OsobaPrav"));
		oDCDruhDokladu.Value = TrimOrEmpty(AktServerVar("DruhDokladu"));
		oDCCislo.Value = XSharp.Core.Functions.AllTrim((string)AktServerVar("Cislo"));
		oDCText.Value = XSharp.Core.Functions.AllTrim((string)AktServerVar("Text"));
		oDCDatPlatOd.Value = XSharp.Core.Functions.AllTrim((string)AktServerVar("DatPlatOd"));
		oDCDatPlatDo.Value = XSharp.Core.Functions.AllTrim((string)AktServerVar("DatPlatDo"));
		return __Usual._NIL;
	}

	[XSharp.Internal.ClipperCallingConvention(new string[] { })]
	public virtual __Usual TableInsert(params __Usual[] args)
	{
		// The new row copies the current row of this window's own server, so it runs in browse
		// mode and duplicates the selected record with fresh dates.
		string cSql = "";
		string cTmpStamp = "";
		bool lZap;

		string cKS = "";
		string cRozdel = "";
		string cKod = "";
		string cOsobaPrav = "";
		string cDruhDokladu = "";
		string cCislo = "";
		string cText = "";
		string cDatPlatOd = "";
		string cDatPlatDo = "";

		cKS = SqlText(XSharp.Core.Functions.AllTrim((string)ServerVar("KS")));
		cRozdel = SqlText(XSharp.Core.Functions.AllTrim((string)ServerVar("Rozdel")));
		cKod = SqlText(XSharp.Core.Functions.AllTrim((string)ServerVar("Kod")));
		cOsobaPrav = SqlText(XSharp.Core.Functions.AllTrim((string)ServerVar("OsobaPrav")));
		cDruhDokladu = SqlText(XSharp.Core.Functions.AllTrim((string)ServerVar("DruhDokladu")));
		cCislo = SqlText(XSharp.Core.Functions.AllTrim((string)ServerVar("Cislo")));
		cText = SqlText(XSharp.Core.Functions.AllTrim((string)ServerVar("Text")));
		// DatPlatOd gets today's date as dd.MM.yyyy and DatPlatDo is left empty, whatever the
		// copied row held.
		cDatPlatOd = XSharp.RT.Functions.Date().ToString("dd.MM.yyyy");
		cDatPlatDo = "";

		// An empty value becomes an unquoted SQL NULL; otherwise it is quoted after SqlText, so
		// "it's" becomes 'it''s'.
		if (cRozdel.Length == 0)
		{
			cRozdel = "NULL";
		}
		else
		{
			cRozdel = "'" + cRozdel + "'";
		}

		if (cKod.Length == 0)
		{
			cKod = "NULL";
		}
		else
		{
			cKod = "'" + cKod + "'";
		}

		if (cOsobaPrav.Length == 0)
		{
			cOsobaPrav = "NULL";
		}
		else
		{
			cOsobaPrav = "'" + cOsobaPrav + "'";
		}

		if (cDruhDokladu.Length == 0)
		{
			cDruhDokladu = "NULL";
		}
		else
		{
			cDruhDokladu = "'" + cDruhDokladu + "'";
		}

		// An empty stamp from the owner makes the server build the stamp itself with
		// Convert(Char(24),current_timestamp,113).
		cTmpStamp = (string)XSharp.RT.Functions.__InternalSend(this.Owner, "ZistiTimeStamp");

		// The statement has no column list, so the values must follow the table's column order:
		// tmst, KS, Rozdel, Kod, OsobaPrav, DruhDokladu, Cislo, Text, DatPlatOd, DatPlatDo.
		cSql = "INSERT into " + NazovTabulky + " Values (";
		if (string.IsNullOrEmpty(cTmpStamp))
		{
			cSql += "Convert(Char(24),current_timestamp,113),";
		}
		else
		{
			cSql += "'" + SqlText(cTmpStamp) + "',";
		}

		cSql += "'" + cKS + "'," +
			cRozdel + "," +
			cKod + "," +
			cOsobaPrav + "," +
			cDruhDokladu + "," +
			"'" + cCislo + "'," +
			"'" + cText + "'," +
			"'" + cDatPlatOd + "'," +
			"'" + cDatPlatDo + "'";

		cSql += ")";

		// On failure the transaction is rolled back and "" is returned, which Rôzne_Nová_veta
		// treats as no row.
		lZap = (bool)XSharp.RT.Functions.__InternalSend(this.Owner, "StmtExec", cSql);
		if (!lZap)
		{
			XSharp.RT.Functions.__InternalSend(this.Owner, "Rollback");
			return "";
		}
		return cTmpStamp;
	}

	[XSharp.Internal.ClipperCallingConvention(new string[] { })]
	public virtual __Usual TableUpdate(params __Usual[] args)
	{
		string cSql = "";
		bool lZap;
		string cKS = "";
		string cRozdel = "";
		string cKod = "";
		string cOsobaPrav = "";
		string cDruhDokladu = "";
		string cCislo = "";
		string cText = "";
		string cDatPlatOd = "";
		string cDatPlatDo = "";

		// The values are taken from what is typed in the edits, not from the server record.
		cKS = SqlText(XSharp.Core.Functions.AllTrim((string)oDCKS.CurrentText));
		cRozdel = SqlText(XSharp.Core.Functions.AllTrim((string)oDCRozdel.CurrentText));
		cKod = SqlText(XSharp.Core.Functions.AllTrim((string)oDCKod.CurrentText));
		cOsobaPrav = SqlText(XSharp.Core.Functions.AllTrim((string)oDCOsobaPrav.CurrentText));
		cDruhDokladu = SqlText(XSharp.Core.Functions.AllTrim((string)oDCDruhDokladu.CurrentText));
		cCislo = SqlText(XSharp.Core.Functions.AllTrim((string)oDCCislo.CurrentText));
		cText = SqlText(XSharp.Core.Functions.AllTrim((string)oDCText.CurrentText));
		// The dates are not trimmed, so a blank masked edit still matches the mask pattern below.
		cDatPlatOd = (string)oDCDatPlatOd.CurrentText;
		cDatPlatDo = (string)oDCDatPlatDo.CurrentText;

		if (cRozdel.Length == 0)
		{
			cRozdel = "NULL";
		}
		else
		{
			cRozdel = "'" + cRozdel + "'";
		}

		if (cKod.Length == 0)
		{
			cKod = "NULL";
		}
		else
		{
			cKod = "'" + cKod + "'";
		}

		if (cOsobaPrav.Length == 0)
		{
			cOsobaPrav = "NULL";
		}
		else
		{
			cOsobaPrav = "'" + cOsobaPrav + "'";
		}

		if (cDruhDokladu.Length == 0)
		{
			cDruhDokladu = "NULL";
		}
		else
		{
			cDruhDokladu = "'" + cDruhDokladu + "'";
		}

		// An untouched date mask such as "  .  .    " is stored as an empty string rather than as
		// the mask text.
		if (XSharp.RT.Functions.__StringEquals(cDatPlatOd, "  .  .    "))
		{
			cDatPlatOd = "";
		}
		if (XSharp.RT.Functions.__StringEquals(cDatPlatDo, "  .  .    "))
		{
			cDatPlatDo = "";
		}

		cSql = "UPDATE " + NazovTabulky + " SET";
		cSql += " KS='" + cKS + "'";

		cSql += ",Rozdel=" + cRozdel;
		cSql += ",Kod=" + cKod;
		cSql += ",OsobaPrav=" + cOsobaPrav;
		cSql += ",DruhDokladu=" + cDruhDokladu;

		cSql += ",Cislo='" + cCislo + "'";
		cSql += ",Text='" + cText + "'";
		cSql += ",DatPlatOd='" + SqlText(cDatPlatOd) + "'";
		cSql += ",DatPlatDo='" + SqlText(cDatPlatDo) + "'";
		// The row is chosen by the tmst of the browse window's current record, and tmst itself is
		// not in the SET list.
		cSql += " WHERE tmst='" + SqlText((string)AktServerVar("tmst")) + "'";

		lZap = (bool)XSharp.RT.Functions.__InternalSend(this.Owner, "StmtExec", cSql);
		if (!lZap)
		{
			XSharp.RT.Functions.__InternalSend(this.Owner, "Rollback");
			return __Usual._NIL;
		}
		// The flag is cleared only here, after the commit; the failure path above leaves it true
		// for the callers to detect.
		XSharp.RT.Functions.__InternalSend(this.Owner, "Commit");
		BolaZmena = false;
		return __Usual._NIL;
	}

	[XSharp.Internal.ClipperCallingConvention(new string[] { })]
	public virtual __Usual TableDelete(params __Usual[] args)
	{
		string cSql = "";
		bool lZap;
		string cTimeStampAktZaznam = "";
		string cTimeStampDalsiZaznam = "";
		VO.TextBox oTb;

		oTb = new VO.TextBox(this.Owner, "Vymazanie", "Skutocne chceš vymazať ?");
		oTb.Type = MB_YESNO + MB_ICONQUESTION;
		// Any answer other than Yes leaves the row untouched.
		if (oTb.Show() != IDYES)
		{
			return __Usual._NIL;
		}
		// The current row's stamp is kept for the DELETE. The server then peeks one row ahead to
		// learn where to reopen and steps back, or uses the marker "EOF" when the deleted row was
		// last.
		cTimeStampAktZaznam = (string)ServerVar("tmst");
		XSharp.RT.Functions.__InternalSend(this.Server, "skip");
		if (!(bool)ServerVar("EOF"))
		{
			cTimeStampDalsiZaznam = (string)ServerVar("tmst");
			XSharp.RT.Functions.__InternalSend(this.Server, "skip", -1);
		}
		else
		{
			cTimeStampDalsiZaznam = "EOF";
		}

		// The row is deleted by its tmst value, with quotes doubled by SqlText.
		cSql = "DELETE from " + NazovTabulky + " where tmst='";
		cSql = cSql + SqlText(cTimeStampAktZaznam) + "'";

		lZap = (bool)XSharp.RT.Functions.__InternalSend(this.Owner, "StmtExec", cSql);
		if (!lZap)
		{
			XSharp.RT.Functions.__InternalSend(this.Owner, "Rollback");
			return __Usual._NIL;
		}

		XSharp.RT.Functions.__InternalSend(this.Owner, "Commit");
		// When no rows remain after the commit, the window closes through _Návrat instead of
		// reopening.
		if (__Usual.__InexactEquals(ServerVar("RecCount"), 0))
		{
			_Návrat();
			return __Usual._NIL;
		}
		// Reopens the list positioned on the row that followed the deleted one.
		this.ReOpen(__Usual._NIL, cTimeStampDalsiZaznam);
		return __Usual._NIL;
	}

	[XSharp.Internal.ClipperCallingConvention(new string[] { })]
	public virtual __Usual EnableControls(params __Usual[] args)
	{
		oDCKS.ReadOnly = false;
		oDCRozdel.ReadOnly = false;
		oDCKod.ReadOnly = false;
		oDCOsobaPrav.ReadOnly = false;
		oDCDruhDokladu.ReadOnly = false;
		oDCCislo.ReadOnly = false;
		oDCText.ReadOnly = false;
		oDCDatPlatOd.ReadOnly = false;
		oDCDatPlatDo.ReadOnly = false;
		return __Usual._NIL;
	}

	private __Usual AktServerVar(string cName)
	{
		// Reads a field from the server of oAktBrowser, so oAktBrowser must be set, which only
		// happens in form mode.
		return XSharp.RT.Functions.IVarGet(__Usual.ToObject(XSharp.RT.Functions.IVarGet(oAktBrowser, "server")), cName);
	}

	private __Usual ServerVar(string cName)
	{
		// Reads a field from this window's own server, as the browse-mode methods need.
		return XSharp.RT.Functions.IVarGet(__Usual.ToObject(this.Server), cName);
	}

	private static string TrimOrEmpty(__Usual uValue)
	{
		// A NULL column gives "" here instead of reaching the string cast.
		if (__Usual.__InexactEquals(uValue, (object)null))
		{
			return "";
		}
		return XSharp.Core.Functions.AllTrim((string)uValue);
	}

	private static string SqlText(string cValue)
	{
		// Doubles every single quote so the value can sit inside a quoted SQL literal; null gives
		// "".
		return cValue == null ? "" : cValue.Replace("'", "''");
	}

	[XSharp.Internal.ClipperCallingConvention(new string[] { "oOwner", "oSource", "nResourceID", "uExtra" })]
	public W_CisVZN(params __Usual[] args) : base(args)
	{
		oDBKS = new VO.DataColumn(this, "KS", "KS");
		oDBRozdel = new VO.DataColumn(this, "Rozdel", "Rozdel");
		oDBCislo = new VO.DataColumn(this, "Cislo", "Cislo");
		oDBText = new VO.DataColumn(this, "Text", "Text");
		oDBDatPlatOd = new VO.DataColumn(this, "DatPlatOd", "DatPlatOd");
		oDBDatPlatDo = new VO.DataColumn(this, "DatPlatDo", "DatPlatDo");
		oDCTXT_KS = new VO.FixedText(this, "TXT_KS", "KS:");
		oDCKS = new VO.SingleLineEdit(this, "KS");
		oDCTXT_Rozdel = new VO.FixedText(this, "TXT_Rozdel", "Rozdel:");
		oDCRozdel = new VO.SingleLineEdit(this, "Rozdel");
		oDCTXT_Kod = new VO.FixedText(this, "TXT_Kod", "Kod:");
		oDCKod = new VO.SingleLineEdit(this, "Kod");
		oDCTXT_OsobaPrav = new VO.FixedText(this, "TXT_OsobaPrav", "OsobaPrav:");
		oDCOsobaPrav = new VO.SingleLineEdit(this, "OsobaPrav");
		oDCTXT_DruhDokladu = new VO.FixedText(this, "TXT_DruhDokladu", "DruhDokladu:");
		oDCDruhDokladu = new VO.SingleLineEdit(this, "DruhDokladu");
		oDCTXT_Cislo = new VO.FixedText(this, "TXT_Cislo", "Cislo:");
		oDCCislo = new VO.SingleLineEdit(this, "Cislo");
		oDCTXT_Text = new VO.FixedText(this, "TXT_Text", "Text:");
		oDCText = new VO.SingleLineEdit(this, "Text");
		oDCTXT_DatPlatOd = new VO.FixedText(this, "TXT_DatPlatOd", "DatPlatOd:");
		oDCDatPlatOd = new VO.SingleLineEdit(this, "DatPlatOd");
		oDCTXT_DatPlatDo = new VO.FixedText(this, "TXT_DatPlatDo", "DatPlatDo:");
		oDCDatPlatDo = new VO.SingleLineEdit(this, "DatPlatDo");
		// This is the browse caption; form mode replaces it in PostInit.
		Caption = "[[Číselník-VZN]";
		PostInit(args);
	}
}
