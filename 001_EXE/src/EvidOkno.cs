/*
 * Drives a window that lists rows of table names and conditions and reopens itself after each
 * change. The constructor creates the EvidOknoBr sub-window and runs PostInit, which chooses list
 * mode or edit mode from the global G_TLACOPRAVA flag. Rôzne_Oprava sets that flag and passes its
 * sub-window as the fourth argument, so the new instance edits the selected row. Inserts and
 * deletes run SQL through Owner and edits through UpdKniznica; each commits, asks Owner to open a
 * fresh EvidOkno on a timestamp key, and closes the current window. Navigation handlers refresh
 * the record counter in the caption through StavRiadok.
 */
using System;
using XSharp;
using VO;
using RT = XSharp.RT.Functions;
using Core = XSharp.Core.Functions;
using Util = TELNEREL.Functions;
using Globals = KODYGlobal.Functions;

public partial class EvidOkno : DataWindow
{
    /// <summary>
    /// Standard message box values: type 32 + 4 = 36 asks a yes/no question with a question icon,
    /// and a reply of 6 means Yes.
    /// </summary>
    private const int BUTTONYESNO = 4;
    private const int BOXICONQUESTIONMARK = 32;
    private const int BOXREPLYYES = 6;

    /// <summary>
    /// Browse/form sub-window that holds the rows; the constructor creates it before PostInit,
    /// which depends on it.
    /// </summary>
    protected EvidOknoBr oSFEvidOknoBr;
    /// <summary>
    /// In edit mode this is the EvidOknoBr of the window that opened this one, taken from the
    /// fourth constructor argument; its server supplies the row being edited.
    /// </summary>
    protected object ParentWindow;

    public virtual __Usual _Hľadaj(params __Usual[] args)
    {
        // The browser gets focus before Owner runs its search on the sub-window, and the caption
        // counter is refreshed afterwards.
        RT.Send(oSFEvidOknoBr.Browser, "SetFocus");

        RT.Send(Owner, "hladaj", oSFEvidOknoBr);

        StavRiadok();

        return this;
    }

    public virtual __Usual _Návrat(params __Usual[] args)
    {
        // Nothing closes unless the question helper returns true; Owner is ended first, then this
        // window.
        if (!(bool)Util.OznamOtazka("UNICAVO", "Chceš naozaj ukončiť program ?"))
        {
            return __Usual._NIL;
        }

        RT.Send(Owner, "EndWindow");

        EndWindow();

        return this;
    }

    public virtual __Usual _Pokračuj(params __Usual[] args)
    {
        RT.Send(Owner, "Pokracuj", oSFEvidOknoBr);
        StavRiadok();

        return this;
    }

    public virtual __Usual _Výber(params __Usual[] args)
    {
        // In autostart mode the table name comes from the global dbevidpopl object, otherwise from
        // the row under the browse cursor; it is trimmed and kept in the global FORMATNAME for
        // OpenPomSQL.
        if (!RT.Empty(Globals.G_AutoStart))
        {
            Globals.FORMATNAME = Core.AllTrim((string)RT.IVarGet((object)Globals.dbevidpopl, "tabulka"));
        }
        else
        {
            Globals.FORMATNAME = Core.AllTrim((string)RT.IVarGet(__Usual.ToObject(oSFEvidOknoBr.Server), "tabulka"));
        }

        RT.Send(Owner, "OpenPomSQL", Globals.FORMATNAME, __Usual._NIL, __Usual._NIL, true);

        return this;
    }

    public override __Usual GoBottom(params __Usual[] args)
    {
        RT.Send(oSFEvidOknoBr.Browser, "SetFocus");
        oSFEvidOknoBr.GoBottom();
        StavRiadok();
        return this;
    }

    public override __Usual GoTop(params __Usual[] args)
    {
        RT.Send(oSFEvidOknoBr.Browser, "SetFocus");
        oSFEvidOknoBr.GoTop();
        StavRiadok();
        return this;
    }

    public virtual __Usual InsKniznica(params __Usual[] args)
    {
        string cVeta = "";
        string cTmst = "";

        // The timestamp from Owner becomes the new row's tmst key, which callers later use to
        // position the reopened window.
        cTmst = (string)RT.Send(Owner, "ZistiTimeStamp");

        // The KODY version keeps its rows in kniznica and every other version in zoznam; the
        // delete and update statements make the same choice.
        if (RT.__StringEquals(Globals.G_VERSION, "KODY"))
        {
            cVeta = "insert into kniznica Values (";
        }
        else
        {
            cVeta = "insert into zoznam Values (";
        }

        // The row gets four values: the key, the placeholder 'xxxxxx' and two single spaces. The
        // method returns the key after commit, or NIL after a rollback.
        cVeta = cVeta + "'" + SqlText(cTmst) + "',";

        cVeta += "'xxxxxx',' ',' ')";

        if (!(bool)RT.Send(Owner, "StmtExec", cVeta))
        {
            RT.Send(Owner, "Rollback");
            return __Usual._NIL;
        }

        RT.Send(Owner, "Commit");

        return cTmst;
    }

