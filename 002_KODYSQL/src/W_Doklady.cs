/*
 * Edits the cisdoklady table (columns ks and popis, with each row keyed by a tmst text) through
 * one window class that runs in two modes. The fourth constructor argument picks the mode: NIL
 * gives the list window with an update menu and a browser, and a browser window gives a one-record
 * form. Every write is a SQL string sent to the owner's StmtExec, followed by the owner's Commit
 * on success or Rollback on failure. In the form, PreValidate raises BolaZmena and UpdateOkno
 * clears it only after its update commits, so moving, OK and leaving check it first. The list
 * window's Rôzne_ methods insert rows, open the form for a row and delete rows, then reopen the
 * server positioned by tmst.
 */
using System;
using XSharp;

#pragma warning disable RCS1036, RCS1037, RCS1138, CS0162, CS0219, CS1717, CS0414, RCS1021

public partial class W_Doklady : DataWindow_Extended
{
    /// <summary>
    /// These values are added together into a TextBox Type in Opustiť and Rôzne_Vymaž_vetu, and the
    /// result of Show is compared with BOXREPLYYES.
    /// </summary>
    private const int BUTTONYESNO = 4;
    private const int BOXICONQUESTIONMARK = 32;
    private const int BOXREPLYYES = 6;

    private static readonly XSharp.__Symbol SymKs = new XSharp.__Symbol("KS");
    private static readonly XSharp.__Symbol SymPopis = new XSharp.__Symbol("POPIS");
    private static readonly XSharp.__Symbol SymFormview = new XSharp.__Symbol("FORMVIEW");

    protected VO.DataColumn oDBKS;

    protected VO.DataColumn oDBPOPIS;

    protected VO.SingleLineEdit oDCks;

    protected VO.FixedText oDCSC_popis;

    protected VO.SingleLineEdit oDCpopis;

    protected VO.FixedText oDCFixedText1;

    /// <summary>
    /// Set only in PostInit when the window is in form mode, to the window passed as uExtra. The
    /// form reads that window's server for the current row and sends it ReOpen or show when it
    /// closes.
    /// </summary>
    protected object oAktBrowser;

    /// <summary>
    /// Becomes true once PreValidate runs in the form and stays true until UpdateOkno's statement
    /// succeeds. _Dopredu, _Späť, OK and Opustiť test it.
    /// </summary>
    protected bool BolaZmena;

    public virtual XSharp.__Usual ks
    {
        get { return this.FIELDGET(SymKs); }
        set { this.FIELDPUT(SymKs, value); }
    }

    public virtual XSharp.__Usual popis
    {
        get { return this.FIELDGET(SymPopis); }
        set { this.FIELDPUT(SymPopis, value); }
    }

    private static XSharp.__Usual ToUsual(object value)
    {
        return new XSharp.__Usual(value);
    }

    /// <summary>
    /// Calls a method by name at run time; callers cast the returned usual to string or bool as
    /// they need.
    /// </summary>
    private static XSharp.__Usual LateSend(XSharp.__Usual target, string method, params XSharp.__Usual[] args)
    {
        return XSharp.RT.Functions.__InternalSend(target, method, args);
    }

    private static XSharp.__Usual LateGet(XSharp.__Usual target, string name)
    {
        return XSharp.RT.Functions.IVarGet(XSharp.__Usual.ToObject(target), name);
    }

    /// <summary>
    /// Doubles single quotes so the value fits inside a '...' SQL literal, and turns null into an
    /// empty string; for example O'Neil becomes O''Neil.
    /// </summary>
    private static string SqlText(string value)
    {
        return value == null ? "" : value.Replace("'", "''");
    }

    /// <summary>
    /// A global window given Info text at the start of navigation or OK and sent Hide once that
    /// work ends.
    /// </summary>
    private static XSharp.__Usual HodinyOkno
    {
        get { return ToUsual(KODYGlobal.Functions.oHodinyOkno); }
    }

    /// <summary>
    /// The server of the browser window that opened this form. It is the cursor the form moves over
    /// and reads, not this window's own Server.
    /// </summary>
    private XSharp.__Usual AktServer
    {
        get { return XSharp.RT.Functions.IVarGet(oAktBrowser, "server"); }
    }

