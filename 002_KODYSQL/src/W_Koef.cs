/*
 * Runs one window class for the koef table in two modes: a list window and an edit form opened
 * from it. In list mode (no uExtra) it inserts, deletes and opens rows for editing, sending SQL
 * through Owner's StmtExec and then committing or rolling back. The edit form keeps the list
 * window in oAktBrowser and reads the current row from that window's server. It marks unsaved
 * edits in BolaZmena and writes them back with an UPDATE keyed by tmst before it moves to another
 * row or closes. PostInit chooses the mode, and PreValidate later checks the caption that PostInit
 * sets.
 */
using XSharp;
using XSharp.Internal;
using VO;
using static XSharp.RT.Functions;
using Core = XSharp.Core.Functions;
using Globals = KODYGlobal.Functions;
using Util = TELNEREL.Functions;
using Gui = VOGUIClasses.Functions;
using Win32 = VOWin32APILibrary.Functions;

public partial class W_Koef : DataWindow_Extended
{
	protected DataColumn oDBSKRATKA;
	protected DataColumn oDBDRUH;
	protected DataColumn oDBPOPIS;
	protected DataColumn oDBP75;
	protected DataColumn oDBPZAKL;
	protected DataColumn oDBPPODN;
	protected DataColumn oDBPOBYV;
	protected DataColumn oDBPPERC;
	protected DataColumn oDBPARAM1;
	protected DataColumn oDBPARAM2;
	protected DataColumn oDBKATASTER;
	protected FixedText oDCSC_skratka;
	protected FixedText oDCSC_druh;
	protected FixedText oDCSC_popis;
	protected FixedText oDCSC_p75;
	protected FixedText oDCSC_pZakl;
	protected FixedText oDCSC_pPodn;
	protected FixedText oDCSC_pObyv;
	protected FixedText oDCSC_pPerc;
	protected SingleLineEdit oDCskratka;
	protected SingleLineEdit oDCdruh;
	protected SingleLineEdit oDCpopis;
	protected SingleLineEdit oDCp75;
	protected SingleLineEdit oDCpZakl;
	protected SingleLineEdit oDCpPodn;
	protected SingleLineEdit oDCpObyv;
	protected SingleLineEdit oDCpPerc;
	protected SingleLineEdit oDCparam1;
	protected SingleLineEdit oDCparam2;
	protected FixedText oDCFixedText8;
	protected FixedText oDCFixedText9;
	protected SingleLineEdit oDCkataster;
	protected FixedText oDCSC_kataster;
	/// <summary>
	/// List window that opened this edit form; it is set only in PostInit when uExtra is given. It
	/// is used to reach that window's server, to reposition it after OK and to show it again on
	/// leave.
	/// </summary>
	protected object oAktBrowser;
	/// <summary>
	/// Becomes true when a control is validated in edit mode and is cleared only by a successful
	/// UpdateOkno, so after an update callers read it to tell whether the write failed.
	/// </summary>
	protected bool BolaZmena;

	/// <summary>
	/// Each of these properties reads or writes the named field of this window's own server through
	/// FIELDGET and FIELDPUT, not the list window's server used by NaplnOkno.
	/// </summary>
	public virtual __Usual druh
	{
		get { return this.FIELDGET(new __Symbol("druh")); }
		set { this.FIELDPUT(new __Symbol("druh"), value); }
	}

	public virtual __Usual kataster
	{
		get { return this.FIELDGET(new __Symbol("kataster")); }
		set { this.FIELDPUT(new __Symbol("kataster"), value); }
	}

	public virtual __Usual p75
	{
		get { return this.FIELDGET(new __Symbol("p75")); }
		set { this.FIELDPUT(new __Symbol("p75"), value); }
	}

	public virtual __Usual param1
	{
		get { return this.FIELDGET(new __Symbol("param1")); }
		set { this.FIELDPUT(new __Symbol("param1"), value); }
	}

	public virtual __Usual param2
	{
		get { return this.FIELDGET(new __Symbol("param2")); }
		set { this.FIELDPUT(new __Symbol("param2"), value); }
	}

	public virtual __Usual pObyv
	{
		get { return this.FIELDGET(new __Symbol("pobyv")); }
		set { this.FIELDPUT(new __Symbol("pobyv"), value); }
	}

