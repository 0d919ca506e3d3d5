/*
 * Maintains the cispristup table through one window class used in two modes. Opened without an
 * extra argument, it lists rows in a browser. Opened from that list with the list window as the
 * extra argument, it shows one row in a form for editing. The list side adds, deletes and opens
 * rows for editing, sending each change as SQL through the owner's StmtExec and then committing or
 * rolling back. The edit side fills its controls from the list's current row, marks a pending
 * change on validation, and writes it with an update keyed by the row's tmst value, moving or
 * closing only after that write succeeds.
 */
using System;
using System.Linq;
using XSharp;
using XSharp.Internal;
using VO;
using static XSharp.Core.Functions;
using static XSharp.RT.Functions;
using static KODYGlobal.Functions;
using static TELNEREL.Functions;

public partial class W_CisPristup : DataWindow_Extended
{
    /// <summary>
    /// Win32 message box values. Summed into a TextBox Type, 4 + 32 = 36 shows Yes and No buttons
    /// with a question icon, and Show returns 6 when Yes is pressed.
    /// </summary>
    private const int MB_YESNO = 4;
    private const int MB_ICONQUESTION = 32;
    private const int IDYES = 6;

    /// <summary>
    /// Data columns bound by field name to the server, one per table field shown in the browser.
    /// </summary>
    protected DataColumn oDBPROGRAM;
    protected DataColumn oDBPRISTUP;
    protected DataColumn oDBKSYMBOL;
    protected DataColumn oDBMENO;
    protected DataColumn oDBFORMAT;
    protected DataColumn oDBPOPIS;
    protected DataColumn oDBdatum_su;
    protected DataColumn oDBspis;
    protected DataColumn oDBblokuj;
    protected DataColumn oDBpredpis;
    protected DataColumn oDBa_rok;
    protected DataColumn oDBtyp_ws;
    protected DataColumn oDBreg_plan_id;
    /// <summary>
    /// Labels and edit controls of the form view; NaplnOkno fills them and UpdateOkno reads them
    /// back into SQL.
    /// </summary>
    protected FixedText oDCSC_PROGRAM;
    protected FixedText oDCSC_PRISTUP;
    protected FixedText oDCSC_POPIS;
    protected FixedText oDCSC_MENO;
    protected FixedText oDCSC_FORMAT;
    protected FixedText oDCSC_KSYMBOL;
    protected SingleLineEdit oDCPROGRAM;
    protected SingleLineEdit oDCPRISTUP;
    protected SingleLineEdit oDCPOPIS;
    protected SingleLineEdit oDCMENO;
    protected SingleLineEdit oDCFORMAT;
    protected SingleLineEdit oDCKSYMBOL;
    protected SingleLineEdit oDCdatum_su;
    protected SingleLineEdit oDCspis;
    protected FixedText oDCSC_KSYMBOL1;
    protected FixedText oDCSC_KSYMBOL2;
    protected FixedText oDCSC_KSYMBOL4;
    protected CheckBox oDCblokuj;
    protected SingleLineEdit oDCpredpis;
    protected SingleLineEdit oDCa_rok;
    protected FixedText oDCSC_KSYMBOL3;
    protected SingleLineEdit oDCtyp_ws;
    protected FixedText oDCSC_KSYMBOL5;
    protected SingleLineEdit oDCreg_plan_id;
    protected FixedText oDCSC_KSYMBOL6;
    /// <summary>
    /// The list window this edit window was opened from, taken from uExtra in PostInit; it stays
    /// unset in list mode, so NaplnOkno, UpdateOkno, OK and the move methods are meant for the edit
    /// window only.
    /// </summary>
    protected object oAktBrowser;
    /// <summary>
    /// Set by PreValidate in edit mode and cleared only by a successful UpdateOkno, so a true value
    /// after an update means the write failed and the window must stay on the row.
    /// </summary>
    protected bool BolaZmena;

    /// <summary>
    /// Each of these properties reads and writes the like-named field of the window's data through
    /// FIELDGET and FIELDPUT, passing the field name as a symbol.
    /// </summary>
    public virtual __Usual a_rok
    {
        get { return this.FIELDGET(new __Symbol("a_rok")); }
        set { this.FIELDPUT(new __Symbol("a_rok"), value); }
    }

