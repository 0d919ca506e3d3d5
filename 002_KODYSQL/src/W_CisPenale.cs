/*
 * Edits the cispenale table in one of two modes, chosen in PostInit by whether a fourth
 * constructor argument is given: a list window with its own browser, or a form window that
 * Rôzne_Oprava opens with the list window as that argument, kept in oAktBrowser. In form mode
 * PreValidate sets BolaZmena, and UpdateOkno writes both edit fields back with an SQL update keyed
 * on the list row's tmst, clearing the flag only after that statement succeeds. _Dopredu, _Späť,
 * OK and Opustiť check the flag, so an unsaved edit keeps the window on its row. The list mode
 * inserts and deletes rows by timestamp and then reopens its server positioned on a timestamp.
 */
using System;
using XSharp;
using VO;
using static XSharp.RT.Functions;
using static KODYGlobal.Functions;
using static TELNEREL.Functions;

public partial class W_CisPenale : DataWindow_Extended
{
    /// <summary>
    /// Win32 message box values: the two style flags are added into TextBox.Type, and IDYES is
    /// compared with the result of Show.
    /// </summary>
    private const int MB_YESNO = 4;
    private const int MB_ICONQUESTION = 32;
    private const int IDYES = 6;

    protected VO.DataColumn oDBKS;
    protected VO.DataColumn oDBPOPIS;
    protected VO.SingleLineEdit oDCks;
    protected VO.SingleLineEdit oDCpopis;
    protected VO.FixedText oDCFixedText1;
    protected VO.FixedText oDCFixedText2;

    /// <summary>
    /// Set only in form mode, to the list window passed in; its server supplies the row that
    /// NaplnOkno, UpdateOkno and the navigation methods work on.
    /// </summary>
    protected object oAktBrowser;
    /// <summary>
    /// Set by PreValidate in form mode and cleared only by a successful UpdateOkno, so while it is
    /// true the window will not move to another row or close through OK.
    /// </summary>
    protected bool BolaZmena;

    /// <summary>
    /// Reads and writes the server's KS field by symbol; popis below does the same for POPIS.
    /// </summary>
    public virtual __Usual ks
    {
        get { return FIELDGET(new __Symbol("KS")); }
        set { FIELDPUT(new __Symbol("KS"), value); }
    }

    public virtual __Usual popis
    {
        get { return FIELDGET(new __Symbol("POPIS")); }
        set { FIELDPUT(new __Symbol("POPIS"), value); }
    }

    /// <summary>
    /// Doubles each single quote so the text can sit inside a quoted SQL literal, e.g. a'b becomes
    /// a''b; null becomes an empty string.
    /// </summary>
    private static string SqlText(string value)
    {
        return value == null ? "" : value.Replace("'", "''");
    }

    /// <summary>
    /// Moves the form to the next row, first saving any pending edit through UpdateOkno.
    /// </summary>
    public virtual __Usual _Dopredu(params __Usual[] w)
    {
        __InternalSend(new __Usual(oHodinyOkno), "Info", "     >>", " ");
        if (BolaZmena)
        {
            UpdateOkno();
            __InternalSend(Menu, "DisableItem", 191);
            __InternalSend(Owner, "commit");
        }
        if (BolaZmena)  // zmena sa nezapisala: ostava na vete
        {
            __InternalSend(new __Usual(oHodinyOkno), "Hide");
            return __Usual._NIL;
        }
        __InternalSend(IVarGet(oAktBrowser, "server"), "skip");
        __InternalSend(new __Usual(oHodinyOkno), "Hide");
        // At EOF the pointer is past the last row, so it beeps and steps back one row, and the
        // fields keep the last row's values.
        if ((bool)IVarGet(__Usual.ToObject(IVarGet(oAktBrowser, "server")), "EOF"))
        {
            Tone(100, 3);
            __InternalSend(IVarGet(oAktBrowser, "server"), "skip", -1);
        }
        else
        {
            NaplnOkno();
            StavRiadok(new __Usual(oAktBrowser));
        }
        return __Usual._NIL;
    }