	public virtual __Usual popis
	{
		get { return this.FIELDGET(new __Symbol("popis")); }
		set { this.FIELDPUT(new __Symbol("popis"), value); }
	}

	public virtual __Usual pPerc
	{
		get { return this.FIELDGET(new __Symbol("pperc")); }
		set { this.FIELDPUT(new __Symbol("pperc"), value); }
	}

	public virtual __Usual pPodn
	{
		get { return this.FIELDGET(new __Symbol("ppodn")); }
		set { this.FIELDPUT(new __Symbol("ppodn"), value); }
	}

	public virtual __Usual pZakl
	{
		get { return this.FIELDGET(new __Symbol("pzakl")); }
		set { this.FIELDPUT(new __Symbol("pzakl"), value); }
	}

	public virtual __Usual skratka
	{
		get { return this.FIELDGET(new __Symbol("skratka")); }
		set { this.FIELDPUT(new __Symbol("skratka"), value); }
	}

	/// <summary>
	/// Looks up the list window's server on every access rather than caching it, so it follows
	/// whatever server oAktBrowser holds at that moment.
	/// </summary>
	private object AktServer
	{
		get { return __Usual.ToObject(IVarGet(oAktBrowser, "server")); }
	}

	/// <summary>
	/// Doubles single quotes so that text can sit inside a quoted SQL literal, for example a'b
	/// becomes a''b; null becomes an empty string.
	/// </summary>
	private static string SqlText(string cText)
	{
		return cText == null ? "" : cText.Replace("'", "''");
	}

	[ClipperCallingConvention(new string[] { })]
	public virtual __Usual _Dopredu(params __Usual[] args)
	{
		//
		//	Opracovanie funkcie tlacidla pre navigaciu (ide sa dopredu)
		//
		Send(new __Usual(Globals.oHodinyOkno), "Info", "     >>", " ");
		// Pending edits are written before moving, because NaplnOkno would otherwise overwrite the
		// controls with the next row.
		if (BolaZmena)
		{
			UpdateOkno();
			Send(Menu, "DisableItem", 191);
			Send(Owner, "commit");
		}
		// UpdateOkno clears the flag only on success, so a failed write leaves the form on the
		// same row with the user's input intact.
		if (BolaZmena)  // zmena sa nezapisala: ostava na vete
		{
			Send(new __Usual(Globals.oHodinyOkno), "Hide");
			return __Usual._NIL;
		}
		Send(IVarGet(oAktBrowser, "server"), "skip");
		Send(new __Usual(Globals.oHodinyOkno), "Hide");
		// Skipping past the last row leaves the server at EOF, so it beeps and steps back one row;
		// the controls still show the last row.
		if ((bool)IVarGet(AktServer, "EOF"))
		{
			Tone(100, 3);
			Send(IVarGet(oAktBrowser, "server"), "skip", -1);
			return __Usual._NIL;
		}
		NaplnOkno();
		StavRiadok(new __Usual(oAktBrowser));
		return __Usual._NIL;
	}

	[ClipperCallingConvention(new string[] { })]
	public override __Usual _Návrat(params __Usual[] args)
	{
		//
		//	Opracovanie funkcie tlacidla pre navrat
		//
		Globals.SQL_BYORDER = "";
		// Both globals are cleared before closing so that the next window does not inherit this
		// ordering and filter.
		Globals.UnicavoFilter = "";
		EndWindow();
		return __Usual._NIL;
	}

	[ClipperCallingConvention(new string[] { })]
	public virtual __Usual _Späť(params __Usual[] args)
	{
		//
		//	Opracovanie funkcie tlacidla pre navigaciu (ide sa dozadu)
		//
		Send(new __Usual(Globals.oHodinyOkno), "Info", "     <<", " ");
		if (BolaZmena)
		{
			UpdateOkno();
			Send(Menu, "DisableItem", 192);
			Send(Owner, "commit");
		}
		if (BolaZmena)  // zmena sa nezapisala: ostava na vete
		{
			Send(new __Usual(Globals.oHodinyOkno), "Hide");
			return __Usual._NIL;
		}
		Send(IVarGet(oAktBrowser, "server"), "skip", -1);
		Send(new __Usual(Globals.oHodinyOkno), "Hide");
		// Unlike forward navigation, there is no compensating skip here at BOF; it only beeps and
		// the controls keep the previous values.
		if ((bool)IVarGet(AktServer, "BOF"))
		{
			Tone(100, 3);
			return __Usual._NIL;
		}
		NaplnOkno();
		StavRiadok(new __Usual(oAktBrowser));
		return __Usual._NIL;
	}

