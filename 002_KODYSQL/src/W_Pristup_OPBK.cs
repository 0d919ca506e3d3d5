/*
 * A window class over the pristup_opbk table that works in two modes: as a browser over its own
 * server, or, when built with a fourth argument, as a form that edits the current row of that
 * parent browser's server. In browse mode, Rôzne_Nová_veta, Rôzne_Vymaž_vetu and Rôzne_Oprava
 * create rows, delete rows and open them for editing. In form mode, UpdateOkno writes the edits
 * when OK, _Dopredu or _Späť runs. Every write is SQL text sent to Owner through StmtExec,
 * followed by Commit or Rollback, and rows are matched by their tmst value. BolaZmena is set by
 * PreValidate in form mode and cleared only after a successful update, and it decides whether
 * navigation or closing may go on.
 */
using XSharp;
using static XSharp.RT.Functions;

public partial class W_Pristup_OPBK : DataWindow_Extended
{
    /// <summary>
    /// Win32 MessageBox style flags and the Yes result code, used by the confirmation boxes in
    /// Opustiť and Rôzne_Vymaž_vetu.
    /// </summary>
    private const int MB_YESNO = 0x4;
    private const int MB_ICONQUESTION = 0x20;
    private const int IDYES = 6;

    protected VO.DataColumn oDBKOD;
    protected VO.DataColumn oDBPOPIS;
    protected VO.DataColumn oDBPRISTUP;
    protected VO.DataColumn oDBPROGRAM;
    protected VO.FixedText oDCSC_KOD;
    protected VO.FixedText oDCSC_PROGRAM;
    protected VO.FixedText oDCSC_PRISTUP;
    protected VO.FixedText oDCSC_POPIS;
    protected VO.SingleLineEdit oDCKOD;
    protected VO.SingleLineEdit oDCPROGRAM;
    protected VO.SingleLineEdit oDCPRISTUP;
    protected VO.SingleLineEdit oDCPOPIS;
    /// <summary>
    /// Parent browser passed as the fourth constructor argument; it is never assigned in browse
    /// mode, so AktServer and the navigation methods need form mode.
    /// </summary>
    protected object oAktBrowser;
    /// <summary>
    /// Becomes true when PreValidate runs in form mode and stays true until UpdateOkno succeeds, so
    /// a true value after an update attempt means the write failed.
    /// </summary>
    protected bool BolaZmena;

    /// <summary>
    /// Field accessors that read and write the current row of this window's server by field symbol.
    /// </summary>
    public virtual __Usual KOD
    {
        get { return FIELDGET(String2Symbol("kod")); }
        set { FIELDPUT(String2Symbol("kod"), value); }
    }

    public virtual __Usual POPIS
    {
        get { return FIELDGET(String2Symbol("popis")); }
        set { FIELDPUT(String2Symbol("popis"), value); }
    }

    public virtual __Usual PRISTUP
    {
        get { return FIELDGET(String2Symbol("pristup")); }
        set { FIELDPUT(String2Symbol("pristup"), value); }
    }

    public virtual __Usual PROGRAM
    {
        get { return FIELDGET(String2Symbol("program")); }
        set { FIELDPUT(String2Symbol("program"), value); }
    }

    /// <summary>
    /// Server of the parent browser, whose current row the form edits.
    /// </summary>
    private object AktServer()
    {
        return __Usual.ToObject(IVarGet(oAktBrowser, "server"));
    }

    private object VlastnyServer()
    {
        return __Usual.ToObject(Server);
    }

    /// <summary>
    /// Doubles single quotes so a value can sit inside a quoted SQL literal, e.g. a'b becomes a''b;
    /// null becomes an empty string.
    /// </summary>
    private static string SqlText(string value)
    {
        return value == null ? "" : value.Replace("'", "''");
    }

    /// <summary>
    /// Writes a pending change first; if BolaZmena is still true afterwards, the update failed and
    /// the form stays on the row.
    /// </summary>
    public virtual __Usual _Dopredu(params __Usual[] args)
    {
        Send(new __Usual(KODYGlobal.Functions.oHodinyOkno), "Info", "     >>", " ");
        if (BolaZmena)
        {
            UpdateOkno();
            Send(Menu, "DisableItem", 191);
            Send(Owner, "Commit");
        }
        if (BolaZmena)  // zmena sa nezapisala: ostava na vete
        {
            Send(new __Usual(KODYGlobal.Functions.oHodinyOkno), "Hide");
            return __Usual._NIL;
        }
        Send(IVarGet(oAktBrowser, "server"), "Skip");
        Send(new __Usual(KODYGlobal.Functions.oHodinyOkno), "Hide");
        // Past the last row, the parent server is stepped back by one and only a beep is given,
        // without refilling the form.
        if ((bool)IVarGet(AktServer(), "EOF"))
        {
            Tone(100, 3);
            Send(IVarGet(oAktBrowser, "server"), "Skip", -1);
        }
        else
        {
            NaplnOkno();
            StavRiadok(new __Usual(oAktBrowser));
        }
        return __Usual._NIL;
    }