    public virtual __Usual blokuj
    {
        get { return this.FIELDGET(new __Symbol("blokuj")); }
        set { this.FIELDPUT(new __Symbol("blokuj"), value); }
    }

    public virtual __Usual datum_su
    {
        get { return this.FIELDGET(new __Symbol("datum_su")); }
        set { this.FIELDPUT(new __Symbol("datum_su"), value); }
    }

    public virtual __Usual FORMAT
    {
        get { return this.FIELDGET(new __Symbol("format")); }
        set { this.FIELDPUT(new __Symbol("format"), value); }
    }

    public virtual __Usual KSYMBOL
    {
        get { return this.FIELDGET(new __Symbol("ksymbol")); }
        set { this.FIELDPUT(new __Symbol("ksymbol"), value); }
    }

    public virtual __Usual MENO
    {
        get { return this.FIELDGET(new __Symbol("meno")); }
        set { this.FIELDPUT(new __Symbol("meno"), value); }
    }

    public virtual __Usual POPIS
    {
        get { return this.FIELDGET(new __Symbol("popis")); }
        set { this.FIELDPUT(new __Symbol("popis"), value); }
    }

    public virtual __Usual predpis
    {
        get { return this.FIELDGET(new __Symbol("predpis")); }
        set { this.FIELDPUT(new __Symbol("predpis"), value); }
    }

    public virtual __Usual PRISTUP
    {
        get { return this.FIELDGET(new __Symbol("pristup")); }
        set { this.FIELDPUT(new __Symbol("pristup"), value); }
    }

    public virtual __Usual PROGRAM
    {
        get { return this.FIELDGET(new __Symbol("program")); }
        set { this.FIELDPUT(new __Symbol("program"), value); }
    }

    public virtual __Usual reg_plan_id
    {
        get { return this.FIELDGET(new __Symbol("reg_plan_id")); }
        set { this.FIELDPUT(new __Symbol("reg_plan_id"), value); }
    }

    public virtual __Usual spis
    {
        get { return this.FIELDGET(new __Symbol("spis")); }
        set { this.FIELDPUT(new __Symbol("spis"), value); }
    }

    public virtual __Usual typ_ws
    {
        get { return this.FIELDGET(new __Symbol("typ_ws")); }
        set { this.FIELDPUT(new __Symbol("typ_ws"), value); }
    }

    /// <summary>
    /// Reads a named instance variable from an object held in a usual by late binding, as used for
    /// server fields and for BOF, EOF and RecCount.
    /// </summary>
    private static __Usual IVar(__Usual owner, string name)
    {
        return IVarGet(__Usual.ToObject(owner), name);
    }

    /// <summary>
    /// Doubles every single quote so the text can sit inside a quoted SQL literal, e.g. ab'c
    /// becomes ab''c; null gives an empty string.
    /// </summary>
    private static string SqlText(string value)
    {
        return value == null ? "" : value.Replace("'", "''");
    }

    [ClipperCallingConvention(new string[] { })]
    public virtual __Usual _Dopredu(params __Usual[] args)
    {
        // Shows a progress note for the forward move and hides it again on every exit path.
        Send(new __Usual(oHodinyOkno), "Info", "     >>", " ");
        // A pending edit is written first; UpdateOkno commits on success and clears BolaZmena, so
        // the second check sees whether the write went through.
        if (BolaZmena)
        {
            UpdateOkno();
            Send(this.Menu, "DisableItem", 191);
            Send(this.Owner, "commit");
        }
        if (BolaZmena)  // zmena sa nezapisala: ostava na vete
        {
            Send(new __Usual(oHodinyOkno), "Hide");
            return __Usual._NIL;
        }
        // Moves the list window's server, not this window's, so the list and the form stay on the
        // same row.
        __Usual server = IVarGet(oAktBrowser, "server");
        Send(server, "skip");
        Send(new __Usual(oHodinyOkno), "Hide");
        // Past the last row the server reports EOF, so it sounds a tone and steps back one to stay
        // on the last row instead of showing an empty form.
        if ((bool)IVar(server, "EOF"))
        {
            Tone(100u, 3u);
            Send(server, "skip", -1);
        }
        else
        {
            NaplnOkno();
            this.StavRiadok(new __Usual(oAktBrowser));
        }
        return __Usual._NIL;
    }