	[ClipperCallingConvention(new string[] { })]
	public virtual __Usual EnableKoef(params __Usual[] args)
	{
		//
		//	Opracovanie funkcie enable ovladacov
		//
		oDCskratka.ReadOnly = false;
		oDCdruh.ReadOnly = false;
		oDCpopis.ReadOnly = false;
		oDCp75.ReadOnly = false;
		oDCpZakl.ReadOnly = false;
		oDCpPodn.ReadOnly = false;
		oDCpObyv.ReadOnly = false;
		oDCpPerc.ReadOnly = false;
		oDCparam1.ReadOnly = false;
		oDCparam2.ReadOnly = false;
		oDCkataster.ReadOnly = false;

		return __Usual._NIL;
	}

	[ClipperCallingConvention(new string[] { })]
	public virtual __Usual InsKoef(params __Usual[] args)
	{
		//
		//	Opracovanie funkcie inserta/pridania naslednej vety
		//
		string cPopis = "xxxxxxxxxxx";
		__Usual nTmst = Send(Owner, "ZistiTimeStamp");
		string cSql = "insert into koef Values (";
		// Uses the timestamp from Owner when one is returned; otherwise the database builds one
		// with style 113 into char(24).
		if (Len(nTmst) != 0)
		{
			cSql += "'" + SqlText((string)nTmst) + "',";
		}
		else
		{
			cSql += " convert(char(24),current_timestamp,113),";
		}
		// Values are positional, so they must follow the table's column order: the timestamp, two
		// blanks, the placeholder, seven zeros and a final blank make twelve values.
		cSql += "' ',' ','" + cPopis + "',0,0,0,0,0,0,0,' ')";

		// On failure it rolls back and returns an empty string, which Rôzne_Nová_veta treats as
		// failure.
		if (!(bool)Send(Owner, "StmtExec", cSql))
		{
			Send(Owner, "Rollback");
			return "";
		}
		else
		{
			return nTmst;
		}
	}

	[ClipperCallingConvention(new string[] { })]
	public virtual __Usual NaplnOkno(params __Usual[] args)
	{
		//
		//	Opracovanie funkcie na naplnenie ovladacov udajmi
		//
		oDCskratka.Value = Core.AllTrim((string)IVarGet(AktServer, "skratka"));
		oDCdruh.Value = Core.AllTrim((string)IVarGet(AktServer, "druh"));
		oDCpopis.Value = Core.AllTrim((string)IVarGet(AktServer, "popis"));
		oDCp75.Value = IVarGet(AktServer, "p75");
		oDCpZakl.Value = IVarGet(AktServer, "pZakl");
		oDCpPodn.Value = IVarGet(AktServer, "pPodn");
		oDCpObyv.Value = IVarGet(AktServer, "pObyv");
		oDCpPerc.Value = IVarGet(AktServer, "pPerc");
		oDCparam1.Value = IVarGet(AktServer, "param1");
		oDCparam2.Value = IVarGet(AktServer, "param2");
		oDCkataster.Value = Core.AllTrim((string)IVarGet(AktServer, "kataster"));
		return __Usual._NIL;
	}

	[ClipperCallingConvention(new string[] { })]
	public override __Usual OK(params __Usual[] args)
	{
		//
		//	Opracovanie funkcie tlacidla OK
		//
		__Usual nstmst = IVarGet(AktServer, "tmst");
		Send(new __Usual(Globals.oHodinyOkno), "Info", "OK", IVarGet(AktServer, "Name"));
		UpdateOkno();
		Send(Owner, "Commit");
		Send(new __Usual(Globals.oHodinyOkno), "Hide");
		// A failed update leaves BolaZmena true, so the form stays open and keeps the user's
		// input.
		if (BolaZmena)  // zmena sa nezapisala: okno ostava otvorene
		{
			return __Usual._NIL;
		}

		EndWindow(true);

		Send(new __Usual(oAktBrowser), "ReOpen", __Usual._NIL, nstmst);

		return __Usual._NIL;
	}