    public override __Usual OK(params __Usual[] args)
    {
        __Usual lCurView;
        // The key and the view are read from the launching window before EndWindow, because both
        // are needed to reopen it afterwards.
        __Usual cTmst = RT.IVarGet(__Usual.ToObject(RT.IVarGet(ParentWindow, "server")), "tmst");

        lCurView = (__Symbol)RT.IVarGet(ParentWindow, "CurrentView") == DialogSymbols._browseview;

        if (!(bool)oSFEvidOknoBr.UpdKniznica(cTmst))     // zmena sa nezapisala: okno ostava otvorene
        {
            return __Usual._NIL;
        }

        EndWindow(true);
        // Clearing the flag before OpenEvidOkno means any EvidOkno built afterwards takes the list
        // branch of PostInit.
        Globals.G_TLACOPRAVA = false;

        RT.Send(Owner, "OpenEvidOkno", lCurView, cTmst, true);

        return __Usual._NIL;
    }

    public virtual __Usual Opustiť(params __Usual[] args)
    {
        EndWindow();
        return this;
    }

    public override __Usual PostInit(params __Usual[] args)
    {
        // By the constructor's calling convention uExtra is the fourth argument; with fewer
        // arguments it stays NIL.
        __Usual uExtra = args != null && args.Length >= 4 ? args[3] : __Usual._NIL;

        ParentWindow = __Usual.ToObject(uExtra);

        // Edit mode gives a grey form view and copies the launching row's tabulka and podmienka
        // into fields that can be edited. List mode publishes the sub-window as the global
        // oEvidOknoBr instead.
        if (Globals.G_TLACOPRAVA)
        {
            Globals.IndPohlad = true;
            oSFEvidOknoBr.Background = new Brush(new Color(130, 130, 130));
            Menu = new UHRMENU();
            Caption = "[Zoznam-oprava]";
            oSFEvidOknoBr.NaplnKniznica(RT.IVarGet(ParentWindow, "server"));
            oSFEvidOknoBr.EnableKniznica();
            oSFEvidOknoBr.ViewAs(DialogSymbols._formview);
        }
        else
        {
            Menu = new MENUEVID();
            Globals.IndPohlad = false;
            Size = new Dimension(620, 420);
            Origin = new Point(1, 1);

            Globals.oEvidOknoBr = oSFEvidOknoBr;
        }

        return __Usual._NIL;
    }

    public virtual __Usual Rôzne_Nová_veta(params __Usual[] args)
    {
        __Usual lCurView;
        __Usual cTmst;

        // The view is captured first so that the reopened window shows the same view.
        lCurView = (__Symbol)oSFEvidOknoBr.CurrentView == DialogSymbols._browseview;

        // InsKniznica has already committed or rolled back; its result is the new key.
        cTmst = InsKniznica();

        if (RT.Len(cTmst) == 0) // Pre istotu !!
        {
            RT.Send(Owner, "Rollback");
            return __Usual._NIL;
        }

        RT.Send(Owner, "Commit");
        // The replacement window opens on the new row before this one closes.
        RT.Send(Owner, "OpenEvidOkno", lCurView, cTmst);
        EndWindow();

        return this;
    }

    public virtual __Usual Rôzne_Obraz(params __Usual[] args)
    {
        oSFEvidOknoBr.ViewAs(DialogSymbols._formview);
        StavRiadok();
        return this;
    }

    public virtual __Usual Rôzne_Oprava(params __Usual[] args)
    {
        // RECNO 0 means the server has no current row, so editing is refused with a notice.
        if (RT.IVarGet(__Usual.ToObject(oSFEvidOknoBr.Server), "RECNO") == 0)
        {
            Util.OZT("Oznam", "Prázdny výber");
            return __Usual._NIL;
        }

        // The flag has to be set before construction, because the new window's PostInit reads it
        // to choose edit mode; oSFEvidOknoBr becomes its ParentWindow.
        Globals.G_TLACOPRAVA = true;

        DataWindow oFrm;
        oFrm = new EvidOkno(Owner, __Usual._NIL, __Usual._NIL, oSFEvidOknoBr);
        oFrm.Size = new Dimension(620, 420);
        oFrm.Origin = new Point(1, 1);
        oFrm.Show();

        return this;
    }

    public virtual __Usual Rôzne_Riadok(params __Usual[] args)
    {
        oSFEvidOknoBr.ViewAs(DialogSymbols._browseview);
        StavRiadok();
        return this;
    }

