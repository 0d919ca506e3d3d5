/*
 * Edits rows of the nazku table, which are keyed by their tmst value, in one of two modes chosen
 * in PostInit. With no uExtra the window is a list; when uExtra carries that list window, it
 * becomes an edit form and keeps the list in oAktBrowser. The list inserts and deletes rows and
 * opens edit forms. Each edit form reads and moves through the list's server and writes changes as
 * SQL statements sent to Owner, each followed by Commit or Rollback. PreValidate sets BolaZmena
 * only in the form, and UpdateOkno clears it only after a successful update, so a flag still set
 * afterwards means the write failed.
 */
using VO;
using XSharp;
using XSharp.Internal;

public partial class W_Nazku : DataWindow_Extended
{
    /// <summary>
    /// These hold the standard Windows message box values, so TextBox.Type becomes a Yes/No
    /// question and Show() is compared with the Yes result.
    /// </summary>
    private const int MB_YESNO = 4;
    private const int MB_ICONQUESTION = 32;
    private const int IDYES = 6;

    protected DataColumn oDBNAZKU;
    protected DataColumn oDBCISLO;
    protected FixedText oDCSC_popis;
    protected SingleLineEdit oDCnazku;
    protected SingleLineEdit oDCcislo;
    protected FixedText oDCFixedText1;

    /// <summary>
    /// In an edit form this is the list window passed as uExtra, and its server supplies the
    /// current row. It stays unset in list mode.
    /// </summary>
    protected object oAktBrowser;
    /// <summary>
    /// This flag marks unsaved edits in the form. Navigation, OK and Opustiť read it to decide
    /// whether to write, stay or ask.
    /// </summary>
    protected bool BolaZmena;

    public virtual __Usual cislo
    {
        get
        {
            return FIELDGET(new __Symbol("CISLO"));
        }
        set
        {
            FIELDPUT(new __Symbol("CISLO"), value);
        }
    }

    public virtual __Usual nazku
    {
        get
        {
            return FIELDGET(new __Symbol("NAZKU"));
        }
        set
        {
            FIELDPUT(new __Symbol("NAZKU"), value);
        }
    }

    /// <summary>
    /// There is no setter, so POPIS is read through this window but never written by it.
    /// </summary>
    public virtual __Usual popis
    {
        get
        {
            return FIELDGET(new __Symbol("POPIS"));
        }
    }

    /// <summary>
    /// This calls a method on the target by its name at run time, so the target's type need not be
    /// known here.
    /// </summary>
    private static __Usual SendTo(__Usual target, string method, params __Usual[] args)
    {
        return XSharp.RT.Functions.__InternalSend(target, method, args);
    }

    private static __Usual SendTo(object target, string method, params __Usual[] args)
    {
        return SendTo(new __Usual(target), method, args);
    }

    /// <summary>
    /// Single quotes are doubled so the value can sit inside a quoted SQL literal, for example a'b
    /// becomes a''b. A null value gives an empty literal.
    /// </summary>
    private static string SqlText(string value)
    {
        return value == null ? "" : value.Replace("'", "''");
    }

    /// <summary>
    /// The server belongs to the list window, not this form, so moving the record here also moves
    /// the list's position.
    /// </summary>
    private __Usual AktServer()
    {
        return XSharp.RT.Functions.IVarGet(oAktBrowser, "server");
    }

    private __Usual AktServerVar(string name)
    {
        return XSharp.RT.Functions.IVarGet(__Usual.ToObject(AktServer()), name);
    }

    private __Usual ServerVar(string name)
    {
        return XSharp.RT.Functions.IVarGet(__Usual.ToObject(Server), name);
    }

