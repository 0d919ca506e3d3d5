/*
 * Edits rows of one of two SQL tables, cisnedopl or cisdovpredpis, and picks the table by whether
 * the server's SQL text contains "cisdovpredpis". The same class works as a list and, when built
 * with a browser as its fourth argument, as a one-row form bound to that browser's server. The
 * list's menu actions insert or delete rows, or open the form. The form writes its two fields back
 * with an UPDATE keyed by tmst, then moves to another row or closes. BolaZmena ties the form
 * together: PreValidate sets it and only a successful UpdateOkno clears it, so moving or closing
 * after a failed write keeps the form on the same row.
 */
using XSharp;
using VO;
using static XSharp.RT.Functions;

public partial class W_Nedopl : DataWindow_Extended
{
    /// <summary>
    /// Win32 message box values: MB_YESNO + MB_ICONQUESTION = 36 shows a yes/no box with a question
    /// icon, and Show returns IDYES (6) when the user picks yes.
    /// </summary>
    private const int MB_YESNO = 4;
    private const int MB_ICONQUESTION = 32;
    private const int IDYES = 6;

    protected DataColumn oDBKS;
    protected DataColumn oDBPOPIS;
    protected SingleLineEdit oDCks;
    protected FixedText oDCSC_popis;
    protected SingleLineEdit oDCpopis;
    protected FixedText oDCFixedText1;
    /// <summary>
    /// The browser whose server holds the row being edited. PostInit sets it only in form mode, so
    /// NaplnOkno, UpdateOkno and the navigation methods need that mode.
    /// </summary>
    protected object oAktBrowser = null;
    /// <summary>
    /// True while the form has edits that are not yet written. PreValidate sets it; only a
    /// successful UpdateOkno resets it.
    /// </summary>
    protected bool BolaZmena;

    public virtual __Usual ks
    {
        get { return FIELDGET(new __Symbol("ks")); }
        set { FIELDPUT(new __Symbol("ks"), value); }
    }

    public virtual __Usual popis
    {
        get { return FIELDGET(new __Symbol("popis")); }
        set { FIELDPUT(new __Symbol("popis"), value); }
    }

    /// <summary>
    /// Doubles single quotes so the text can sit inside a quoted SQL literal, so a'b becomes a''b;
    /// null gives an empty string.
    /// </summary>
    private static string SqlText(string value)
    {
        return value == null ? "" : value.Replace("'", "''");
    }

    public virtual __Usual _Dopredu(params __Usual[] args)
    {
        // Saves any pending edit first, then moves the form to the next row of the browser's
        // server.
        Send(KODYGlobal.Functions.oHodinyOkno, "Info", "     >>", " ");

        if (BolaZmena)
        {
            UpdateOkno();
            Send(this.Menu, "DisableItem", 191);
            Send(this.Owner, "commit");
        }
        if (BolaZmena)  // zmena sa nezapisala: ostava na vete
        {
            Send(KODYGlobal.Functions.oHodinyOkno, "Hide");
            return __Usual._NIL;
        }
        Send(IVarGet(oAktBrowser, "server"), "skip");
        Send(KODYGlobal.Functions.oHodinyOkno, "Hide");
        // Skipping past the last row leaves the server at EOF, so the code beeps and steps back
        // one row, and the form keeps showing the last row.
        if ((bool)IVarGet(__Usual.ToObject(IVarGet(oAktBrowser, "server")), "EOF"))
        {
            Tone(100, 3);
            Send(IVarGet(oAktBrowser, "server"), "skip", -1);
        }
        else
        {
            NaplnOkno();
            StavRiadok(oAktBrowser);
        }
        return __Usual._NIL;
    }

    public override __Usual _Návrat(params __Usual[] args)
    {
        // Clears the global sort and filter strings before closing, so they do not carry over to
        // the next window that reads them.
        KODYGlobal.Functions.SQL_BYORDER = "";
        KODYGlobal.Functions.UnicavoFilter = "";
        EndWindow();
        return __Usual._NIL;
    }