    /// <summary>
    /// Clears the ordering and filter strings before closing the window.
    /// </summary>
    public override __Usual _Návrat(params __Usual[] w)
    {
        SQL_BYORDER = "";
        UnicavoFilter = "";
        EndWindow();
        return __Usual._NIL;
    }

    /// <summary>
    /// Mirrors _Dopredu going backwards; at BOF it only beeps, with no corrective skip.
    /// </summary>
    public virtual __Usual _Späť(params __Usual[] w)
    {
        __InternalSend(new __Usual(oHodinyOkno), "Info", "     <<", " ");
        if (BolaZmena)
        {
            UpdateOkno();
            __InternalSend(Menu, "DisableItem", 192);
            __InternalSend(Owner, "commit");
        }
        if (BolaZmena)  // zmena sa nezapisala: ostava na vete
        {
            __InternalSend(new __Usual(oHodinyOkno), "Hide");
            return __Usual._NIL;
        }
        __InternalSend(IVarGet(oAktBrowser, "server"), "skip", -1);
        __InternalSend(new __Usual(oHodinyOkno), "Hide");
        if ((bool)IVarGet(__Usual.ToObject(IVarGet(oAktBrowser, "server")), "BOF"))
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

    /// <summary>
    /// Rôzne_Oprava calls this on the new form window before showing it, so both edit fields are
    /// writable.
    /// </summary>
    public virtual __Usual EnableCisPenale(params __Usual[] w)
    {
        oDCpopis.ReadOnly = false;
        oDCks.ReadOnly = false;
        return __Usual._NIL;
    }

    /// <summary>
    /// Inserts a row whose first value is the timestamp from Owner's ZistiTimeStamp, or the
    /// server's current_timestamp converted to char(24) with style 113 when that string is empty.
    /// Returns the ZistiTimeStamp value, or an empty string after a failed statement and rollback.
    /// </summary>
    public virtual __Usual InsPenaleOkno(params __Usual[] w)
    {
        string cS = "", cTmst = "";
        cTmst = (string)__InternalSend(Owner, "ZistiTimeStamp");
        cS = "insert into cispenale Values (";
        if (!string.IsNullOrEmpty(cTmst))
        {
            cS = cS + "'" + SqlText(cTmst) + "',";
        }
        else
        {
            cS = cS + " convert(char(24),current_timestamp,113),";
        }
        // The other two positional values are the literal 'xxxx' and an empty string.
        cS = cS + "'xxxx','')";
        if (!(bool)__InternalSend(Owner, "StmtExec", cS))
        {
            __InternalSend(Owner, "Rollback");
            return "";
        }
        return cTmst;
    }

    /// <summary>
    /// Copies popis, trimmed, and ks from the list window's current row into the edit fields.
    /// </summary>
    public virtual __Usual NaplnOkno(params __Usual[] w)
    {
        oDCpopis.Value = XSharp.Core.Functions.AllTrim((string)IVarGet(__Usual.ToObject(IVarGet(oAktBrowser, "server")), "popis"));
        oDCks.Value = IVarGet(__Usual.ToObject(IVarGet(oAktBrowser, "server")), "ks");
        return __Usual._NIL;
    }

    /// <summary>
    /// Reads tmst before saving so the list can be reopened on the same row. UpdateOkno runs even
    /// when nothing was edited.
    /// </summary>
    public override __Usual OK(params __Usual[] w)
    {
        __Usual cTmst = IVarGet(__Usual.ToObject(IVarGet(oAktBrowser, "server")), "tmst");
        __InternalSend(new __Usual(oHodinyOkno), "Info", "OK", IVarGet(__Usual.ToObject(IVarGet(oAktBrowser, "server")), "Name"));
        UpdateOkno();
        __InternalSend(Owner, "Commit");
        __InternalSend(new __Usual(oHodinyOkno), "Hide");
        if (BolaZmena)  // zmena sa nezapisala: okno ostava otvorene
        {
            return __Usual._NIL;
        }
        EndWindow(true);
        __InternalSend(new __Usual(oAktBrowser), "ReOpen", __Usual._NIL, cTmst);
        return __Usual._NIL;
    }

    /// <summary>
    /// With a pending edit it asks for confirmation: Yes rolls back and closes, No leaves the form
    /// open. The list window is then shown again.
    /// </summary>
    public virtual __Usual Opustiť(params __Usual[] w)
    {
        if (BolaZmena)
        {
            VO.TextBox oBox = new VO.TextBox(Owner, "Varovanie", "Chceš skutočne návrat bez zápisu ?");
            oBox.Type = MB_YESNO + MB_ICONQUESTION;
            if (oBox.Show() == IDYES)
            {
                __InternalSend(Owner, "Rollback");
            }
            else
            {
                return __Usual._NIL;
            }
        }
        EndWindow();
        __InternalSend(new __Usual(oAktBrowser), "show");
        return new __Usual(this);
    }

    /// <summary>
    /// A NIL fourth argument gives list mode with Z_UPDATEMENU; any other value is taken as the
    /// list window and gives form mode with UHRMENU, filled from that window's current row.
    /// </summary>
    public override __Usual PostInit(params __Usual[] w)
    {
        __Usual uExtra = (w != null && w.Length >= 4) ? w[3] : __Usual._NIL;
        if (__Usual.__InexactEquals(uExtra, __Usual._NIL))
        {
            Menu = new __Usual(new Z_UPDATEMENU());
            __InternalSend(Browser, "SetStandardStyle", 0);
        }
        else
        {
            oAktBrowser = __Usual.ToObject(uExtra);
            ViewAs(new __Symbol("FORMVIEW"));
            Menu = new __Usual(new UHRMENU());
            // PreValidate compares the caption with this exact string, so changing it here would
            // stop BolaZmena from being set.
            Caption = "[[CisPenale-oprava]";
            NaplnOkno();
        }
        return __Usual._NIL;
    }

    /// <summary>
    /// Any validation in the form window counts as an edit; in the list window the flag stays
    /// unchanged.
    /// </summary>
    public override __Usual PreValidate(params __Usual[] w)
    {
        base.PreValidate();
        if (__Usual.__InexactEquals(Caption, "[[CisPenale-oprava]"))
        {
            BolaZmena = true;
        }
        return __Usual._NIL;
    }

    /// <summary>
    /// Inserts a row, commits, reopens the list on the new timestamp and opens the form for it; an
    /// empty timestamp is handled as a failure and rolled back.
    /// </summary>
    public virtual __Usual Rôzne_Nová_veta(params __Usual[] w)
    {
        string cP = "";

        cP = (string)InsPenaleOkno();

        if (string.IsNullOrEmpty(cP))
        {
            __InternalSend(Owner, "Rollback");
            return __Usual._NIL;
        }
        else
        {
            __InternalSend(Owner, "Commit");
            ReOpen(__Usual._NIL, cP);
            Rôzne_Oprava();
        }

        return new __Usual(this);
    }

    /// <summary>
    /// BOF and EOF together mean the selection is empty. Otherwise a new W_CisPenale gets this
    /// window as its fourth argument, which puts it in form mode.
    /// </summary>
    public virtual __Usual Rôzne_Oprava(params __Usual[] w)
    {
        if ((bool)IVarGet(__Usual.ToObject(Server), "BOF") && (bool)IVarGet(__Usual.ToObject(Server), "EOF"))
        {
            OZT("Oznam", "Prázdny výber");
            return __Usual._NIL;
        }
        else
        {
            object oW;

            oW = new W_CisPenale(Owner, __Usual._NIL, __Usual._NIL, new __Usual(this));
            IVarPut(oW, "Size", new __Usual(G_POPL_SIZE));
            IVarPut(oW, "Origin", new __Usual(G_POPL_POINT));
            __InternalSend(new __Usual(oW), "EnableCisPenale");
            __InternalSend(new __Usual(oW), "show");
        }
        return new __Usual(this);
    }

    /// <summary>
    /// Before deleting, it records where to land: the next row's tmst, or "EOF" when the deleted
    /// row was last. The skip -1 returns the pointer to the row being deleted. With rows A, B, C,
    /// deleting B reopens on C.
    /// </summary>
    public virtual __Usual Rôzne_Vymaž_vetu(params __Usual[] w)
    {
        string cS = "", cTmstN = "", cTmstA = "";

        VO.TextBox oBox = new VO.TextBox(Owner, "Vymazanie", "Skutocne chceš vymazať ?");
        oBox.Type = MB_YESNO + MB_ICONQUESTION;
        if (__Usual.__InexactNotEquals(oBox.Show(), IDYES))
        {
            return __Usual._NIL;
        }

        cTmstA = (string)IVarGet(__Usual.ToObject(Server), "tmst");
        __InternalSend(Server, "skip");
        if (!(bool)IVarGet(__Usual.ToObject(Server), "EOF"))
        {
            cTmstN = (string)IVarGet(__Usual.ToObject(Server), "tmst");
            __InternalSend(Server, "skip", -1);
        }
        else
        {
            cTmstN = "EOF";
        }

        cS = "delete from cispenale where tmst='";
        cS = cS + SqlText(cTmstA) + "'";
        if (!(bool)__InternalSend(Owner, "StmtExec", cS))
        {
            __InternalSend(Owner, "Rollback");
            return __Usual._NIL;
        }
        else
        {
            __InternalSend(Owner, "Commit");
        }

        // When the server reports zero records the window closes through _Návrat instead of
        // reopening.
        if (__Usual.__InexactEquals(IVarGet(__Usual.ToObject(Server), "RecCount"), 0))
        {
            _Návrat();
            return __Usual._NIL;
        }
        else
        {
            ReOpen(__Usual._NIL, cTmstN);
        }

        return __Usual._NIL;
    }

    /// <summary>
    /// Builds the update from the trimmed, quote-escaped edit values, keyed on the tmst of the list
    /// window's current row. Only the success path clears BolaZmena, which is what the callers
    /// check afterwards.
    /// </summary>
    public virtual __Usual UpdateOkno(params __Usual[] w)
    {
        string cS = "";
        cS = "update cispenale set popis='" + SqlText(XSharp.Core.Functions.AllTrim((string)oDCpopis.Value));
        cS = cS + "',ks='" + SqlText(XSharp.Core.Functions.AllTrim((string)oDCks.Value)) + "' where tmst='";
        cS = cS + SqlText((string)IVarGet(__Usual.ToObject(IVarGet(oAktBrowser, "Server")), "tmst")) + "'";
        if (!(bool)__InternalSend(Owner, "StmtExec", cS))
        {
            __InternalSend(Owner, "Rollback");
            return __Usual._NIL;
        }
        else
        {
            __InternalSend(Owner, "Commit");
            BolaZmena = false;
            return __Usual._NIL;
        }
    }

    /// <summary>
    /// Creates the columns and controls, sets the list caption and passes the same arguments to
    /// PostInit, which picks the mode from the fourth one.
    /// </summary>
    [XSharp.Internal.ClipperCallingConvention(new string[] { "oOwner", "oSource", "nResourceID", "uExtra" })]
    public W_CisPenale(params __Usual[] args) : base(args)
    {
        oDBKS = new VO.DataColumn(this, "KS", "KS");
        oDBPOPIS = new VO.DataColumn(this, "POPIS", "POPIS");
        oDCFixedText1 = new VO.FixedText(this, "FixedText1", "KS:");
        oDCks = new VO.SingleLineEdit(this, "ks");
        oDCFixedText2 = new VO.FixedText(this, "FixedText2", "Popis:");
        oDCpopis = new VO.SingleLineEdit(this, "popis");
        Caption = "[[CisPenale]";
        PostInit(args);
    }
}
