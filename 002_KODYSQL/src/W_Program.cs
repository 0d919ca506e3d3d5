/*
 * Edits rows of the SQL table program, whose program text column is keyed by a tmst timestamp
 * column. A window built without a fourth constructor argument works as the list, offering new,
 * edit and delete through the Rôzne_ methods. Editing opens a second W_Program that receives the
 * list as uExtra, shows the list server's current row in form view and records typing through
 * PreValidate into BolaZmena. Navigating or pressing OK writes the text with an SQL update and a
 * commit through Owner; if that write fails the window stays on the same row. Values are placed in
 * quoted SQL literals after SqlText doubles their quotes.
 */
using System;
using System.Linq;
using XSharp;
using RT = XSharp.RT.Functions;

#pragma warning disable 108

public partial class W_Program : DataWindow_Extended {

    /// <summary>
    /// Standard Win32 message box values: the two flags are added into TextBox.Type, and IDYES is
    /// what Show returns for the Yes button.
    /// </summary>
    private const int MB_YESNO = 0x4;
    private const int MB_ICONQUESTION = 0x20;
    private const int IDYES = 6;

    private static readonly __Symbol SymProgram = new __Symbol("PROGRAM");
    private static readonly __Symbol SymFormView = new __Symbol("FORMVIEW");

    protected VO.DataColumn oDBPROGRAM;

    protected VO.FixedText oDCSC_PROGRAM;

    protected VO.SingleLineEdit oDCPROGRAM;

    /// <summary>
    /// The list window that opened this editor, set only in PostInit when uExtra is given; its
    /// server supplies the row being shown, written and navigated.
    /// </summary>
    protected object oAktBrowser;

    /// <summary>
    /// Set by PreValidate in the edit window and cleared only when UpdateOkno succeeds, so callers
    /// test it after UpdateOkno to tell whether the write went through.
    /// </summary>
    protected bool BolaZmena;

    public virtual __Usual PROGRAM {
        get {
            return this.FIELDGET(SymProgram);
        }
        set {
            this.FIELDPUT(SymProgram, value);
        }
    }

    /// <summary>
    /// Doubles each single quote so the value can sit inside a '...' literal, for example a'b
    /// becomes a''b; null becomes an empty string.
    /// </summary>
    private static string SqlText(string value) {
        if (value == null) {
            return "";
        }
        return value.Replace("'", "''");
    }

    /// <param name="w">Array of parameters</param>
    public virtual __Usual _Dopredu(params __Usual[] w) {
        RT.__InternalSend(new __Usual(KODYGlobal.Functions.oHodinyOkno), "Info", new __Usual[] { "     >>", " " });
        // A pending edit is written before moving; because UpdateOkno leaves BolaZmena set on
        // failure, the second test keeps the window on the unsaved row.
        if (BolaZmena) {
            UpdateOkno();
            RT.__InternalSend(Menu, "DisableItem", new __Usual[] { 191 });
            RT.__InternalSend(Owner, "commit", new __Usual[0]);
        }
        if (BolaZmena) {  // zmena sa nezapisala: ostava na vete
            RT.__InternalSend(new __Usual(KODYGlobal.Functions.oHodinyOkno), "Hide", new __Usual[0]);
            return __Usual._NIL;
        }
        RT.__InternalSend(RT.IVarGet(oAktBrowser, "server"), "skip", new __Usual[0]);
        RT.__InternalSend(new __Usual(KODYGlobal.Functions.oHodinyOkno), "Hide", new __Usual[0]);
        // Landing on EOF beeps and steps back one row so the server stays on the last real row
        // instead of past the end.
        if ((bool)RT.IVarGet(__Usual.ToObject(RT.IVarGet(oAktBrowser, "server")), "EOF")) {
            RT.Tone(100u, 3u);
            RT.__InternalSend(RT.IVarGet(oAktBrowser, "server"), "skip", new __Usual[] { -1 });
        } else {
            NaplnOkno();
            this.StavRiadok(new __Usual(oAktBrowser));
        }
        return __Usual._NIL;
    }