    public override __Usual _Návrat(params __Usual[] args)
    {
        // Clears the global ordering and filter strings before closing.
        KODYGlobal.Functions.SQL_BYORDER = "";
        KODYGlobal.Functions.UnicavoFilter = "";
        EndWindow();
        return __Usual._NIL;
    }

    public virtual __Usual _Späť(params __Usual[] args)
    {
        Send(new __Usual(KODYGlobal.Functions.oHodinyOkno), "Info", "     <<", " ");
        if (BolaZmena)
        {
            UpdateOkno();
            Send(Menu, "DisableItem", 192);
            Send(Owner, "Commit");
        }
        if (BolaZmena)  // zmena sa nezapisala: ostava na vete
        {
            Send(new __Usual(KODYGlobal.Functions.oHodinyOkno), "Hide");
            return __Usual._NIL;
        }
        Send(IVarGet(oAktBrowser, "server"), "Skip", -1);
        Send(new __Usual(KODYGlobal.Functions.oHodinyOkno), "Hide");
        // At the start only a beep is given; no extra skip is made, unlike the EOF case in
        // _Dopredu.
        if ((bool)IVarGet(AktServer(), "BOF"))
        {
            Tone(100, 3);
        }
        else
        {
            NaplnOkno();
            StavRiadok(new __Usual(oAktBrowser));
        }
        return __Usual._NIL;
    }

    public virtual __Usual EnablePristup(params __Usual[] args)
    {
        oDCKOD.ReadOnly = false;
        oDCPROGRAM.ReadOnly = false;
        oDCPRISTUP.ReadOnly = false;
        oDCPOPIS.ReadOnly = false;
        return __Usual._NIL;
    }

    /// <summary>
    /// Inserts a new row whose kod, program and pristup are copied from the current row of this
    /// window's server, or are single spaces when it is empty or off either end, and whose popis is
    /// a fixed placeholder.
    /// </summary>
    public virtual __Usual InsPristupOkno(params __Usual[] args)
    {
        string cTx;
        __Usual cTimeStamp;
        string cKod, cProg, cPristup, cPopis;
        bool lupd;
        cKod = " ";
        cProg = " ";
        cPristup = " ";
        cPopis = "xxxxxxxxxxx";
        if (!(bool)IVarGet(VlastnyServer(), "BOF") && !(bool)IVarGet(VlastnyServer(), "EOF"))
        {
            cKod = XSharp.Core.Functions.AllTrim((string)IVarGet(VlastnyServer(), "kod"));
            cProg = XSharp.Core.Functions.AllTrim((string)IVarGet(VlastnyServer(), "program"));
            cPristup = XSharp.Core.Functions.AllTrim((string)IVarGet(VlastnyServer(), "pristup"));
        }
        // When Owner supplies a timestamp it is used as the first value; otherwise the database's
        // current timestamp is formatted with style 113.
        cTimeStamp = Send(Owner, "ZistiTimeStamp");
        cTx = "insert into pristup_opbk Values (";
        if (Len(cTimeStamp) != 0)
        {
            cTx = cTx + "'" + SqlText((string)cTimeStamp) + "',";
        }
        else
        {
            cTx = cTx + " convert(char(24),current_timestamp,113),";
        }
        // Values are given by position, so they must follow the table's column order: the
        // timestamp first, then kod, program, pristup and popis.
        cTx = cTx + "'" + SqlText(cKod) + "'" +
              ",'" + SqlText(cProg) + "'" + ",'" + SqlText(cPristup) + " " + "'" + ",'" + cPopis + " '" + ")";

        // Returns an empty string after a failed insert and Rollback, otherwise the value
        // ZistiTimeStamp gave.
        lupd = (bool)Send(Owner, "StmtExec", cTx);
        if (!lupd)
        {
            Send(Owner, "Rollback");
            return "";
        }
        return cTimeStamp;
    }