    [ClipperCallingConvention(new string[] { })]
    public override __Usual _Návrat(params __Usual[] args)
    {
        // Clears the shared ordering and filter globals before closing, so the next opening of the
        // list starts without them.
        SQL_BYORDER = "";
        UnicavoFilter = "";
        this.EndWindow();
        return __Usual._NIL;
    }

    [ClipperCallingConvention(new string[] { })]
    public virtual __Usual _Späť(params __Usual[] args)
    {
        Send(new __Usual(oHodinyOkno), "Info", "     <<", " ");
        // Mirror of _Dopredu for the backward move; a failed write keeps the window on the current
        // row.
        if (BolaZmena)
        {
            UpdateOkno();
            Send(this.Menu, "DisableItem", 192);
            Send(this.Owner, "commit");
        }
        if (BolaZmena)  // zmena sa nezapisala: ostava na vete
        {
            Send(new __Usual(oHodinyOkno), "Hide");
            return __Usual._NIL;
        }
        __Usual server = IVarGet(oAktBrowser, "server");
        Send(server, "skip", -1);
        Send(new __Usual(oHodinyOkno), "Hide");
        // At BOF it only sounds a tone and skips no further, and the form keeps the values it
        // already shows.
        if ((bool)IVar(server, "BOF"))
        {
            Tone(100u, 3u);
        }
        else
        {
            NaplnOkno();
            this.StavRiadok(new __Usual(oAktBrowser));
        }
        return __Usual._NIL;
    }

    [ClipperCallingConvention(new string[] { })]
    public virtual __Usual EnableCisPristup(params __Usual[] args)
    {
        // Edit windows opened by Rôzne_Oprava are made writable here for every field except
        // datum_su and spis, which stay as they are.
        oDCPROGRAM.ReadOnly = false;
        oDCPRISTUP.ReadOnly = false;
        oDCPOPIS.ReadOnly   = false;
        oDCMENO.ReadOnly    = false;
        oDCFORMAT.ReadOnly  = false;
        oDCKSYMBOL.ReadOnly = false;
        oDCblokuj.Enable();
        oDCpredpis.ReadOnly = false;
        oDCa_rok.ReadOnly   = false;
        oDCtyp_ws.ReadOnly  = false;
        oDCreg_plan_id.ReadOnly = false;
        return __Usual._NIL;
    }

    [ClipperCallingConvention(new string[] { })]
    public virtual __Usual InsCisPristupOkno(params __Usual[] args)
    {
        // Copies the server's current row into a new row, taking program, pristup, meno, format,
        // ksymbol and a_rok from it and filling the remaining columns with fixed empty, zero or
        // .F. values.
        string cSql = "";
        string cTMST = "";
        bool lOk;
        string cPROGRAM = AllTrim((string)IVar(this.Server, "program"));
        string cPRISTUP = AllTrim((string)IVar(this.Server, "pristup"));
        string cKSYMBOLNovy = "xxxxxxxxxxx";
        string cMENO = AllTrim((string)IVar(this.Server, "meno"));
        string cFORMAT = AllTrim((string)IVar(this.Server, "format"));
        string cKSYMBOL = AllTrim((string)IVar(this.Server, "ksymbol"));
        string cA_ROk = AllTrim((string)IVar(this.Server, "a_rok"));

        // The owner supplies the timestamp that becomes the new row's tmst key; when it is empty
        // the database's current_timestamp is used instead.
        cTMST = (string)Send(this.Owner, "ZistiTimeStamp");

        // The insert lists no column names, so the values must follow the table's column order
        // exactly.
        cSql = "insert into cispristup Values (";
        if (SLen(cTMST) != 0)
            cSql += "'" + SqlText(cTMST) + "',";
        else
            cSql += " convert(char(24),current_timestamp,113),";
        cSql += "'" + SqlText(cPROGRAM) + "','" + SqlText(cPRISTUP) + "','" + cKSYMBOLNovy + " ','" + SqlText(cMENO) + "'";
        cSql += ",'" + SqlText(cFORMAT) + "','" + SqlText(cKSYMBOL) + "'";
        cSql += ",'',0,'.F.',''";
        cSql += ",'" + SqlText(cA_ROk) + "'";
        cSql += ",''";
        cSql += ",''";
        cSql += ",'.F.'";
        cSql += ")";
        // Returns the timestamp on success, so an empty result means failure to the caller,
        // including a successful insert whose timestamp came from current_timestamp.
        lOk = (bool)Send(this.Owner, "StmtExec", cSql);
        if (!lOk)
        {
            Send(this.Owner, "Rollback");
            return "";
        }
        else
        {
            return cTMST;
        }
    }