	[ClipperCallingConvention(new string[] { })]
	public virtual __Usual Opustiť(params __Usual[] args)
	{
		//
		//	Opracovanie funkcie pre koniec
		//
		TextBox oUpDate;
		// With no pending edits it closes at once; otherwise Yes discards the edits by rollback
		// and No keeps the form open.
		if (BolaZmena)
		{
			oUpDate = new TextBox(Owner, "Varovanie", "Chceš skutočne návrat bez zápisu ?");
			oUpDate.Type = Gui.BUTTONYESNO + Gui.BOXICONQUESTIONMARK;
			if (oUpDate.Show() == Win32.IDYES)
			{
				Send(Owner, "Rollback");
			}
			else
			{
				return __Usual._NIL;
			}
		}

		EndWindow(true);
		Send(new __Usual(oAktBrowser), "show");
		return new __Usual(this);
	}

	[ClipperCallingConvention(new string[] { "oWindow", "iCtlID", "oServer", "uExtra" })]
	public override __Usual PostInit(params __Usual[] args)
	{
		// uExtra is the fourth constructor argument; Rôzne_Oprava passes the list window there to
		// open the edit form.
		__Usual uExtra = (args != null && args.Length >= 4) ? args[3] : __Usual._NIL;

		if (uExtra == __Usual._NIL)
		{
			// List mode gets the update menu and a standard browser style.
			Menu = new __Usual(new Z_UPDATEMENU());
			Send(Browser, "SetStandardStyle", 0);
		}
		else
		{
			oAktBrowser = __Usual.ToObject(uExtra);

			Background = new __Usual(new Brush(new __Usual(new Color(190, 190, 190))));
			ViewAs(new __Symbol("FormView"));
			Menu = new __Usual(new UHRMENU());
			// Replaces the constructor's "[[Koef]" caption; PreValidate tests for this exact text
			// to detect edit mode.
			Caption = "[[Koef-oprava]";
			NaplnOkno();
		}
		return __Usual._NIL;
	}

	[ClipperCallingConvention(new string[] { })]
	public override __Usual PreValidate(params __Usual[] args)
	{
		base.PreValidate();
		if (Caption == "[[Koef-oprava]")
		{
			// Only the edit form records changes, so validation in the list window never sets
			// BolaZmena.
			BolaZmena = true;
		}

		return __Usual._NIL;
	}

	[ClipperCallingConvention(new string[] { })]
	public virtual __Usual Rôzne_Nová_veta(params __Usual[] args)
	{
		//
		//	Opracovanie funkcie Nová veta
		//
		string ctmst;

		Send(new __Usual(Globals.oHodinyOkno), "Info", "Koef", "Nová veta");

		ctmst = (string)InsKoef();
		// InsKoef already rolled back on failure; this path hides the busy window and rolls back
		// again before returning.
		if (Len(ctmst) == 0)
		{
			Send(new __Usual(Globals.oHodinyOkno), "hide");
			Send(Owner, "Rollback");
			return __Usual._NIL;
		}

		Send(new __Usual(Globals.oHodinyOkno), "hide");
		Send(Owner, "Commit");

		// Reopens the list positioned at the new row's timestamp so that Rôzne_Oprava edits that
		// row.
		ReOpen(__Usual._NIL, ctmst);

		Rôzne_Oprava();
		return new __Usual(this);
	}

	[ClipperCallingConvention(new string[] { })]
	public virtual __Usual Rôzne_Oprava(params __Usual[] args)
	{
		//
		//	Opracovanie funkcie Oprava vety
		//
		if ((bool)IVarGet(__Usual.ToObject(Server), "BOF") && (bool)IVarGet(__Usual.ToObject(Server), "EOF"))
		{
			Util.OZT("Oznam", "Prázdny výber");
			return __Usual._NIL;
		}

		// Passing this as uExtra makes the new window start in edit mode, bound to this list's
		// server.
		__Usual oOkno = new __Usual(new W_Koef(Owner, __Usual._NIL, __Usual._NIL, new __Usual(this)));
		Globals.oAktualneOkno = __Usual.ToObject(oOkno);

		IVarPut(__Usual.ToObject(oOkno), "Size", new __Usual(Globals.G_POPL_SIZE));
		IVarPut(__Usual.ToObject(oOkno), "Origin", new __Usual(Globals.G_POPL_POINT));

		Send(oOkno, "EnableKoef");

		Send(oOkno, "show");
		Send(oOkno, "StavRiadok", new __Usual(this));

		return new __Usual(this);
	}