    [ClipperCallingConvention(new string[] { })]
    public virtual __Usual _Dopredu(params __Usual[] args)
    {
        // A write is tried before moving so that the edits on the row being left are not lost.
        SendTo(KODYGlobal.Functions.oHodinyOkno, "Info", "     >>", " ");
        if (BolaZmena)
        {
            UpdateOkno();
            SendTo(Menu, "DisableItem", 191);
            SendTo(Owner, "commit");
        }
        // UpdateOkno leaves the flag set only when its statement failed, so the form stays on the
        // unsaved row.
        if (BolaZmena)  // zmena sa nezapisala: ostava na vete
        {
            SendTo(KODYGlobal.Functions.oHodinyOkno, "Hide");
            return __Usual._NIL;
        }
        SendTo(AktServer(), "skip");
        SendTo(KODYGlobal.Functions.oHodinyOkno, "Hide");
        // After a skip past the last row, the code sounds a tone and steps back one row, so the
        // server never stays at EOF.
        if ((bool)AktServerVar("EOF"))
        {
            XSharp.RT.Functions.Tone(100u, 3u);
            SendTo(AktServer(), "skip", -1);
        }
        else
        {
            NaplnOkno();
            StavRiadok(new __Usual(oAktBrowser));
        }
        return __Usual._NIL;
    }

    [ClipperCallingConvention(new string[] { })]
    public override __Usual _Návrat(params __Usual[] args)
    {
        // The shared ordering and filter strings are cleared before closing, so they do not carry
        // over to whatever opens next.
        KODYGlobal.Functions.SQL_BYORDER = "";
        KODYGlobal.Functions.UnicavoFilter = "";
        EndWindow();
        return __Usual._NIL;
    }

    [ClipperCallingConvention(new string[] { })]
    public virtual __Usual _Späť(params __Usual[] args)
    {
        SendTo(KODYGlobal.Functions.oHodinyOkno, "Info", "     <<", " ");
        if (BolaZmena)
        {
            UpdateOkno();
            SendTo(Menu, "DisableItem", 192);
            SendTo(Owner, "commit");
        }
        if (BolaZmena)  // zmena sa nezapisala: ostava na vete
        {
            SendTo(KODYGlobal.Functions.oHodinyOkno, "Hide");
            return __Usual._NIL;
        }
        SendTo(AktServer(), "skip", -1);
        SendTo(KODYGlobal.Functions.oHodinyOkno, "Hide");
        // At BOF no step back is taken, because a skip of -1 from the first row stays at BOF and
        // the fields keep their values.
        if ((bool)AktServerVar("BOF"))
        {
            XSharp.RT.Functions.Tone(100u, 3u);
        }
        else
        {
            NaplnOkno();
            StavRiadok(new __Usual(oAktBrowser));
        }
        return __Usual._NIL;
    }

    [ClipperCallingConvention(new string[] { })]
    public virtual __Usual EnableNazku(params __Usual[] args)
    {
        oDCnazku.ReadOnly = false;
        oDCcislo.ReadOnly = false;
        return __Usual._NIL;
    }

    [ClipperCallingConvention(new string[] { })]
    public virtual __Usual InsNazkuOkno(params __Usual[] args)
    {
        string cSQL;
        string cTmstp;

        // Owner supplies the key for the new row, and that key is returned so the caller can find
        // the row again.
        cTmstp = (string)SendTo(Owner, "ZistiTimeStamp");

        cSQL = "insert into nazku Values (";
        if (!string.IsNullOrEmpty(cTmstp))
        {
            cSQL = cSQL + "'" + SqlText(cTmstp) + "',";
        }
        else
        {
            // When Owner gives no timestamp, the database builds the key from its current time.
            // The result is then still empty, so the caller treats it the same as a failure.
            cSQL += " convert(char(24),current_timestamp,113),";
        }
        // The other two columns get placeholder text that is meant to be overwritten in the edit
        // form opened next.
        cSQL += "'xxxx','xxxx')";
        if (!(bool)SendTo(Owner, "StmtExec", cSQL))
        {
            SendTo(Owner, "Rollback");
            return "";
        }

        return cTmstp;
    }

    [ClipperCallingConvention(new string[] { })]
    public virtual __Usual NaplnOkno(params __Usual[] args)
    {
        oDCnazku.Value = XSharp.Core.Functions.AllTrim((string)AktServerVar("nazku"));
        oDCcislo.Value = AktServerVar("cislo");
        return __Usual._NIL;
    }