    [ClipperCallingConvention(new string[] { })]
    public virtual __Usual NaplnOkno(params __Usual[] args)
    {
        // Loads the list window's current row into the controls; text fields are trimmed, while
        // ksymbol, datum_su and spis are passed through unchanged.
        __Usual server = IVarGet(oAktBrowser, "server");
        oDCPROGRAM.Value = AllTrim((string)IVar(server, "program"));
        oDCPRISTUP.Value = AllTrim((string)IVar(server, "pristup"));
        oDCPOPIS.Value   = AllTrim((string)IVar(server, "popis"));
        oDCMENO.Value    = AllTrim((string)IVar(server, "meno"));
        oDCFORMAT.Value  = AllTrim((string)IVar(server, "format"));
        oDCKSYMBOL.Value = IVar(server, "ksymbol");
        oDCdatum_su.Value = IVar(server, "datum_su");
        oDCspis.Value    = IVar(server, "spis");
        // blokuj is stored as the text .T. or .F., so the check box is ticked only when the field
        // inexactly equals .T.; UpdateOkno writes the same two texts back.
        oDCblokuj.Value  = __Usual.__InexactEquals(IVar(server, "blokuj"), ".T.");
        oDCpredpis.Value = AllTrim((string)IVar(server, "predpis"));
        oDCa_rok.Value   = AllTrim((string)IVar(server, "a_rok"));
        oDCtyp_ws.Value  = AllTrim((string)IVar(server, "typ_ws"));
        oDCreg_plan_id.Value = AllTrim((string)IVar(server, "reg_plan_id"));
        return __Usual._NIL;
    }

    [ClipperCallingConvention(new string[] { })]
    public override __Usual OK(params __Usual[] args)
    {
        // The row's tmst is saved before the update so the list can be reopened on the same row
        // afterwards.
        __Usual uTmst = IVar(IVarGet(oAktBrowser, "server"), "tmst");
        Send(new __Usual(oHodinyOkno), "Info", "OK", IVar(IVarGet(oAktBrowser, "server"), "Name"));
        UpdateOkno();
        Send(this.Owner, "Commit");
        Send(new __Usual(oHodinyOkno), "Hide");
        // When the update failed, BolaZmena is still true and the window stays open with the
        // user's edits.
        if (BolaZmena)  // zmena sa nezapisala: okno ostava otvorene
        {
            return __Usual._NIL;
        }
        // Only after a successful write is the window closed and the list reopened, positioned by
        // the saved tmst.
        this.EndWindow(true);
        Send(new __Usual(oAktBrowser), "ReOpen", __Usual._NIL, uTmst);
        return __Usual._NIL;
    }

    [ClipperCallingConvention(new string[] { })]
    public virtual __Usual Opustiť(params __Usual[] args)
    {
        // Pending edits need confirmation: Yes rolls them back and closes, No returns and keeps
        // the window open.
        if (BolaZmena)
        {
            TextBox ret = new TextBox(this.Owner, "Varovanie", "Chceš skutočne návrat bez zápisu ?");
            ret.Type = MB_YESNO + MB_ICONQUESTION;
            if ((int)ret.Show() == IDYES)
            {
                Send(this.Owner, "Rollback");
            }
            else
            {
                return __Usual._NIL;
            }
        }
        this.EndWindow();
        Send(new __Usual(oAktBrowser), "show");
        return new __Usual(this);
    }