	[ClipperCallingConvention(new string[] { })]
	public virtual __Usual Rôzne_Vymaž_vetu(params __Usual[] args)
	{
		//
		//	Opracovanie funkcie Vymaž vetu
		//
		string cSql = "";
		string ctmst = "", ctmstplus = "";
		TextBox oDelete;

		oDelete = new TextBox(Owner, "Vymazanie", "Skutocne chceš vymazať ?");
		oDelete.Type = Gui.BUTTONYESNO + Gui.BOXICONQUESTIONMARK;
		if (oDelete.Show() != Win32.IDYES)
		{
			return __Usual._NIL;
		}
		Send(new __Usual(Globals.oHodinyOkno), "Info", "Koef", "Vymazanie");

		// The timestamp of the row that follows is found first, so that after deletion the list
		// can reopen on the next row; the step back restores the cursor.
		ctmst = (string)IVarGet(__Usual.ToObject(Server), "tmst");
		Send(Server, "skip");
		if (!(bool)IVarGet(__Usual.ToObject(Server), "EOF"))
		{
			ctmstplus = (string)IVarGet(__Usual.ToObject(Server), "tmst");
			Send(Server, "skip", -1);
		}
		else
		{
			// When the deleted row was the last one, the text EOF is passed to ReOpen instead of a
			// timestamp.
			ctmstplus = "EOF";
		}

		cSql = "delete from koef where tmst='";
		cSql += SqlText(ctmst) + "'";
		if (!(bool)Send(Owner, "StmtExec", cSql))
		{
			Send(Owner, "Rollback");
			return __Usual._NIL;
		}
		else
		{
			Send(Owner, "Commit");
			// If the table is empty after the delete, the window closes through _Návrat instead of
			// reopening.
			if (IVarGet(__Usual.ToObject(Server), "RecCount") == 0)
			{
				Send(new __Usual(Globals.oHodinyOkno), "hide");
				_Návrat();
				return __Usual._NIL;
			}
			else
			{
				ReOpen(__Usual._NIL, ctmstplus);
			}
			Send(new __Usual(Globals.oHodinyOkno), "hide");
		}
		return __Usual._NIL;
	}

	[ClipperCallingConvention(new string[] { })]
	public virtual __Usual UpdateOkno(params __Usual[] args)
	{
		//
		//	Opracovanie funkcie na update udajov
		//
		string cSql = "";
		// Text values are trimmed and quote-escaped and then wrapped in quotes.
		cSql = "update koef set skratka='" + SqlText(Core.AllTrim((string)oDCskratka.CurrentText));
		cSql += "',druh='" + SqlText(Core.AllTrim((string)oDCdruh.CurrentText));
		cSql += "',popis='" + SqlText(Core.AllTrim((string)oDCpopis.CurrentText));

		// Numbers are formatted to width 13 with two decimals, trimmed, and any comma is turned
		// into a dot for SQL; for example 1234.5 gives "1234.50".
		cSql += "',p75=" + StrTran(Core.AllTrim(Str(oDCp75.Value, 13, 2)), ",", ".");
		cSql += ",pZakl=" + StrTran(Core.AllTrim(Str(oDCpZakl.Value, 13, 2)), ",", ".");
		cSql += ",pPodn=" + StrTran(Core.AllTrim(Str(oDCpPodn.Value, 13, 2)), ",", ".");
		cSql += ",pObyv=" + StrTran(Core.AllTrim(Str(oDCpObyv.Value, 13, 2)), ",", ".");
		cSql += ",pPerc=" + StrTran(Core.AllTrim(Str(oDCpPerc.Value, 13, 2)), ",", ".");
		cSql += ",param1=" + StrTran(Core.AllTrim(Str(oDCparam1.Value, 13, 2)), ",", ".");
		cSql += ",param2=" + StrTran(Core.AllTrim(Str(oDCparam2.Value, 13, 2)), ",", ".");
		// Unlike the other text fields, kataster takes the control's Value rather than
		// CurrentText.
		cSql += ",kataster='" + SqlText(Core.AllTrim((string)oDCkataster.Value)) + "'";

		// The row is identified by the tmst of the list server's current row, so the list cursor
		// must still point at the row being edited.
		cSql += " where tmst='" + SqlText((string)IVarGet(__Usual.ToObject(IVarGet(oAktBrowser, "Server")), "tmst")) + "'";

		// On failure it rolls back and leaves BolaZmena set; callers rely on that to stay on the
		// row.
		if (!(bool)Send(Owner, "StmtExec", cSql))
		{
			Send(Owner, "Rollback");
			return __Usual._NIL;
		}
		Send(Owner, "Commit");
		BolaZmena = false;

		return __Usual._NIL;
	}