    [ClipperCallingConvention(new string[] { })]
    public override __Usual OK(params __Usual[] args)
    {
        // The key is read before the update so the list can be reopened on the same row after this
        // form closes.
        __Usual cTmst = AktServerVar("tmst");

        SendTo(KODYGlobal.Functions.oHodinyOkno, "Info", "OK", AktServerVar("Name"));
        UpdateOkno();
        SendTo(Owner, "Commit");
        SendTo(KODYGlobal.Functions.oHodinyOkno, "Hide");
        // A flag that is still set means the update failed, so the form stays open with the user's
        // input.
        if (BolaZmena)  // zmena sa nezapisala: okno ostava otvorene
        {
            return __Usual._NIL;
        }
        EndWindow(true);
        SendTo(oAktBrowser, "ReOpen", __Usual._NIL, cTmst);
        return __Usual._NIL;
    }

    [ClipperCallingConvention(new string[] { })]
    public virtual __Usual Opustiť(params __Usual[] args)
    {
        // Unsaved edits cause a prompt. Yes rolls back and closes, and No keeps the form open.
        if (BolaZmena)
        {
            TextBox oTextBox = new TextBox(Owner, "Varovanie", "Chceš skutočne návrat bez zápisu ?");
            oTextBox.Type = MB_YESNO + MB_ICONQUESTION;
            if (oTextBox.Show() == IDYES)
            {
                SendTo(Owner, "Rollback");
            }
            else
            {
                return __Usual._NIL;
            }
        }
        EndWindow();
        SendTo(oAktBrowser, "show");
        return new __Usual(this);
    }

    [ClipperCallingConvention(new string[] { "oWindow", "iCtlID", "oServer", "uExtra" })]
    public override __Usual PostInit(params __Usual[] args)
    {
        // uExtra is the fourth argument, matching the constructor's parameter list. It is NIL when
        // fewer arguments arrive.
        __Usual uExtra = args != null && args.Length >= 4 ? args[3] : __Usual._NIL;

        if (__Usual.__InexactEquals(uExtra, __Usual._NIL))
        {
            Menu = new __Usual(new Z_UPDATEMENU());
            SendTo(Browser, "SetStandardStyle", 0);
        }
        else
        {
            oAktBrowser = __Usual.ToObject(uExtra);
            ViewAs(new __Symbol("FORMVIEW"));
            Menu = new __Usual(new UHRMENU());
            // PreValidate tests for this exact caption, so changing it here would stop edits from
            // being flagged.
            Caption = "[[CisKataster-oprava]";

            NaplnOkno();
        }
        return __Usual._NIL;
    }

    [ClipperCallingConvention(new string[] { })]
    public override __Usual PreValidate(params __Usual[] args)
    {
        base.PreValidate();
        if (__Usual.__InexactEquals(Caption, "[[CisKataster-oprava]"))
        {
            BolaZmena = true;
        }
        return __Usual._NIL;
    }

    [ClipperCallingConvention(new string[] { })]
    public virtual __Usual Rôzne_Nová_veta(params __Usual[] args)
    {
        string cID;

        // An empty key means the insert failed or no key came back. Either way it is rolled back
        // and no form opens.
        cID = (string)InsNazkuOkno();
        if (string.IsNullOrEmpty(cID))
        {
            SendTo(Owner, "Rollback");
            return __Usual._NIL;
        }
        else
        {
            SendTo(Owner, "Commit");
        }
        // The list is reopened on the new row before Rôzne_Oprava, so the form it opens shows that
        // row.
        ReOpen(__Usual._NIL, cID);
        Rôzne_Oprava();

        return new __Usual(this);
    }

    [ClipperCallingConvention(new string[] { })]
    public virtual __Usual Rôzne_Oprava(params __Usual[] args)
    {
        // BOF and EOF are both true only when the selection holds no rows.
        if ((bool)ServerVar("BOF") && (bool)ServerVar("EOF"))   // 0 Recs
        {
            TELNEREL.Functions.OZT("Oznam", "Prázdny výber");
            return __Usual._NIL;
        }

        // Passing this window as uExtra puts the new window in edit mode, with this list as its
        // oAktBrowser.
        W_Nazku oWindow = new W_Nazku(Owner, __Usual._NIL, __Usual._NIL, new __Usual(this));
        XSharp.RT.Functions.IVarPut(oWindow, "Size", new __Usual(KODYGlobal.Functions.G_POPL_SIZE));
        XSharp.RT.Functions.IVarPut(oWindow, "Origin", new __Usual(KODYGlobal.Functions.G_POPL_POINT));
        oWindow.EnableNazku();
        SendTo(oWindow, "show");

        return new __Usual(this);
    }