    public virtual __Usual Rôzne_Vymaž_vetu(params __Usual[] args)
    {
        string cVeta = "";
        string cTmst = "";
        bool lViewBrowse;
        string cTmstN = "";

        lViewBrowse = (__Symbol)oSFEvidOknoBr.CurrentView == DialogSymbols._browseview;

        TextBox oTextBox;
        oTextBox = new TextBox(Owner, "Vymazanie", "Skutocne chceš vymazať ?");

        oTextBox.Type = BOXICONQUESTIONMARK + BUTTONYESNO;
        if (oTextBox.Show() != BOXREPLYYES)
        {
            return __Usual._NIL;
        }

        // The next row's key is fetched before the delete so that the reopened window can land
        // there. If the deleted row was the last one, the marker "EOF" is passed instead. The
        // backward skip restores the cursor only when a next row existed.
        cTmst = (string)RT.IVarGet(__Usual.ToObject(oSFEvidOknoBr.Server), "tmst");

        RT.Send(oSFEvidOknoBr.Server, "skip"); // cTMST Dalsi

        if (!(bool)RT.IVarGet(__Usual.ToObject(oSFEvidOknoBr.Server), "EOF"))
        {
            cTmstN = (string)RT.IVarGet(__Usual.ToObject(oSFEvidOknoBr.Server), "tmst");
            RT.Send(oSFEvidOknoBr.Server, "skip", -1);
        }
        else
        {
            cTmstN = "EOF";
        }

        if (RT.__StringEquals(Globals.G_VERSION, "KODY"))
        {
            cVeta = "delete from kniznica where tmst='";
        }
        else
        {
            cVeta = "delete from zoznam where tmst='";
        }

        // SqlText doubles single quotes so the key stays inside the quoted literal.
        cVeta = cVeta + SqlText(cTmst) + "'";

        if (!(bool)RT.Send(Owner, "StmtExec", cVeta))
        {
            RT.Send(Owner, "Rollback");
            return __Usual._NIL;
        }

        RT.Send(Owner, "Commit");

        RT.Send(Owner, "OpenEvidOkno", lViewBrowse, cTmstN);
        EndWindow();

        return __Usual._NIL;
    }

    public override __Usual SkipNext(params __Usual[] args)
    {
        RT.Send(oSFEvidOknoBr.Browser, "SetFocus");
        oSFEvidOknoBr.SkipNext();
        StavRiadok();
        return this;
    }

    public override __Usual SkipPrevious(params __Usual[] args)
    {
        RT.Send(oSFEvidOknoBr.Browser, "SetFocus");
        oSFEvidOknoBr.SkipPrevious();
        StavRiadok();
        return this;
    }

    public virtual __Usual StavRiadok(params __Usual[] args)
    {
        __Usual aPoz;
        __Usual aKon;

        // At gives 1-based positions and 0 when the character is missing. For the caption "[Zoznam
        // tabuliek]  Veta:3/10" the bracket part spans positions 1 to 17, so the old counter is
        // dropped and a new "  Veta:RECNO/RECCOUNT" is appended. Each number is formatted to width
        // 5 and trimmed.
        aPoz = Core.At("[", (string)Caption);
        aKon = Core.At("]", (string)Caption);

        if (aPoz == 0 || aKon == 0)
        {
            WarningMessage("StavRiadok", Caption + "-caption nemá tvar [...]");
            return __Usual._NIL;
        }

        aPoz = RT.SubStr(Caption, aPoz, aKon - aPoz + 1);

        aPoz = aPoz + "  Veta:" + Core.AllTrim(RT.Str(RT.IVarGet(__Usual.ToObject(oSFEvidOknoBr.Server), "RECNO"), 5)) + "/";
        aPoz = aPoz + Core.AllTrim(RT.Str(RT.IVarGet(__Usual.ToObject(oSFEvidOknoBr.Server), "RECCOUNT"), 5));
        Caption = aPoz;

        return this;
    }

    private static string SqlText(string cText)
    {
        // Doubles each single quote, so a'b becomes a''b and the text can sit inside a quoted SQL
        // literal; null is returned as it is.
        return cText == null ? cText : cText.Replace("'", "''");
    }

    [XSharp.Internal.ClipperCallingConvention(new string[] { "oOwner", "oSource", "nResourceID", "uExtra" })]
    public EvidOkno(params __Usual[] args) : base(args)
    {
        // The sub-window and a bracketed caption must exist before PostInit runs; StavRiadok later
        // needs the brackets.
        oSFEvidOknoBr = new EvidOknoBr(this);
        Caption = "[Zoznam tabuliek]";
        PostInit(args);
    }
}