	[XSharp.Internal.ClipperCallingConvention(new string[] { "oOwner", "oSource", "nResourceID", "uExtra" })]
	public W_Koef(params __Usual[] args) : base(args)
	{
		// Each column binds a window field to the server field of the same name; the edits below
		// are tied by their resource names.
		oDBSKRATKA = new VO.DataColumn(this, "SKRATKA", "SKRATKA");
		oDBDRUH = new VO.DataColumn(this, "DRUH", "DRUH");
		oDBPOPIS = new VO.DataColumn(this, "POPIS", "POPIS");
		oDBP75 = new VO.DataColumn(this, "P75", "P75");
		oDBPZAKL = new VO.DataColumn(this, "PZAKL", "PZAKL");
		oDBPPODN = new VO.DataColumn(this, "PPODN", "PPODN");
		oDBPOBYV = new VO.DataColumn(this, "POBYV", "POBYV");
		oDBPPERC = new VO.DataColumn(this, "PPERC", "PPERC");
		oDBPARAM1 = new VO.DataColumn(this, "PARAM1", "PARAM1");
		oDBPARAM2 = new VO.DataColumn(this, "PARAM2", "PARAM2");
		oDBKATASTER = new VO.DataColumn(this, "KATASTER", "KATASTER");
		oDCSC_skratka = new VO.FixedText(this, "SC_skratka", "Skratka:");
		oDCskratka = new VO.SingleLineEdit(this, "skratka");
		oDCSC_druh = new VO.FixedText(this, "SC_druh", "Druh:");
		oDCdruh = new VO.SingleLineEdit(this, "druh");
		oDCSC_popis = new VO.FixedText(this, "SC_popis", "Popis:");
		oDCpopis = new VO.SingleLineEdit(this, "popis");
		oDCSC_p75 = new VO.FixedText(this, "SC_p75", "P75:");
		oDCp75 = new VO.SingleLineEdit(this, "p75");
		oDCSC_pZakl = new VO.FixedText(this, "SC_pZakl", "PZakl:");
		oDCpZakl = new VO.SingleLineEdit(this, "pZakl");
		oDCSC_pPodn = new VO.FixedText(this, "SC_pPodn", "PPodn:");
		oDCpPodn = new VO.SingleLineEdit(this, "pPodn");
		oDCSC_pObyv = new VO.FixedText(this, "SC_pObyv", "PObyv:");
		oDCpObyv = new VO.SingleLineEdit(this, "pObyv");
		oDCSC_pPerc = new VO.FixedText(this, "SC_pPerc", "PPerc:");
		oDCpPerc = new VO.SingleLineEdit(this, "pPerc");
		oDCFixedText8 = new VO.FixedText(this, "FixedText8", "Param1:");
		oDCparam1 = new VO.SingleLineEdit(this, "param1");
		oDCFixedText9 = new VO.FixedText(this, "FixedText9", "Param2:");
		oDCparam2 = new VO.SingleLineEdit(this, "param2");
		oDCSC_kataster = new VO.FixedText(this, "SC_kataster", "Kataster:");
		oDCkataster = new VO.SingleLineEdit(this, "kataster");
		// This is the list-mode caption; PostInit replaces it in edit mode, so it must be set
		// before PostInit is called.
		Caption = "[[Koef]";
		PostInit(args);
	}
}