    /// <summary>
    /// Copies the four fields of the parent server's current row into the edits, trimmed.
    /// </summary>
    public virtual __Usual NaplnOkno(params __Usual[] args)
    {
        oDCKOD.Value = XSharp.Core.Functions.AllTrim((string)IVarGet(AktServer(), "kod"));
        oDCPROGRAM.Value = XSharp.Core.Functions.AllTrim((string)IVarGet(AktServer(), "program"));
        oDCPRISTUP.Value = XSharp.Core.Functions.AllTrim((string)IVarGet(AktServer(), "pristup"));
        oDCPOPIS.Value = XSharp.Core.Functions.AllTrim((string)IVarGet(AktServer(), "popis"));
        return __Usual._NIL;
    }

    public override __Usual OK(params __Usual[] args)
    {
        // Keeps the row's tmst before writing so the parent browser can be reopened on the same
        // row after this window closes.
        __Usual cOldValue = IVarGet(AktServer(), "tmst");
        Send(new __Usual(KODYGlobal.Functions.oHodinyOkno), "Info", "OK", IVarGet(AktServer(), "Name"));
        UpdateOkno();
        Send(Owner, "Commit");
        Send(new __Usual(KODYGlobal.Functions.oHodinyOkno), "Hide");
        if (BolaZmena)  // zmena sa nezapisala: okno ostava otvorene
        {
            return __Usual._NIL;
        }
        EndWindow(true);
        Send(new __Usual(oAktBrowser), "ReOpen", __Usual._NIL, cOldValue);
        return __Usual._NIL;
    }

    /// <summary>
    /// Asks before discarding a pending change: No keeps the form open, Yes rolls back and closes;
    /// afterwards the parent browser is shown again.
    /// </summary>
    public virtual __Usual Opustiť(params __Usual[] args)
    {
        VO.TextBox oTextForm;
        if (BolaZmena)
        {
            oTextForm = new VO.TextBox(Owner, "Varovanie", "Chceš skutočne návrat bez zápisu ?");
            oTextForm.Type = MB_YESNO | MB_ICONQUESTION;
            if (oTextForm.Show() == IDYES)
            {
                Send(Owner, "Rollback");
            }
            else
            {
                return __Usual._NIL;
            }
        }
        EndWindow();
        Send(new __Usual(oAktBrowser), "Show");
        return new __Usual(this);
    }

    /// <summary>
    /// A fourth argument switches the window into form mode for that parent browser; without it the
    /// window is a browser with the update menu.
    /// </summary>
    public override __Usual PostInit(params __Usual[] args)
    {
        int nArgs = args == null ? 0 : args.Length;
        __Usual uExtra = nArgs >= 4 ? args[3] : __Usual._NIL;
        if (__Usual.__InexactEquals(uExtra, __Usual._NIL))
        {
            Menu = new __Usual(new Z_UPDATEMENU());
            Send(Browser, "SetStandardStyle", 0);
        }
        else
        {
            oAktBrowser = __Usual.ToObject(uExtra);
            ViewAs(String2Symbol("formview"));
            Menu = new __Usual(new UHRMENU());
            Caption = "[[Prístup-oprava]";
            NaplnOkno();
        }
        return __Usual._NIL;
    }

    public override __Usual PreValidate(params __Usual[] args)
    {
        base.PreValidate();
        // Only the form-mode caption marks a change, so the browse window never sets BolaZmena.
        if (__Usual.__InexactEquals(Caption, "[[Prístup-oprava]"))
        {
            BolaZmena = true;
        }
        return __Usual._NIL;
    }

    public virtual __Usual PutDCprogram(params __Usual[] args)
    {
        // Sets the program edit to the first argument, or NIL when none is given.
        __Usual uValue = args != null && args.Length >= 1 ? args[0] : __Usual._NIL;
        oDCPROGRAM.Value = uValue;
        return __Usual._NIL;
    }

    /// <summary>
    /// Inserts a row, commits, reopens this browser on the new row's timestamp and opens the edit
    /// form for it; an empty timestamp counts as failure and is rolled back.
    /// </summary>
    public virtual __Usual Rôzne_Nová_veta(params __Usual[] args)
    {
        string cTimestamp = "";
        cTimestamp = (string)InsPristupOkno();
        if (Len(cTimestamp) == 0)
        {
            Send(Owner, "Rollback");
            return __Usual._NIL;
        }
        else
        {
            Send(Owner, "Commit");
            ReOpen(__Usual._NIL, cTimestamp);
            Rôzne_Oprava();
            return new __Usual(this);
        }
    }