    /// <param name="w">Array of parameters</param>
    public override __Usual _Návrat(params __Usual[] w) {
        // Clears the global sort and filter strings before closing so later windows do not inherit
        // them.
        KODYGlobal.Functions.SQL_BYORDER = "";
        KODYGlobal.Functions.UnicavoFilter = "";
        this.EndWindow();
        return __Usual._NIL;
    }

    /// <param name="w">Array of parameters</param>
    public virtual __Usual _Späť(params __Usual[] w) {
        RT.__InternalSend(new __Usual(KODYGlobal.Functions.oHodinyOkno), "Info", new __Usual[] { "     <<", " " });
        // Mirrors _Dopredu in the backward direction; at BOF it only beeps, making no compensating
        // skip.
        if (BolaZmena) {
            UpdateOkno();
            RT.__InternalSend(Menu, "DisableItem", new __Usual[] { 192 });
            RT.__InternalSend(Owner, "commit", new __Usual[0]);
        }
        if (BolaZmena) {  // zmena sa nezapisala: ostava na vete
            RT.__InternalSend(new __Usual(KODYGlobal.Functions.oHodinyOkno), "Hide", new __Usual[0]);
            return __Usual._NIL;
        }
        RT.__InternalSend(RT.IVarGet(oAktBrowser, "server"), "skip", new __Usual[] { -1 });
        RT.__InternalSend(new __Usual(KODYGlobal.Functions.oHodinyOkno), "Hide", new __Usual[0]);
        if ((bool)RT.IVarGet(__Usual.ToObject(RT.IVarGet(oAktBrowser, "server")), "BOF")) {
            RT.Tone(100u, 3u);
        } else {
            NaplnOkno();
            this.StavRiadok(new __Usual(oAktBrowser));
        }
        return __Usual._NIL;
    }

    /// <param name="w">Array of parameters</param>
    public virtual __Usual EnableProgram(params __Usual[] w) {
        oDCPROGRAM.ReadOnly = false;
        return __Usual._NIL;
    }

    /// <param name="w">Array of parameters</param>
    public virtual __Usual InsProgramOkno(params __Usual[] w) {
        __Usual cTmst;
        __Usual cSql;

        // The row key comes from Owner's ZistiTimeStamp; when that is empty the server fills tmst
        // itself with current_timestamp converted by SQL Server style 113 into char(24).
        cTmst = RT.__InternalSend(Owner, "ZistiTimeStamp", new __Usual[0]);
        cSql = "insert into program Values (";
        if (RT.Len(cTmst) != 0) {
            cSql += "'" + SqlText(RT.AsString(cTmst)) + "',";
        } else {
            cSql += " convert(char(24),current_timestamp,113),";
        }
        // The new row starts with the placeholder text xxxx, which the user then edits.
        cSql += "'xxxx')";
        // On a failed insert the transaction is rolled back and an empty string is returned, which
        // Rôzne_Nová_veta treats as failure.
        if (!(bool)RT.__InternalSend(Owner, "StmtExec", new __Usual[] { cSql })) {
            RT.__InternalSend(Owner, "Rollback", new __Usual[0]);
            return "";
        }
        return cTmst;
    }

    /// <param name="w">Array of parameters</param>
    public virtual __Usual NaplnOkno(params __Usual[] w) {
        oDCPROGRAM.Value = RT.IVarGet(__Usual.ToObject(RT.IVarGet(oAktBrowser, "server")), "program");
        return __Usual._NIL;
    }

    /// <param name="w">Array of parameters</param>
    public override __Usual OK(params __Usual[] w) {
        __Usual cTmst;

        // The key is read before UpdateOkno and EndWindow so the list can be reopened positioned
        // on the edited row.
        cTmst = RT.IVarGet(__Usual.ToObject(RT.IVarGet(oAktBrowser, "server")), "tmst");

        RT.__InternalSend(new __Usual(KODYGlobal.Functions.oHodinyOkno), "Info", new __Usual[] { "OK", RT.IVarGet(__Usual.ToObject(RT.IVarGet(oAktBrowser, "server")), "Name") });

        UpdateOkno();
        RT.__InternalSend(Owner, "Commit", new __Usual[0]);
        RT.__InternalSend(new __Usual(KODYGlobal.Functions.oHodinyOkno), "Hide", new __Usual[0]);
        // A failed write leaves BolaZmena set, so the window stays open with the user's text
        // intact.
        if (BolaZmena) {  // zmena sa nezapisala: okno ostava otvorene
            return __Usual._NIL;
        }
        this.EndWindow(true);

        RT.__InternalSend(new __Usual(oAktBrowser), "ReOpen", new __Usual[] { __Usual._NIL, cTmst });
        return __Usual._NIL;
    }