    [XSharp.Internal.ClipperCallingConvention(new string[] { })]
    public virtual XSharp.__Usual _Dopredu(params XSharp.__Usual[] args)
    {
        LateSend(HodinyOkno, "Info", "     >>", " ");
        // Pending edits are written first. If the write fails, BolaZmena stays true and the check
        // below stops the move.
        if (BolaZmena)
        {
            UpdateOkno();
            LateSend(this.Menu, "DisableItem", 191);
            LateSend(this.Owner, "commit");
        }
        if (BolaZmena)  // zmena sa nezapisala: ostava na vete
        {
            LateSend(HodinyOkno, "Hide");
            return XSharp.__Usual._NIL;
        }
        LateSend(AktServer, "skip");
        LateSend(HodinyOkno, "Hide");
        // A skip past the last row gives EOF; after the tone, skip -1 puts the server back on the
        // last row, and the fields keep that row's values.
        if ((bool)LateGet(AktServer, "EOF"))
        {
            XSharp.RT.Functions.Tone(100, 3);
            LateSend(AktServer, "skip", -1);
        }
        else
        {
            // Loads the new current row into the fields and passes the browser to StavRiadok.
            NaplnOkno();
            StavRiadok(ToUsual(oAktBrowser));
        }
        return XSharp.__Usual._NIL;
    }

    [XSharp.Internal.ClipperCallingConvention(new string[] { })]
    public override XSharp.__Usual _Návrat(params XSharp.__Usual[] args)
    {
        // These are shared global strings that outlive this window, so they are emptied before it
        // ends.
        KODYGlobal.Functions.SQL_BYORDER = "";
        KODYGlobal.Functions.UnicavoFilter = "";
        EndWindow();
        return XSharp.__Usual._NIL;
    }

    [XSharp.Internal.ClipperCallingConvention(new string[] { })]
    public virtual XSharp.__Usual _Späť(params XSharp.__Usual[] args)
    {
        LateSend(HodinyOkno, "Info", "     <<", " ");
        if (BolaZmena)
        {
            UpdateOkno();
            LateSend(this.Menu, "DisableItem", 192);
            LateSend(this.Owner, "commit");
        }
        if (BolaZmena)  // zmena sa nezapisala: ostava na vete
        {
            LateSend(HodinyOkno, "Hide");
            return XSharp.__Usual._NIL;
        }
        LateSend(AktServer, "skip", -1);
        LateSend(HodinyOkno, "Hide");
        // At BOF only the tone is given; unlike _Dopredu, no correcting skip is made.
        if ((bool)LateGet(AktServer, "BOF"))
        {
            XSharp.RT.Functions.Tone(100, 3);
        }
        else
        {
            NaplnOkno();
            StavRiadok(ToUsual(oAktBrowser));
        }
        return XSharp.__Usual._NIL;
    }

    [XSharp.Internal.ClipperCallingConvention(new string[] { })]
    public virtual XSharp.__Usual EnableDoklady(params XSharp.__Usual[] args)
    {
        // Rôzne_Oprava calls this on the new form before showing it, so both edit fields accept
        // typing.
        oDCpopis.ReadOnly = false;
        oDCks.ReadOnly = false;
        return XSharp.__Usual._NIL;
    }

    [XSharp.Internal.ClipperCallingConvention(new string[] { })]
    public virtual XSharp.__Usual InsDokladyOkno(params XSharp.__Usual[] args)
    {
        string cString;
        string cZaciatok;
        cZaciatok = "";
        // The insert carries three values: the tmst key, 'xxxx' and an empty text. An owner
        // timestamp is used as a quoted literal; otherwise the database's current_timestamp,
        // converted to char(24) with style 113, fills tmst.
        cZaciatok = (string)LateSend(this.Owner, "ZistiTimeStamp");
        cString = "insert into cisdoklady Values (";
        if (!string.IsNullOrEmpty(cZaciatok))
        {
            cString += "'" + SqlText(cZaciatok) + "',";
        }
        else
        {
            cString += " convert(char(24),current_timestamp,113),";
        }
        cString += "'xxxx'," + "''" + ")";
        // On failure the owner rolls back and an empty string is returned. The method also returns
        // an empty string when the owner gave no timestamp, and Rôzne_Nová_veta treats any empty
        // result as failure.
        if (!(bool)LateSend(this.Owner, "StmtExec", cString))
        {
            LateSend(this.Owner, "Rollback");
            return "";
        }
        return cZaciatok;
    }

    [XSharp.Internal.ClipperCallingConvention(new string[] { })]
    public virtual XSharp.__Usual NaplnOkno(params XSharp.__Usual[] args)
    {
        // Copies the browser server's current row into the fields; popis is trimmed and ks is
        // copied as it is.
        oDCpopis.Value = XSharp.Core.Functions.AllTrim((string)LateGet(AktServer, "popis"));
        oDCks.Value = LateGet(AktServer, "ks");
        return XSharp.__Usual._NIL;
    }