    public virtual __Usual Rôzne_Oprava(params __Usual[] args)
    {
        // BOF and EOF together mean the selection has no rows.
        if ((bool)IVarGet(VlastnyServer(), "BOF") && (bool)IVarGet(VlastnyServer(), "EOF"))
        {
            TELNEREL.Functions.OZT("Oznam", "Prázdny výber");
            return __Usual._NIL;
        }
        W_Pristup_OPBK oWinPristup;
        // Passing this window as the fourth argument makes the new window run in form mode over
        // this window's server.
        oWinPristup = new W_Pristup_OPBK(Owner, __Usual._NIL, __Usual._NIL, new __Usual(this));
        KODYGlobal.Functions.oAktualneOkno = oWinPristup;
        IVarPut(oWinPristup, "Size", new __Usual(KODYGlobal.Functions.G_POPL_SIZE));
        IVarPut(oWinPristup, "Origin", new __Usual(KODYGlobal.Functions.G_POPL_POINT));
        oWinPristup.EnablePristup();
        Send(new __Usual(oWinPristup), "Show");
        return new __Usual(this);
    }

    public virtual __Usual Rôzne_Vymaž_vetu(params __Usual[] args)
    {
        string cWhere, cTimestamp, cProxyTimestamp;
        bool lDel;
        VO.TextBox oTextForm;
        oTextForm = new VO.TextBox(Owner, "Vymazanie", "Skutocne chceš vymazať ?");
        oTextForm.Type = MB_YESNO | MB_ICONQUESTION;
        if (oTextForm.Show() != IDYES)
        {
            return __Usual._NIL;
        }
        // Before deleting, the tmst of the next row is read so the browser can be reopened there,
        // or the marker "EOF" when the deleted row is last; the server is then moved back so the
        // current row is still the one being deleted.
        cTimestamp = (string)IVarGet(VlastnyServer(), "tmst");
        Send(Server, "Skip");
        if (!(bool)IVarGet(VlastnyServer(), "EOF"))
        {
            cProxyTimestamp = (string)IVarGet(VlastnyServer(), "tmst");
            Send(Server, "Skip", -1);
        }
        else
        {
            cProxyTimestamp = "EOF";
        }
        cWhere = "delete from pristup_opbk where tmst='";
        cWhere = cWhere + SqlText(cTimestamp) + "'";
        lDel = (bool)Send(Owner, "StmtExec", cWhere);
        if (!lDel)
        {
            Send(Owner, "Rollback");
            return __Usual._NIL;
        }
        Send(Owner, "Commit");
        // When no rows remain, the window closes through _Návrat instead of reopening.
        if (IVarGet(VlastnyServer(), "RecCount") == 0)
        {
            _Návrat();
            return __Usual._NIL;
        }
        ReOpen(__Usual._NIL, cProxyTimestamp);
        return __Usual._NIL;
    }

    /// <summary>
    /// Writes the four edited texts, trimmed and quoted, to the row whose tmst matches the parent
    /// server's current row, then commits.
    /// </summary>
    public virtual __Usual UpdateOkno(params __Usual[] args)
    {
        string cWhere;
        bool lupd;
        cWhere = "update pristup_opbk set kod='" + SqlText(XSharp.Core.Functions.AllTrim((string)oDCKOD.CurrentText));
        cWhere = cWhere + "',program='" + SqlText(XSharp.Core.Functions.AllTrim((string)oDCPROGRAM.CurrentText));
        cWhere = cWhere + "',pristup='" + SqlText(XSharp.Core.Functions.AllTrim((string)oDCPRISTUP.CurrentText));
        cWhere = cWhere + "',popis='" + SqlText(XSharp.Core.Functions.AllTrim((string)oDCPOPIS.CurrentText));
        cWhere = cWhere + "' where tmst='" + SqlText((string)IVarGet(AktServer(), "tmst")) + "'";
        lupd = (bool)Send(Owner, "StmtExec", cWhere);
        // On failure BolaZmena stays true, which the callers read as an unwritten change.
        if (!lupd)
        {
            Send(Owner, "Rollback");
            return __Usual._NIL;
        }
        Send(Owner, "Commit");
        BolaZmena = false;
        return __Usual._NIL;
    }

    /// <summary>
    /// Creates the data columns and the labelled edits, sets the browse caption, then lets PostInit
    /// switch to form mode when a fourth argument is present.
    /// </summary>
    [XSharp.Internal.ClipperCallingConvention(new string[] { "oOwner", "oSource", "nResourceID", "uExtra" })]
    public W_Pristup_OPBK(params __Usual[] args) : base(args)
    {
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
        Caption = "[[Prístup]";
        PostInit(args);
    }
}