    [ClipperCallingConvention(new string[] { "oWindow", "iCtlID", "oServer", "uExtra" })]
    public override __Usual PostInit(params __Usual[] args)
    {
        // uExtra picks the mode: NIL gives the list with the update menu, and any other value is
        // the list window, giving the single-row form with the edit caption.
        __Usual uExtra = args != null && args.Length >= 4 ? args[3] : __Usual._NIL;
        if (IsNil(uExtra))
        {
            this.Menu = new __Usual(new Z_UPDATEMENU());
            Send(this.Browser, "SetStandardStyle", 0);
        }
        else
        {
            oAktBrowser = __Usual.ToObject(uExtra);
            this.ViewAs(new __Symbol("FormView"));
            this.Menu = new __Usual(new UHRMENU());
            // This caption is also the mode marker that PreValidate checks, so changing the text
            // here requires the same change there.
            this.Caption = "[[Číselník-prístup-oprava]";
            this.NaplnOkno();
        }
        return __Usual._NIL;
    }

    [ClipperCallingConvention(new string[] { })]
    public override __Usual PreValidate(params __Usual[] args)
    {
        base.PreValidate();

        // Only the edit window marks a pending change; in the list the caption differs and
        // BolaZmena stays false.
        if (__Usual.__InexactEquals(this.Caption, "[[Číselník-prístup-oprava]"))
        {
            BolaZmena = true;
        }
        return __Usual._NIL;
    }

    [ClipperCallingConvention(new string[] { "uValue" })]
    public virtual __Usual PutDCprogram(params __Usual[] args)
    {
        // A missing or empty argument list sets the program control to NIL.
        __Usual uValue = args != null && args.Length >= 1 ? args[0] : __Usual._NIL;
        oDCPROGRAM.Value = uValue;
        return __Usual._NIL;
    }

    [ClipperCallingConvention(new string[] { })]
    public virtual __Usual Rôzne_Nová_veta(params __Usual[] args)
    {
        string cTmst = "";

        // A new row is inserted and committed first, then the list is reopened on its timestamp
        // and the edit window opens on it, so a new row is always added as a copy of the current
        // one and then edited.
        cTmst = (string)this.InsCisPristupOkno();
        if (SLen(cTmst) == 0)
        {
            Send(this.Owner, "Rollback");
            return __Usual._NIL;
        }
        else
        {
            Send(this.Owner, "Commit");
        }

        this.ReOpen(__Usual._NIL, cTmst);
        this.Rôzne_Oprava();

        return new __Usual(this);
    }

    [ClipperCallingConvention(new string[] { })]
    public virtual __Usual Rôzne_Oprava(params __Usual[] args)
    {
        // BOF and EOF are both true only when the selection has no rows, so there is nothing to
        // edit.
        if ((bool)IVar(this.Server, "BOF") && (bool)IVar(this.Server, "EOF"))
        {
            OZT("Oznam", "Prázdny výber");
            return __Usual._NIL;
        }

        // The list window is passed as uExtra, which makes the new window take the edit branch of
        // PostInit and read its row from this window's server.
        W_CisPristup OKNO = new W_CisPristup(this.Owner, __Usual._NIL, __Usual._NIL, new __Usual(this));
        // The edit window is stored in a shared global, and it gets its size and position from
        // shared globals before it is shown.
        oAktualneOkno = OKNO;
        IVarPut(OKNO, "Size", new __Usual(G_POPL_SIZE));
        IVarPut(OKNO, "Origin", new __Usual(G_POPL_POINT));
        OKNO.EnableCisPristup();
        OKNO.Show();
        return new __Usual(this);
    }