    public virtual __Usual _Späť(params __Usual[] args)
    {
        // Works like _Dopredu but moves to the previous row; at BOF it only beeps and does not
        // step forward again.
        Send(KODYGlobal.Functions.oHodinyOkno, "Info", "     <<", " ");
        if (BolaZmena)
        {
            UpdateOkno();
            Send(this.Menu, "DisableItem", 192);
            Send(this.Owner, "commit");
        }
        if (BolaZmena)  // zmena sa nezapisala: ostava na vete
        {
            Send(KODYGlobal.Functions.oHodinyOkno, "Hide");
            return __Usual._NIL;
        }
        Send(IVarGet(oAktBrowser, "server"), "skip", -1);
        Send(KODYGlobal.Functions.oHodinyOkno, "Hide");
        if ((bool)IVarGet(__Usual.ToObject(IVarGet(oAktBrowser, "server")), "BOF"))
        {
            Tone(100, 3);
        }
        else
        {
            NaplnOkno();
            StavRiadok(oAktBrowser);
        }
        return __Usual._NIL;
    }

    public virtual __Usual EnableNedopl(params __Usual[] args)
    {
        oDCpopis.ReadOnly = false;
        oDCks.ReadOnly = false;
        return __Usual._NIL;
    }

    public virtual __Usual InsNedoplOkno(params __Usual[] args)
    {
        string cPom;
        __Usual cTimeStamp;

        // Returns the owner's timestamp, or "" when the insert fails. When the owner gives no
        // timestamp, SQL creates the key, but the empty owner value is still returned, and
        // Rôzne_Nová_veta treats that as failure.
        cTimeStamp = Send(this.Owner, "ZistiTimeStamp");
        if (XSharp.Core.Functions.At("cisdovpredpis", (string)IVarGet(__Usual.ToObject(this.Server), "SQLSTRING")) != 0)
        {
            cPom = "insert into cisdovpredpis Values (";
        }
        else
        {
            cPom = "insert into cisnedopl Values (";
        }
        if (Len(cTimeStamp) != 0)
        {
            cPom += "'" + SqlText((string)cTimeStamp) + "',";
        }
        else
        {
            cPom += " convert(char(24),current_timestamp,113),";
        }
        // The row values are the timestamp, the literal 'xxxx' and an empty string, in the table's
        // column order.
        cPom += "'" + "xxxx" + "','')";
        if (!(bool)Send(this.Owner, "StmtExec", cPom))
        {
            Send(this.Owner, "Rollback");
            return "";
        }

        return cTimeStamp;
    }

    public virtual __Usual NaplnOkno(params __Usual[] args)
    {
        // Copies the trimmed popis and the ks of the browser's current row into the form's edit
        // fields.
        oDCpopis.Value = XSharp.Core.Functions.AllTrim((string)IVarGet(__Usual.ToObject(IVarGet(oAktBrowser, "server")), "popis"));
        oDCks.Value = IVarGet(__Usual.ToObject(IVarGet(oAktBrowser, "server")), "ks");
        return __Usual._NIL;
    }

    public override __Usual OK(params __Usual[] args)
    {
        __Usual cTmstamp;
        // The current row's tmst is read before saving, so the browser can reopen on that row
        // after this window closes.
        cTmstamp = IVarGet(__Usual.ToObject(IVarGet(oAktBrowser, "server")), "tmst");
        Send(KODYGlobal.Functions.oHodinyOkno, "Info", "OK", IVarGet(__Usual.ToObject(IVarGet(oAktBrowser, "server")), "Name"));
        UpdateOkno();
        Send(this.Owner, "Commit");
        Send(KODYGlobal.Functions.oHodinyOkno, "Hide");
        if (BolaZmena)  // zmena sa nezapisala: okno ostava otvorene
        {
            return __Usual._NIL;
        }
        // Reached only after the write succeeded and BolaZmena was cleared.
        base.EndWindow(true);
        Send(oAktBrowser, "ReOpen", __Usual._NIL, cTmstamp);

        return __Usual._NIL;
    }