    [ClipperCallingConvention(new string[] { })]
    public virtual __Usual Rôzne_Vymaž_vetu(params __Usual[] args)
    {
        string cQry;
        string cTmstp;
        string cTmsToSeek;
        bool lOk;

        TextBox oTextBox = new TextBox(Owner, "Vymazanie", "Skutocne chceš vymazať ?");
        oTextBox.Type = MB_YESNO + MB_ICONQUESTION;
        if (oTextBox.Show() != IDYES)
        {
            return __Usual._NIL;
        }

        // The key of the next row is recorded before deleting, so the list can be reopened there.
        // "EOF" is passed instead when the deleted row was the last one.
        cTmstp = (string)ServerVar("tmst");
        SendTo(Server, "skip");
        if (!(bool)ServerVar("EOF"))
        {
            cTmsToSeek = (string)ServerVar("tmst");
            SendTo(Server, "skip", -1);
        }
        else
        {
            cTmsToSeek = "EOF";
        }

        cQry = "delete from nazku where tmst='";
        cQry = cQry + SqlText(cTmstp) + "'";

        lOk = (bool)SendTo(Owner, "StmtExec", cQry);
        if (!lOk)
        {
            SendTo(Owner, "Rollback");
            return __Usual._NIL;
        }

        SendTo(Owner, "Commit");

        // When no rows remain, the window closes through _Návrat instead of reopening an empty
        // list.
        if (__Usual.__InexactEquals(ServerVar("RecCount"), 0))
        {
            _Návrat();
            return __Usual._NIL;
        }

        ReOpen(__Usual._NIL, cTmsToSeek);

        return __Usual._NIL;
    }

    [ClipperCallingConvention(new string[] { })]
    public virtual __Usual UpdateOkno(params __Usual[] args)
    {
        string cSQL;

        // Values come from the controls' current text, trimmed and quoted, and the update matches
        // the list's current row by tmst.
        cSQL = "update nazku set nazku='" + SqlText(XSharp.Core.Functions.AllTrim((string)oDCnazku.CurrentText));
        cSQL = cSQL + "',cislo='" + SqlText(XSharp.Core.Functions.AllTrim((string)oDCcislo.CurrentText));

        cSQL += "' where tmst='" + SqlText((string)AktServerVar("tmst")) + "'";
        if (!(bool)SendTo(Owner, "StmtExec", cSQL))
        {
            SendTo(Owner, "Rollback");
            return __Usual._NIL;
        }

        SendTo(Owner, "Commit");
        // The flag is cleared only here, after a successful statement. On failure it stays set for
        // the callers to check.
        BolaZmena = false;
        return __Usual._NIL;
    }

    [XSharp.Internal.ClipperCallingConvention(new string[] { "oOwner", "oSource", "nResourceID", "uExtra" })]
    public W_Nazku(params __Usual[] args) : base(args)
    {
        oDBNAZKU = new VO.DataColumn(this, "NAZKU", "NAZKU");
        oDBCISLO = new VO.DataColumn(this, "CISLO", "CISLO");
        oDCFixedText1 = new VO.FixedText(this, "FixedText1", "Kataster:");
        oDCnazku = new VO.SingleLineEdit(this, "nazku");
        oDCSC_popis = new VO.FixedText(this, "SC_popis", "Číslo:");
        oDCcislo = new VO.SingleLineEdit(this, "cislo");
        Caption = "[[CisKataster]";
        // PostInit runs last, after the controls exist, because the edit branch fills oDCnazku and
        // oDCcislo through NaplnOkno.
        PostInit(args);
    }
}