    [ClipperCallingConvention(new string[] { })]
    public virtual __Usual Rôzne_Vymaž_vetu(params __Usual[] args)
    {
        string cSql = "";
        string cTmst = "";
        string cTmstAkt = "";
        bool lOk;
        TextBox oMB;

        oMB = new TextBox(this.Owner, "Vymazanie", "Skutocne chceš vymazať ?");
        oMB.Type = MB_YESNO + MB_ICONQUESTION;
        if ((int)oMB.Show() != IDYES)
        {
            return __Usual._NIL;
        }

        // The deleted row's tmst is kept for the delete, and the next row's tmst for
        // repositioning, after which the server steps back onto the row being deleted.
        cTmstAkt = (string)IVar(this.Server, "tmst");
        Send(this.Server, "skip");
        if (!(bool)IVar(this.Server, "EOF"))
        {
            cTmst = (string)IVar(this.Server, "tmst");
            Send(this.Server, "skip", -1);
        }
        else
        {
            // With no next row the text EOF is handed to ReOpen instead of a timestamp.
            cTmst = "EOF";
        }

        // Rows are deleted by their tmst value, the same key the update uses.
        cSql = "delete from cispristup where tmst='";
        cSql += SqlText(cTmstAkt) + "'";
        lOk = (bool)Send(this.Owner, "StmtExec", cSql);
        if (!lOk)
        {
            Send(this.Owner, "Rollback");
            return __Usual._NIL;
        }
        else
        {
            Send(this.Owner, "Commit");
        }

        // When the record count is zero, the list window is closed through _Návrat rather than
        // reopened on an empty result.
        if (__Usual.__InexactEquals(IVar(this.Server, "RecCount"), 0))
        {
            _Návrat();
            return __Usual._NIL;
        }
        this.ReOpen(__Usual._NIL, cTmst);
        return __Usual._NIL;
    }

    [ClipperCallingConvention(new string[] { })]
    public virtual __Usual UpdateOkno(params __Usual[] args)
    {
        string cSql = "";
        bool lOk;

        // Each text value comes from the control's current text, trimmed and quote-escaped, while
        // spis is written unquoted as a number through Str.
        cSql = "update cispristup set program='" + SqlText(AllTrim((string)oDCPROGRAM.CurrentText));
        cSql += "',pristup='" + SqlText(AllTrim((string)oDCPRISTUP.CurrentText));
        cSql += "',popis='" + SqlText(AllTrim((string)oDCPOPIS.CurrentText));
        cSql += "',meno='" + SqlText(AllTrim((string)oDCMENO.CurrentText));
        cSql += "',format='" + SqlText(AllTrim((string)oDCFORMAT.CurrentText));
        cSql += "',ksymbol='" + SqlText(AllTrim((string)oDCKSYMBOL.CurrentText));
        cSql += "',datum_su='" + SqlText(AllTrim((string)oDCdatum_su.CurrentText));
        cSql += "',spis=" + AllTrim(Str(oDCspis.Value));
        cSql += ",blokuj='" + ((bool)oDCblokuj.Value ? ".T." : ".F.");
        cSql += "',predpis='" + SqlText(AllTrim((string)oDCpredpis.CurrentText));
        cSql += "',a_rok='" + SqlText(AllTrim((string)oDCa_rok.CurrentText));
        cSql += "',typ_ws='" + SqlText(AllTrim((string)oDCtyp_ws.CurrentText));
        cSql += "',reg_plan_id='" + SqlText(AllTrim((string)oDCreg_plan_id.CurrentText));

        // The update targets the row whose tmst is current in the list window's server, so that
        // server must still be on the edited row.
        cSql += "' where tmst='" + SqlText((string)IVar(IVarGet(oAktBrowser, "Server"), "tmst")) + "'";
        lOk = (bool)Send(this.Owner, "StmtExec", cSql);
        // On failure BolaZmena stays true, which the move and OK methods use to keep the window on
        // the row.
        if (!lOk)
        {
            Send(this.Owner, "Rollback");
        }
        else
        {
            Send(this.Owner, "Commit");
            this.BolaZmena = false;
        }
        return __Usual._NIL;
    }