    [XSharp.Internal.ClipperCallingConvention(new string[] { })]
    public override XSharp.__Usual OK(params XSharp.__Usual[] args)
    {
        XSharp.__Usual cTmst;
        // tmst is read before the update so that ReOpen can put the browser back on the same row
        // after the form closes.
        cTmst = LateGet(AktServer, "tmst");
        LateSend(HodinyOkno, "Info", "OK", LateGet(AktServer, "Name"));

        // Runs even when nothing was typed, so OK always rewrites popis and ks for this tmst.
        UpdateOkno();
        LateSend(this.Owner, "Commit");
        LateSend(HodinyOkno, "Hide");
        if (BolaZmena)  // zmena sa nezapisala: okno ostava otvorene
        {
            return XSharp.__Usual._NIL;
        }
        EndWindow(true);
        LateSend(ToUsual(oAktBrowser), "ReOpen", XSharp.__Usual._NIL, cTmst);
        return XSharp.__Usual._NIL;
    }

    [XSharp.Internal.ClipperCallingConvention(new string[] { })]
    public virtual XSharp.__Usual Opustiť(params XSharp.__Usual[] args)
    {
        VO.TextBox oMB;
        // With pending edits the user is asked to confirm. Yes rolls back and closes, and No keeps
        // the form open. Without edits the form closes at once and the browser is shown again.
        if (BolaZmena)
        {
            oMB = new VO.TextBox(this.Owner, "Varovanie", "Chceš skutočne návrat bez zápisu ?");
            oMB.Type = BUTTONYESNO + BOXICONQUESTIONMARK;
            if (oMB.Show() == BOXREPLYYES)
            {
                LateSend(this.Owner, "Rollback");
            }
            else
            {
                return XSharp.__Usual._NIL;
            }
        }
        EndWindow();
        LateSend(ToUsual(oAktBrowser), "show");
        return ToUsual(this);
    }

    [XSharp.Internal.ClipperCallingConvention(new string[] { "oWindow", "iCtlID", "oServer", "uExtra" })]
    public override XSharp.__Usual PostInit(params XSharp.__Usual[] args)
    {
        // uExtra is the fourth argument: NIL means list mode, and a window means form mode. The
        // form caption set below is the text PreValidate compares to spot the form.
        XSharp.__Usual uExtra = args != null && args.Length >= 4 ? args[3] : XSharp.__Usual._NIL;
        if (XSharp.RT.Functions.IsNil(uExtra))
        {
            this.Menu = ToUsual(new Z_UPDATEMENU());
            LateSend(this.Browser, "SetStandardStyle", 0);
        }
        else
        {
            oAktBrowser = XSharp.__Usual.ToObject(uExtra);
            this.ViewAs(SymFormview);
            this.Menu = ToUsual(new UHRMENU());
            this.Caption = "[[CisDoklady-oprava]";
            NaplnOkno();
        }
        return XSharp.__Usual._NIL;
    }

    [XSharp.Internal.ClipperCallingConvention(new string[] { })]
    public override XSharp.__Usual PreValidate(params XSharp.__Usual[] args)
    {
        base.PreValidate();
        // Only the form caption raises the flag, so validation in the list window never marks a
        // pending edit.
        if (XSharp.__Usual.__InexactEquals(this.Caption, "[[CisDoklady-oprava]"))
        {
            BolaZmena = true;
        }
        return XSharp.__Usual._NIL;
    }

    [XSharp.Internal.ClipperCallingConvention(new string[] { })]
    public virtual XSharp.__Usual Rôzne_Nová_veta(params XSharp.__Usual[] args)
    {
        string pString;
        pString = "";
        // An empty result from InsDokladyOkno counts as failure. Otherwise the row is committed,
        // the list reopens on its timestamp, and Rôzne_Oprava opens the form for that current row.
        pString += (string)InsDokladyOkno();
        if (pString.Length == 0)
        {
            LateSend(this.Owner, "Rollback");
            return XSharp.__Usual._NIL;
        }
        LateSend(this.Owner, "Commit");
        ReOpen(XSharp.__Usual._NIL, pString);
        Rôzne_Oprava();
        return ToUsual(this);
    }