    public virtual __Usual Opustiť(params __Usual[] args)
    {
        TextBox oMB;
        bool lPom;

        // Closing with unsaved edits asks first: yes rolls back and closes, no keeps the window
        // open. After closing, the browser is shown again.
        if (BolaZmena)
        {
            oMB = new TextBox(this.Owner, "Varovanie", "Chceš skutočne návrat bez zápisu ?");
            oMB.Type = MB_YESNO + MB_ICONQUESTION;
            lPom = oMB.Show() == IDYES;
            if (lPom)
            {
                Send(this.Owner, "Rollback");
            }
            else
            {
                return __Usual._NIL;
            }
        }
        EndWindow();
        Send(oAktBrowser, "show");

        return this;
    }

    public override __Usual PostInit(params __Usual[] args)
    {
        // uExtra is the fourth constructor argument, as the calling convention lists it. Nil gives
        // list mode; any other value is the browser this form edits.
        __Usual uExtra = args != null && args.Length >= 4 ? args[3] : __Usual._NIL;

        if (IsNil(uExtra))
        {
            this.Menu = new Z_UPDATEMENU();
            Send(this.Browser, "SetStandardStyle", 0);
        }
        else
        {
            oAktBrowser = __Usual.ToObject(uExtra);
            ViewAs(new __Symbol("FormView"));
            this.Menu = new UHRMENU();
            // This caption must match the string PreValidate compares against, because that
            // comparison is how form mode turns on change tracking.
            this.Caption = "[[CisNedopl-oprava]";
            NaplnOkno();
        }

        return __Usual._NIL;
    }

    public override __Usual PreValidate(params __Usual[] args)
    {
        base.PreValidate();
        if (__Usual.__InexactEquals(this.Caption, "[[CisNedopl-oprava]"))
        {
            BolaZmena = true;
        }

        return __Usual._NIL;
    }

    public virtual __Usual Rôzne_Nová_veta(params __Usual[] args)
    {
        string cPom;
        cPom = "";
        // Inserts a row, commits, reopens this list on the new timestamp and opens the edit form
        // for that row; an empty timestamp rolls back instead.
        cPom = (string)InsNedoplOkno();
        if (Len(cPom) == 0)
        {
            Send(this.Owner, "Rollback");
            return __Usual._NIL;
        }
        else
        {
            Send(this.Owner, "Commit");
            ReOpen(__Usual._NIL, cPom);
            Rôzne_Oprava();
            return this;
        }
    }

    public virtual __Usual Rôzne_Oprava(params __Usual[] args)
    {
        // BOF and EOF both true means the result set is empty, so there is no row to edit.
        if ((bool)IVarGet(__Usual.ToObject(this.Server), "BOF") && (bool)IVarGet(__Usual.ToObject(this.Server), "EOF"))
        {
            TELNEREL.Functions.OZT("Oznam", "Prázdny výber");
            return __Usual._NIL;
        }
        // Passing this window as uExtra builds the new window in form mode, with this list as its
        // browser.
        __Usual oOkno = new W_Nedopl(this.Owner, __Usual._NIL, __Usual._NIL, this);
        IVarPut(__Usual.ToObject(oOkno), "Size", KODYGlobal.Functions.G_POPL_SIZE);
        IVarPut(__Usual.ToObject(oOkno), "Origin", KODYGlobal.Functions.G_POPL_POINT);

        Send(oOkno, "EnableNedopl");

        Send(oOkno, "show");
        return this;
    }