    [XSharp.Internal.ClipperCallingConvention(new string[] { "oOwner", "oSource", "nResourceID", "uExtra" })]
    public W_CisPristup(params __Usual[] args) : base(args)
    {
        // Controls and columns are created by name, and each name links them to the matching field
        // of the server.
        oDBPROGRAM = new VO.DataColumn(this, "PROGRAM", "PROGRAM");
        oDBPRISTUP = new VO.DataColumn(this, "PRISTUP", "PRISTUP");
        oDBKSYMBOL = new VO.DataColumn(this, "KSYMBOL", "KSYMBOL");
        oDBMENO = new VO.DataColumn(this, "MENO", "MENO");
        oDBFORMAT = new VO.DataColumn(this, "FORMAT", "FORMAT");
        oDBPOPIS = new VO.DataColumn(this, "POPIS", "POPIS");
        oDBdatum_su = new VO.DataColumn(this, "datum_su", "datum_su");
        oDBspis = new VO.DataColumn(this, "spis", "spis");
        oDBblokuj = new VO.DataColumn(this, "blokuj", "blokuj");
        oDBpredpis = new VO.DataColumn(this, "predpis", "predpis");
        oDBa_rok = new VO.DataColumn(this, "a_rok", "a_rok");
        oDBtyp_ws = new VO.DataColumn(this, "typ_ws", "typ_ws");
        oDBreg_plan_id = new VO.DataColumn(this, "reg_plan_id", "reg_plan_id");
        oDCSC_PROGRAM = new VO.FixedText(this, "SC_PROGRAM", "PROGRAM:");
        oDCPROGRAM = new VO.SingleLineEdit(this, "PROGRAM");
        oDCSC_PRISTUP = new VO.FixedText(this, "SC_PRISTUP", "PRISTUP:");
        oDCPRISTUP = new VO.SingleLineEdit(this, "PRISTUP");
        oDCSC_POPIS = new VO.FixedText(this, "SC_POPIS", "POPIS:");
        oDCPOPIS = new VO.SingleLineEdit(this, "POPIS");
        oDCSC_MENO = new VO.FixedText(this, "SC_MENO", "MENO:");
        oDCMENO = new VO.SingleLineEdit(this, "MENO");
        oDCSC_FORMAT = new VO.FixedText(this, "SC_FORMAT", "FORMAT:");
        oDCFORMAT = new VO.SingleLineEdit(this, "FORMAT");
        oDCSC_KSYMBOL = new VO.FixedText(this, "SC_KSYMBOL", "KSYMBOL:");
        oDCKSYMBOL = new VO.SingleLineEdit(this, "KSYMBOL");
        oDCSC_KSYMBOL1 = new VO.FixedText(this, "SC_KSYMBOL1", "DATUM_SU:");
        oDCdatum_su = new VO.SingleLineEdit(this, "datum_su");
        oDCSC_KSYMBOL2 = new VO.FixedText(this, "SC_KSYMBOL2", "SPIS:");
        oDCspis = new VO.SingleLineEdit(this, "spis");
        oDCblokuj = new VO.CheckBox(this, "blokuj", "Blokuj");
        oDCSC_KSYMBOL3 = new VO.FixedText(this, "SC_KSYMBOL3", "PREDPIS:");
        oDCpredpis = new VO.SingleLineEdit(this, "predpis");
        oDCSC_KSYMBOL4 = new VO.FixedText(this, "SC_KSYMBOL4", "A_ROK:");
        oDCa_rok = new VO.SingleLineEdit(this, "a_rok");
        oDCSC_KSYMBOL5 = new VO.FixedText(this, "SC_KSYMBOL5", "TYP_WS:");
        oDCtyp_ws = new VO.SingleLineEdit(this, "typ_ws");
        oDCSC_KSYMBOL6 = new VO.FixedText(this, "SC_KSYMBOL6", "REG_PLAN_ID:");
        oDCreg_plan_id = new VO.SingleLineEdit(this, "reg_plan_id");
        // The list caption is set before PostInit, which replaces it with the edit caption when
        // uExtra is given.
        Caption = "[[Číselník-prístup]";
        PostInit(args);
    }
}