    /// <param name="w">Array of parameters</param>
    public virtual __Usual Opustiť(params __Usual[] w) {
        // Unsaved edits need confirmation: Yes rolls them back and closes, No returns and keeps
        // the window open.
        if (BolaZmena) {
            VO.TextBox oTextBox;
            oTextBox = new VO.TextBox(Owner, "Varovanie", "Chceš skutočne návrat bez zápisu ?");
            oTextBox.Type = MB_YESNO + MB_ICONQUESTION;
            if (oTextBox.Show() == IDYES) {
                RT.__InternalSend(Owner, "Rollback", new __Usual[0]);
            } else {
                return __Usual._NIL;
            }
        }
        this.EndWindow();
        RT.__InternalSend(new __Usual(oAktBrowser), "show", new __Usual[0]);
        return new __Usual(this);
    }

    /// <param name="w">Array of parameters</param>
    public override __Usual PostInit(params __Usual[] w) {
        // The fourth constructor argument, uExtra, selects the mode: NIL gives the list with the
        // update menu, while a browser object gives the form-view edit window bound to it.
        __Usual uExtra = (w != null && w.Length >= 4) ? w[3] : __Usual._NIL;
        if (RT.IsNil(uExtra)) {
            Menu = new __Usual(new Z_UPDATEMENU());
            RT.__InternalSend(this.Browser, "SetStandardStyle", new __Usual[] { 0 });
        } else {
            oAktBrowser = __Usual.ToObject(uExtra);
            this.ViewAs(SymFormView);
            Menu = new __Usual(new UHRMENU());
            // This caption is the marker PreValidate checks, so changing it here also stops change
            // tracking.
            Caption = "[[Program-oprava]";
            NaplnOkno();
        }
        return __Usual._NIL;
    }

    /// <param name="w">Array of parameters</param>
    public override __Usual PreValidate(params __Usual[] w) {
        base.PreValidate();
        // Only the edit window, recognised by its caption, flags changes; the list window never
        // sets BolaZmena.
        if (__Usual.__InexactEquals(Caption, "[[Program-oprava]")) {
            BolaZmena = true;
        }
        return __Usual._NIL;
    }

    public virtual __Usual Rôzne_Nová_veta(params __Usual[] w) {
        string cNewTmst;

        // Inserts and commits the new row, reopens the list positioned on its timestamp, then
        // opens the edit window for it.
        cNewTmst = (string)InsProgramOkno();
        if (string.IsNullOrEmpty(cNewTmst)) {
            RT.__InternalSend(Owner, "Rollback", new __Usual[0]);
            return __Usual._NIL;
        }
        RT.__InternalSend(Owner, "Commit", new __Usual[0]);
        this.ReOpen(__Usual._NIL, cNewTmst);
        Rôzne_Oprava();
        return new __Usual(this);
    }

    public virtual __Usual Rôzne_Oprava(params __Usual[] w) {
        __Usual oWin;
        // BOF and EOF both true means the selection is empty, so a notice is shown and no editor
        // is opened.
        if ((bool)RT.IVarGet(__Usual.ToObject(Server), "BOF") && (bool)RT.IVarGet(__Usual.ToObject(Server), "EOF")) {
            TELNEREL.Functions.OZT("Oznam", "Prázdny výber");
            return __Usual._NIL;
        }
        // Passing this as the fourth argument makes the new window run in edit mode bound to this
        // list.
        oWin = new __Usual(new W_Program(Owner, __Usual._NIL, __Usual._NIL, new __Usual(this)));
        RT.IVarPut(__Usual.ToObject(oWin), "Size", new __Usual(KODYGlobal.Functions.G_POPL_SIZE));
        RT.IVarPut(__Usual.ToObject(oWin), "Origin", new __Usual(KODYGlobal.Functions.G_POPL_POINT));

        RT.__InternalSend(oWin, "EnableProgram", new __Usual[0]);
        RT.__InternalSend(oWin, "show", new __Usual[0]);
        return new __Usual(this);
    }