    public virtual __Usual Rôzne_Vymaž_vetu(params __Usual[] args)
    {
        string cSQL;
        string cTimStmp;
        string cTimStmpDop;
        TextBox oMB;
        bool lPom;

        oMB = new TextBox(this.Owner, "Vymazanie", "Skutocne chceš vymazať ?");
        oMB.Type = MB_YESNO + MB_ICONQUESTION;
        if (oMB.Show() != IDYES)
        {
            return __Usual._NIL;
        }
        cTimStmp = (string)IVarGet(__Usual.ToObject(this.Server), "tmst");
        // Before the delete, the tmst of the next row is read so the list can reopen on it, and
        // skip -1 puts the cursor back. "EOF" is passed instead when the deleted row was the last
        // one.
        Send(this.Server, "skip");
        if (!(bool)IVarGet(__Usual.ToObject(this.Server), "EOF"))
        {
            cTimStmpDop = (string)IVarGet(__Usual.ToObject(this.Server), "tmst");
            Send(this.Server, "skip", -1);
        }
        else
        {
            cTimStmpDop = "EOF";
        }

        if (XSharp.Core.Functions.At("cisdovpredpis", (string)IVarGet(__Usual.ToObject(this.Server), "SQLSTRING")) != 0)
        {
            cSQL = "delete from cisdovpredpis where tmst='";
        }
        else
        {
            cSQL = "delete from cisnedopl where tmst='";
        }
        cSQL += SqlText(cTimStmp) + "'";
        lPom = (bool)Send(this.Owner, "StmtExec", cSQL);
        if (!lPom)
        {
            Send(this.Owner, "Rollback");
            return __Usual._NIL;
        }

        Send(this.Owner, "Commit");

        // With no rows left the window closes through _Návrat; otherwise ReOpen places the list on
        // the row that followed.
        if (IVarGet(__Usual.ToObject(this.Server), "RecCount") == 0)
        {
            _Návrat();
            return __Usual._NIL;
        }
        else
        {
            ReOpen(__Usual._NIL, cTimStmpDop);
            return __Usual._NIL;
        }
    }

    public virtual __Usual UpdateOkno(params __Usual[] args)
    {
        string cPom;
        // Writes popis and ks from the form's edit text, trimmed and quote-escaped, to the row
        // whose tmst matches the browser's current row. Success commits and clears BolaZmena;
        // failure rolls back and leaves it set, and callers check it to stay on the row.
        if (XSharp.Core.Functions.At("cisdovpredpis", (string)IVarGet(__Usual.ToObject(IVarGet(oAktBrowser, "server")), "SQLSTRING")) != 0)
        {
            cPom = "update cisdovpredpis set popis='" + SqlText(XSharp.Core.Functions.AllTrim((string)oDCpopis.CurrentText));
        }
        else
        {
            cPom = "update cisnedopl set popis='" + SqlText(XSharp.Core.Functions.AllTrim((string)oDCpopis.CurrentText));
        }
        cPom += "',ks='" + SqlText(XSharp.Core.Functions.AllTrim((string)oDCks.CurrentText));
        cPom += "' where tmst='" + SqlText((string)IVarGet(__Usual.ToObject(IVarGet(oAktBrowser, "Server")), "tmst")) + "'";
        if (!(bool)Send(this.Owner, "StmtExec", cPom))
        {
            Send(this.Owner, "Rollback");
            return __Usual._NIL;
        }
        Send(this.Owner, "Commit");
        BolaZmena = false;
        return __Usual._NIL;
    }

    [XSharp.Internal.ClipperCallingConvention(new string[] { "oOwner", "oSource", "nResourceID", "uExtra" })]
    public W_Nedopl(params __Usual[] args) : base(args)
    {
        // Creates the columns and controls and sets the list caption; PostInit may then switch to
        // form mode and replace the caption.
        oDBKS = new VO.DataColumn(this, "KS", "KS");
        oDBPOPIS = new VO.DataColumn(this, "POPIS", "POPIS");
        oDCFixedText1 = new VO.FixedText(this, "FixedText1", "KS:");
        oDCks = new VO.SingleLineEdit(this, "ks");
        oDCSC_popis = new VO.FixedText(this, "SC_popis", "Popis:");
        oDCpopis = new VO.SingleLineEdit(this, "popis");
        Caption = "[[CisNedopl]";
        PostInit(args);
    }
}