    [XSharp.Internal.ClipperCallingConvention(new string[] { })]
    public virtual XSharp.__Usual Rôzne_Oprava(params XSharp.__Usual[] args)
    {
        W_Doklady oTimeZmeny;
        // BOF and EOF both true means the server has no rows, so no form is opened.
        if ((bool)LateGet(this.Server, "BOF") && (bool)LateGet(this.Server, "EOF"))
        {
            TELNEREL.Functions.OZT("Oznam", "Prázdny výber");
            return XSharp.__Usual._NIL;
        }
        else
        {
            // The list window itself is passed as uExtra, which puts the new W_Doklady in form
            // mode with this window as its oAktBrowser. Its size and origin come from globals.
            oTimeZmeny = new W_Doklady(this.Owner, XSharp.__Usual._NIL, XSharp.__Usual._NIL, ToUsual(this));
            XSharp.RT.Functions.IVarPut(oTimeZmeny, "Size", ToUsual(KODYGlobal.Functions.G_POPL_SIZE));
            XSharp.RT.Functions.IVarPut(oTimeZmeny, "Origin", ToUsual(KODYGlobal.Functions.G_POPL_POINT));
            oTimeZmeny.EnableDoklady();
            LateSend(ToUsual(oTimeZmeny), "show");
        }
        return ToUsual(this);
    }

    [XSharp.Internal.ClipperCallingConvention(new string[] { })]
    public virtual XSharp.__Usual Rôzne_Vymaž_vetu(params XSharp.__Usual[] args)
    {
        string cString, cTmst, cTmstNext;
        bool lOK;
        VO.TextBox oMB;
        oMB = new VO.TextBox(this.Owner, "Vymazanie", "Skutocne chceš vymazať ?");
        oMB.Type = BUTTONYESNO + BOXICONQUESTIONMARK;
        if (oMB.Show() != BOXREPLYYES)
        {
            return XSharp.__Usual._NIL;
        }
        // Before the delete, the next row's tmst is found by stepping forward and back again, so
        // the list can reopen there afterwards. On the last row the text EOF is passed instead.
        cTmst = (string)LateGet(this.Server, "tmst");
        LateSend(this.Server, "skip");
        if (!(bool)LateGet(this.Server, "EOF"))
        {
            cTmstNext = (string)LateGet(this.Server, "tmst");
            LateSend(this.Server, "skip", -1);
        }
        else
        {
            cTmstNext = "EOF";
        }
        cString = "delete from cisdoklady where tmst='";
        cString = cString + SqlText(cTmst) + "'";
        lOK = (bool)LateSend(this.Owner, "StmtExec", cString);
        if (!lOK)
        {
            LateSend(this.Owner, "Rollback");
            return XSharp.__Usual._NIL;
        }
        LateSend(this.Owner, "Commit");
        // With no rows left, the window closes through _Návrat instead of reopening.
        if (LateGet(this.Server, "RecCount") == 0)
        {
            _Návrat();
            return XSharp.__Usual._NIL;
        }
        ReOpen(XSharp.__Usual._NIL, cTmstNext);
        return XSharp.__Usual._NIL;
    }

    [XSharp.Internal.ClipperCallingConvention(new string[] { })]
    public virtual XSharp.__Usual UpdateOkno(params XSharp.__Usual[] args)
    {
        string cString;
        // Builds one update that sets popis and ks from the fields' trimmed current text, both as
        // quoted literals, for the row whose tmst is current in the browser's server. For example,
        // the popis text "a'b " becomes 'a''b'.
        cString = "update cisdoklady set popis='" + SqlText(XSharp.Core.Functions.AllTrim((string)oDCpopis.CurrentText));
        cString = cString + "',ks='" + SqlText(XSharp.Core.Functions.AllTrim((string)oDCks.CurrentText));
        cString = cString + "' where tmst='" + SqlText((string)LateGet(XSharp.RT.Functions.IVarGet(oAktBrowser, "Server"), "tmst")) + "'";
        if (!(bool)LateSend(this.Owner, "StmtExec", cString))
        {
            LateSend(this.Owner, "Rollback");
            return XSharp.__Usual._NIL;
        }
        LateSend(this.Owner, "Commit");
        // Cleared only after the statement succeeds; the other methods read this as the sign that
        // the edit was saved.
        BolaZmena = false;
        return XSharp.__Usual._NIL;
    }

    [XSharp.Internal.ClipperCallingConvention(new string[] { "oOwner", "oSource", "nResourceID", "uExtra" })]
    public W_Doklady(params __Usual[] args) : base(args)
    {
        // The columns and controls are created before PostInit, so NaplnOkno and EnableDoklady
        // find them in form mode. In form mode PostInit replaces the caption set here.
        oDBKS = new VO.DataColumn(this, "KS", "KS");
        oDBPOPIS = new VO.DataColumn(this, "POPIS", "POPIS");
        oDCFixedText1 = new VO.FixedText(this, "FixedText1", "KS:");
        oDCks = new VO.SingleLineEdit(this, "ks");
        oDCSC_popis = new VO.FixedText(this, "SC_popis", "Popis:");
        oDCpopis = new VO.SingleLineEdit(this, "popis");
        Caption = "[[CisDoklady]";
        PostInit(args);
    }
}