    public virtual __Usual Rôzne_Vymaž_vetu(params __Usual[] w) {
        string cSql = "";
        string cAkt = "";
        string cPom = "";
        bool lOK;

        VO.TextBox oTextBox;
        oTextBox = new VO.TextBox(Owner, "Vymazanie", "Skutocne chceš vymazať ?");
        oTextBox.Type = MB_YESNO + MB_ICONQUESTION;
        if (oTextBox.Show() != IDYES) {
            return __Usual._NIL;
        }

        // Before deleting, the key of the following row is remembered so the list can be
        // repositioned there; the marker EOF is used when the deleted row was last.
        cAkt = (string)RT.IVarGet(__Usual.ToObject(Server), "tmst");

        RT.__InternalSend(Server, "skip", new __Usual[0]);
        if (!(bool)RT.IVarGet(__Usual.ToObject(Server), "EOF")) {
            cPom = (string)RT.IVarGet(__Usual.ToObject(Server), "tmst");
            // Steps back so the server is again on the row that will be deleted.
            RT.__InternalSend(Server, "skip", new __Usual[] { -1 });
        } else {
            cPom = "EOF";
        }

        cSql = "delete from program where tmst='";
        cSql = cSql + SqlText(cAkt) + "'";

        lOK = (bool)RT.__InternalSend(Owner, "StmtExec", new __Usual[] { cSql });
        if (!lOK) {
            RT.__InternalSend(Owner, "Rollback", new __Usual[0]);
            return __Usual._NIL;
        }

        RT.__InternalSend(Owner, "Commit", new __Usual[0]);
        // When the last row was deleted the window closes instead of reopening an empty list.
        if (__Usual.__InexactEquals(RT.IVarGet(__Usual.ToObject(Server), "RecCount"), 0)) {
            _Návrat();
            return __Usual._NIL;
        }
        this.ReOpen(__Usual._NIL, cPom);
        return __Usual._NIL;
    }

    public virtual __Usual UpdateOkno(params __Usual[] w) {
        string cSql;
        bool lOK;
        // The control text is trimmed before saving, and the row is identified by the tmst of the
        // browser server's current row.
        cSql = "update program set program='" + SqlText(XSharp.Core.Functions.AllTrim((string)oDCPROGRAM.CurrentText));
        cSql += "' where tmst='" + SqlText(RT.AsString(RT.IVarGet(__Usual.ToObject(RT.IVarGet(oAktBrowser, "Server")), "tmst"))) + "'";
        lOK = (bool)RT.__InternalSend(Owner, "StmtExec", new __Usual[] { cSql });
        if (!lOK) {
            RT.__InternalSend(Owner, "Rollback", new __Usual[0]);
            return __Usual._NIL;
        }
        // Commits and clears BolaZmena only on success; on failure the flag stays set for the
        // callers' second test.
        RT.__InternalSend(Owner, "Commit", new __Usual[0]);
        BolaZmena = false;
        return __Usual._NIL;
    }

    [XSharp.Internal.ClipperCallingConvention(new string[] { "oOwner", "oSource", "nResourceID", "uExtra" })]
    public W_Program(params __Usual[] args) : base(args)
    {
        // Controls are created before PostInit because NaplnOkno, called from there in edit mode,
        // writes into oDCPROGRAM.
        oDBPROGRAM = new VO.DataColumn(this, "PROGRAM", "PROGRAM");
        oDCSC_PROGRAM = new VO.FixedText(this, "SC_PROGRAM", "PROGRAM:");
        oDCPROGRAM = new VO.SingleLineEdit(this, "PROGRAM");
        Caption = "[[Program]";
        PostInit(args);
    }
}
