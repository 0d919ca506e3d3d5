/*
 * A data window over the kody table that runs in two modes chosen by the uExtra argument. Without
 * it, the window is a browser over its own server and offers insert, delete and open-for-edit
 * actions. With it, the window is an edit form whose record comes from the server of the browser
 * window passed in, and it saves changes back through hand-built SQL. The BolaZmena flag is shared
 * by PreValidate, UpdateOkno and the navigation and exit handlers, and it decides whether a move
 * or close may proceed. Every write goes through the owner's StmtExec and is followed by Commit,
 * or by Rollback when it fails.
 */
using System;
using XSharp;
using XSharp.Internal;
using VO;
using KODYGlobal;
using TELNEREL;
using static XSharp.RT.Functions;
using static XSharp.Core.Functions;
using static KODYGlobal.Functions;
using static TELNEREL.Functions;
using static KODYSQL.Functions;

public partial class W_Kody : DataWindow_Extended
{
    /// <summary>
    /// Each of these properties reads and writes the window field of the same name through FIELDGET
    /// and FIELDPUT, keyed by a symbol built on every access.
    /// </summary>
    public virtual __Usual allpopl { get { return FIELDGET(new __Symbol("allpopl")); } set { FIELDPUT(new __Symbol("allpopl"), value); } }
    public virtual __Usual email { get { return FIELDGET(new __Symbol("email")); } set { FIELDPUT(new __Symbol("email"), value); } }
    public virtual __Usual Fyz { get { return FIELDGET(new __Symbol("Fyz")); } set { FIELDPUT(new __Symbol("Fyz"), value); } }
    public virtual __Usual heslo { get { return FIELDGET(new __Symbol("heslo")); } set { FIELDPUT(new __Symbol("heslo"), value); } }
    public virtual __Usual hesloold { get { return FIELDGET(new __Symbol("hesloold")); } set { FIELDPUT(new __Symbol("hesloold"), value); } }
    public virtual __Usual chkDZN { get { return FIELDGET(new __Symbol("chkDZN")); } set { FIELDPUT(new __Symbol("chkDZN"), value); } }
    public virtual __Usual chkKomplex { get { return FIELDGET(new __Symbol("chkKomplex")); } set { FIELDPUT(new __Symbol("chkKomplex"), value); } }
    public virtual __Usual IbaCitanie { get { return FIELDGET(new __Symbol("IbaCitanie")); } set { FIELDPUT(new __Symbol("IbaCitanie"), value); } }
    public virtual __Usual KOD { get { return FIELDGET(new __Symbol("KOD")); } set { FIELDPUT(new __Symbol("KOD"), value); } }
    public virtual __Usual KOD_POSTA { get { return FIELDGET(new __Symbol("KOD_POSTA")); } set { FIELDPUT(new __Symbol("KOD_POSTA"), value); } }
    public virtual __Usual KOMENTAR { get { return FIELDGET(new __Symbol("KOMENTAR")); } set { FIELDPUT(new __Symbol("KOMENTAR"), value); } }
    public virtual __Usual Podmienka { get { return FIELDGET(new __Symbol("Podmienka")); } set { FIELDPUT(new __Symbol("Podmienka"), value); } }
    public virtual __Usual Prav { get { return FIELDGET(new __Symbol("Prav")); } set { FIELDPUT(new __Symbol("Prav"), value); } }
    public virtual __Usual priezvisko { get { return FIELDGET(new __Symbol("priezvisko")); } set { FIELDPUT(new __Symbol("priezvisko"), value); } }
    public virtual __Usual rozdel { get { return FIELDGET(new __Symbol("rozdel")); } set { FIELDPUT(new __Symbol("rozdel"), value); } }
    public virtual __Usual ROZNE { get { return FIELDGET(new __Symbol("ROZNE")); } set { FIELDPUT(new __Symbol("ROZNE"), value); } }
    public virtual __Usual sqlmeno { get { return FIELDGET(new __Symbol("sqlmeno")); } set { FIELDPUT(new __Symbol("sqlmeno"), value); } }
    public virtual __Usual system { get { return FIELDGET(new __Symbol("system")); } set { FIELDPUT(new __Symbol("system"), value); } }
    public virtual __Usual telefon { get { return FIELDGET(new __Symbol("telefon")); } set { FIELDPUT(new __Symbol("telefon"), value); } }
    public virtual __Usual SpisKS { get { return FIELDGET(new __Symbol("SpisKS")); } set { FIELDPUT(new __Symbol("SpisKS"), value); } }
    public virtual __Usual SpisRozdel { get { return FIELDGET(new __Symbol("SpisRozdel")); } set { FIELDPUT(new __Symbol("SpisRozdel"), value); } }
    public virtual __Usual SpisRok { get { return FIELDGET(new __Symbol("SpisRok")); } set { FIELDPUT(new __Symbol("SpisRok"), value); } }
    public virtual __Usual ChkSpisSpravca { get { return FIELDGET(new __Symbol("ChkSpisSpravca")); } set { FIELDPUT(new __Symbol("ChkSpisSpravca"), value); } }

    /// <summary>
    /// Data columns bind the browse view to the matching server fields, and the control fields
    /// below are the form controls created in the constructor.
    /// </summary>
    protected VO.DataColumn oDBKOD;
    protected VO.DataColumn oDBKOMENTAR;
    protected VO.DataColumn oDBPodmienka;
    protected VO.DataColumn oDBFyz;
    protected VO.DataColumn oDBPrav;
    protected VO.DataColumn oDBIbaCitanie;
    protected VO.DataColumn oDBchkDZN;
    protected VO.DataColumn oDBsqlmeno;
    protected VO.DataColumn oDBKOD_POSTA;
    protected VO.DataColumn oDBpriezvisko;
    protected VO.DataColumn oDBtelefon;
    protected VO.DataColumn oDBemail;
    protected VO.SingleLineEdit oDCKOD;
    protected VO.SingleLineEdit oDCKOD_POSTA;
    protected VO.SingleLineEdit oDCKOMENTAR;
    protected VO.SingleLineEdit oDCtelefon;
    protected VO.SingleLineEdit oDCpriezvisko;
    protected VO.SingleLineEdit oDCemail;
    protected VO.MultiLineEdit oDCPodmienka;
    protected VO.CheckBox oDCFyz;
    protected VO.CheckBox oDCPrav;
    protected VO.CheckBox oDCIbaCitanie;
    protected VO.CheckBox oDCsystem;
    protected VO.CheckBox oDCallpopl;
    protected VO.CheckBox oDCchkDZN;
    protected VO.SingleLineEdit oDCrozdel;
    protected VO.SingleLineEdit oDCsqlmeno;
    protected VO.SingleLineEdit oDChesloold;
    protected VO.SingleLineEdit oDCheslo;
    protected VO.PushButton oCCbtnHeslo;
    protected VO.FixedText oDCSC_KOD;
    protected VO.FixedText oDCSC_KOMENTAR;
    protected VO.FixedText oDCSC_PODMIENKA;
    protected VO.FixedText oDCFixedText4;
    protected VO.FixedText oDCFixedText5;
    protected VO.FixedText oDCtxtHeslo;
    protected VO.GroupBox oDCGroupBox1;
    protected VO.GroupBox oDCGroupBox2;
    protected VO.FixedText oDCSC_KOD1;
    protected VO.PushButton oCCbtnaddLogin;
    protected VO.PushButton oCCbtnaddUser;
    protected VO.FixedText oDCtxtHesloOld;
    protected VO.PushButton oCCbtnZobrazHeslo;
    protected VO.FixedText oDCtxtZobrazHeslo;
    protected VO.FixedText oDCSC_KOMENTAR1;
    protected VO.SingleLineEdit oDCROZNE;
    protected VO.FixedText oDCtxtRozne;
    protected VO.CheckBox oDCchkKomplex;
    protected VO.FixedText oDCSC_KOMENTAR2;
    protected VO.FixedText oDCSC_KOMENTAR3;
    protected VO.PushButton oCCNastavSpis;
    protected VO.FixedText oDCTxtSpisRok;
    protected VO.SingleLineEdit oDCSpisRok;
    protected VO.FixedText oDCTxtSpisKS;
    protected VO.SingleLineEdit oDCSpisKS;
    protected VO.FixedText oDCTxtSpisRozdel;
    protected VO.SingleLineEdit oDCSpisRozdel;
    protected VO.CheckBox oDCChkSpisSpravca;
    /// <summary>
    /// The browser window passed as uExtra in PostInit, and the source of AktServer. It stays unset
    /// in browse mode, so members that read AktServer work only in an edit-mode instance.
    /// </summary>
    protected object oAktBrowser;

    /// <summary>
    /// Set to true by PreValidate on every validation in edit mode and cleared only by a successful
    /// UpdateOkno. While it stays true, navigation and OK keep the window on the current record.
    /// </summary>
    protected bool BolaZmena;

    /// <summary>
    /// These are the Win32 MessageBox values: 4 + 32 = 36 asks a yes/no question with a question
    /// icon, and 6 is the Yes result.
    /// </summary>
    private const int MB_YESNO = 4;
    private const int MB_ICONQUESTION = 32;
    private const int IDYES = 6;

    /// <summary>
    /// Server of the browser that opened this edit form, read through IVarGet on each access.
    /// </summary>
    private object AktServer
    {
        get { return __Usual.ToObject(IVarGet(oAktBrowser, "server")); }
    }

    /// <summary>
    /// This window's own server, which the browse-mode actions use.
    /// </summary>
    private object MojServer
    {
        get { return __Usual.ToObject(this.Server); }
    }

    /// <summary>
    /// Flags are stored as the text ".T." or ".F.", and only a value that compares inexactly equal
    /// to ".T." gives a checked box.
    /// </summary>
    private static bool JePravda(__Usual uHodnota)
    {
        return __Usual.__InexactEquals(uHodnota, ".T.");
    }

    /// <summary>
    /// Doubles each single quote so that a value can sit inside a quoted SQL literal, for example
    /// O'Brien becomes O''Brien. A null value becomes an empty string.
    /// </summary>
    private static string SqlText(string cText)
    {
        return cText == null ? "" : cText.Replace("'", "''");
    }

    /// <summary>
    /// Moves the edit form to the next record. Any pending change is saved first, and if the save
    /// fails the form stays on the current record.
    /// </summary>
    [ClipperCallingConvention(new string[] { })]
    public virtual __Usual _Dopredu(params __Usual[] args)
    {
        Send(oHodinyOkno, "Info", "     >>", " ");
        if (BolaZmena)
        {
            // On success UpdateOkno clears BolaZmena, so the check below only stops the move when
            // the save failed.
            UpdateOkno();
            Send(this.Menu, "DisableItem", 191);
            Send(this.Owner, "commit");
        }
        if (BolaZmena)  // zmena sa nezapisala: ostava na vete
        {
            Send(oHodinyOkno, "Hide");
            return __Usual._NIL;
        }
        Send(AktServer, "skip");

        Send(oHodinyOkno, "Hide");

        // Skipping past the last record leaves the server at EOF. The code beeps and steps back
        // one record, so the cursor stays on the last real record and the form keeps its values.
        if ((bool)IVarGet(AktServer, "EOF"))
        {
            Tone(100, 3);
            Send(AktServer, "skip", -1);
        }
        else
        {
            NaplnOkno();
            this.StavRiadok(oAktBrowser);
        }

        return __Usual._NIL;
    }

    /// <summary>
    /// Clears the shared SQL_BYORDER and UnicavoFilter values and then closes the window without
    /// any save or rollback.
    /// </summary>
    [ClipperCallingConvention(new string[] { })]
    public override __Usual _Návrat(params __Usual[] args)
    {
        SQL_BYORDER = "";
        UnicavoFilter = "";
        this.EndWindow();
        return __Usual._NIL;
    }

    /// <summary>
    /// Moves the edit form to the previous record, with the same save-then-move rule as _Dopredu.
    /// At BOF it only beeps and does not refill the form.
    /// </summary>
    [ClipperCallingConvention(new string[] { })]
    public virtual __Usual _Späť(params __Usual[] args)
    {
        Send(oHodinyOkno, "Info", "     <<", " ");
        if (BolaZmena)
        {
            UpdateOkno();
            Send(this.Menu, "DisableItem", 192);
            Send(this.Owner, "commit");
        }
        if (BolaZmena)  // zmena sa nezapisala: ostava na vete
        {
            Send(oHodinyOkno, "Hide");
            return __Usual._NIL;
        }
        Send(AktServer, "skip", -1);

        Send(oHodinyOkno, "Hide");
        if ((bool)IVarGet(AktServer, "BOF"))
        {
            Tone(100, 3);
        }
        else
        {
            NaplnOkno();
            this.StavRiadok(oAktBrowser);
        }
        return __Usual._NIL;
    }

    /// <summary>
    /// Runs the SQL Server procedure sp_addlogin with the trimmed KOD text as the login name. It
    /// returns this after a commit, or NIL after a rollback when StmtExec fails.
    /// </summary>
    [ClipperCallingConvention(new string[] { })]
    public virtual __Usual btnaddLogin(params __Usual[] args)
    {
        string cSql;

        cSql = "sp_addlogin '" + SqlText(AllTrim((string)oDCKOD.Value)) + "'";
        if (!(bool)Send(this.Owner, "StmtExec", cSql))
        {
            Send(this.Owner, "Rollback");
            return __Usual._NIL;
        }
        else
        {
            Send(this.Owner, "Commit");
        }
        return this;
    }

    /// <summary>
    /// Runs sp_adduser with the trimmed KOD text as both the login and the user name, and db_owner
    /// as the role, using the same commit and rollback handling as btnaddLogin.
    /// </summary>
    [ClipperCallingConvention(new string[] { })]
    public virtual __Usual btnaddUser(params __Usual[] args)
    {
        string cSql;

        cSql = "sp_adduser '" + SqlText(AllTrim((string)oDCKOD.Value)) + "','" + SqlText(AllTrim((string)oDCKOD.Value)) + "','db_owner'";
        if (!(bool)Send(this.Owner, "StmtExec", cSql))
        {
            Send(this.Owner, "Rollback");
            return __Usual._NIL;
        }
        else
        {
            Send(this.Owner, "Commit");
        }
        return this;
    }

    /// <summary>
    /// When the stored password is empty, a new one can be typed at once. Otherwise only the
    /// old-password fields appear, and PreValidate unlocks the new-password edit after the old one
    /// matches.
    /// </summary>
    [ClipperCallingConvention(new string[] { })]
    public virtual __Usual btnHeslo(params __Usual[] args)
    {
        if (Empty(oDCheslo.Value))
        {
            oDCheslo.Enable();
            oDCtxtHeslo.Show();
        }
        else
        {
            oDCtxtHesloOld.Show();
            oDChesloold.Show();
        }
        return __Usual._NIL;
    }

    /// <summary>
    /// Toggles the label that NaplnOkno fills with the decrypted password.
    /// </summary>
    [ClipperCallingConvention(new string[] { })]
    public virtual __Usual btnZobrazHeslo(params __Usual[] args)
    {
        if ((bool)oDCtxtZobrazHeslo.IsVisible())
        {
            oDCtxtZobrazHeslo.Hide();
        }
        else
        {
            oDCtxtZobrazHeslo.Show();
        }
        return this;
    }

    /// <summary>
    /// Makes the text edits writable. Rôzne_Oprava calls it on each new edit form before showing
    /// it, and the check boxes are left unchanged.
    /// </summary>
    [ClipperCallingConvention(new string[] { })]
    public virtual __Usual EnableKody(params __Usual[] args)
    {
        oDCKOD.ReadOnly         = false;
        oDCKOD_POSTA.ReadOnly   = false;
        oDCKOMENTAR.ReadOnly    = false;
        oDCtelefon.ReadOnly     = false;
        oDCPodmienka.ReadOnly   = false;
        oDCrozdel.ReadOnly      = false;
        oDCsqlmeno.ReadOnly     = false;
        oDCROZNE.ReadOnly       = false;
        oDCpriezvisko.ReadOnly  = false;
        oDCemail.ReadOnly       = false;

        return __Usual._NIL;
    }

    /// <summary>
    /// Inserts a new kody row that copies KOD, KOD_POSTA, HESLO, PODMIENKA and the two flags from
    /// the current record of this window's server, or uses blanks and ".F." when the server is
    /// empty. It returns the timestamp key used, or "" after a failed insert.
    /// </summary>
    [ClipperCallingConvention(new string[] { })]
    public virtual __Usual InsKodyOkno(params __Usual[] args)
    {
        string cStav;
        bool lNovy;
        string cTmst;
        string cKOD, cKOD_POSTA, cHESLO, cPODMIENKA;
        string lPRAV, lFYZ;

        cKOD = " ";
        cKOD_POSTA = " ";
        cHESLO = " ";
        cPODMIENKA = " ";
        lPRAV = ".F.";
        lFYZ = ".F.";

        // The server has a current record only when it is at neither BOF nor EOF. Otherwise the
        // defaults set above are inserted.
        if (!(bool)IVarGet(MojServer, "BOF") && !(bool)IVarGet(MojServer, "EOF"))
        {
            cKOD = AllTrim((string)IVarGet(MojServer, "kod"));
            cKOD_POSTA = AllTrim((string)IVarGet(MojServer, "kod_posta"));
            cHESLO = AllTrim((string)IVarGet(MojServer, "heslo"));
            cPODMIENKA = AllTrim((string)IVarGet(MojServer, "podmienka"));
            lPRAV = (string)IVarGet(MojServer, "prav");
            lFYZ = (string)IVarGet(MojServer, "fyz");
        }

        // The timestamp serves as the row key that later updates, deletes and ReOpen calls locate
        // the row by.
        cTmst = (string)Send(this.Owner, "ZistiTimeStamp");

        cStav = "insert into kody Values (";
        // When the owner gives no timestamp, the server supplies one through convert(...,113). The
        // method then returns an empty string even if the insert succeeds, and the caller treats
        // an empty return as a failure.
        if (Len(cTmst) != 0)
        {
            cStav = cStav + "'" + cTmst + "',";
        }
        else
        {
            cStav += " convert(char(24),current_timestamp,113),";
        }
        // Values are positional, so their order has to follow the kody column order.
        cStav += "'" + SqlText(cKOD) + "','" + SqlText(cHESLO) + "','xxx','" + SqlText(lFYZ) + "','" + SqlText(lPRAV) + "'";
        cStav += ",'" + SqlText(cPODMIENKA) + "',0,'.F.','.F.',',F.',' ','.F.','" + SqlText(cKOD_POSTA) + "',''";
        // An extra empty value is added only when the server reports a rozne column, which keeps
        // the value count equal to the column count on tables with and without that column.
        if (!IsNil(Send(this.Server, "FieldInfo", 1, "rozne")))
        {
            cStav += ",''";
        }
        cStav += ",'.F.','.F.',',F.','.F.','.F.','.F.',',F.','.F.'";
        cStav += ",'',''";
        cStav += ",'F'";
        cStav += ",'F','F','F','F'";
        cStav += ",0";
        cStav += ",''";

        cStav += ")";

        lNovy = (bool)Send(this.Owner, "StmtExec", cStav);

        if (!lNovy)
        {
            Send(this.Owner, "Rollback");
            return "";
        }

        return cTmst;
    }

    /// <summary>
    /// Copies the current record of the browser's server into the form controls. Text is trimmed,
    /// flag text is turned into check box states, and the stored password is decrypted.
    /// </summary>
    [ClipperCallingConvention(new string[] { })]
    public virtual __Usual NaplnOkno(params __Usual[] args)
    {
        oDCKOD.Value        = AllTrim((string)IVarGet(AktServer, "kod"));
        oDCKOD_POSTA.Value  = AllTrim((string)IVarGet(AktServer, "kod_posta"));
        oDCKOMENTAR.Value   = AllTrim((string)IVarGet(AktServer, "komentar"));
        oDCtelefon.Value    = AllTrim((string)IVarGet(AktServer, "telefon"));
        oDCPodmienka.Value  = AllTrim((string)IVarGet(AktServer, "podmienka"));
        oDCPrav.Value       = JePravda(IVarGet(AktServer, "prav"));
        oDCFyz.Value        = JePravda(IVarGet(AktServer, "fyz"));
        oDCIbaCitanie.Value = JePravda(IVarGet(AktServer, "IbaCitanie"));
        oDCsystem.Value     = JePravda(IVarGet(AktServer, "system"));
        oDCallpopl.Value    = JePravda(IVarGet(AktServer, "allpopl"));
        oDCchkDZN.Value     = JePravda(IVarGet(AktServer, "chkdzn"));
        // This value is not trimmed, because UpdateOkno later formats it with Str as a number.
        oDCrozdel.Value     = IVarGet(AktServer, "rozdel");
        oDCsqlmeno.Value    = AllTrim((string)IVarGet(AktServer, "sqlmeno"));
        oDCpriezvisko.Value = AllTrim((string)IVarGet(AktServer, "priezvisko"));
        oDCemail.Value      = AllTrim((string)IVarGet(AktServer, "email"));
        oDCheslo.Value      = Odkryptuj(AllTrim((string)IVarGet(AktServer, "heslo")));
        // Mirrors the decrypted password into the label that btnZobrazHeslo shows and hides.
        oDCtxtZobrazHeslo.Value = oDCheslo.Value;

        // When the table has no rozne column, its edit and label are hidden, and UpdateOkno leaves
        // that column out of the update as well.
        if (IsNil(Send(AktServer, "FieldInfo", 1, "rozne")))
        {
            oDCROZNE.Hide();
            oDCtxtRozne.Hide();
        }
        else
        {
            oDCROZNE.Value  = AllTrim((string)IVarGet(AktServer, "rozne"));
        }
        return __Usual._NIL;
    }

    /// <summary>
    /// Saves the form and closes it, then reopens the browser at the edited record. If the save
    /// fails, the form stays open.
    /// </summary>
    [ClipperCallingConvention(new string[] { })]
    public override __Usual OK(params __Usual[] args)
    {
        // The timestamp is read before the save, so the browser can reopen on this row even if the
        // update changes other values.
        __Usual uTmst = IVarGet(AktServer, "tmst");
        // An old password was entered and the new one is blank, which would save an empty
        // password, so the user must confirm first.
        if (!Empty(AllTrim((string)oDChesloold.CurrentText)) &&
            Empty(AllTrim((string)oDCheslo.CurrentText)))
        {
            if (!(bool)OznamOtazka("Upozornenie", "Chceš naozaj prázdne heslo ?"))
            {
                return __Usual._NIL;
            }
        }
        Send(oHodinyOkno, "Info", "OK", IVarGet(AktServer, "Name"));
        this.UpdateOkno();
        Send(this.Owner, "Commit");

        Send(oHodinyOkno, "Hide");
        if (BolaZmena)  // zmena sa nezapisala: okno ostava otvorene
        {
            return __Usual._NIL;
        }

        this.EndWindow(true);
        Send(oAktBrowser, "ReOpen", __Usual._NIL, uTmst);
        return __Usual._NIL;
    }

    /// <summary>
    /// Closes the form. When changes are pending, the user is asked first: Yes rolls back and
    /// closes, and No keeps the form open with its edits.
    /// </summary>
    [ClipperCallingConvention(new string[] { })]
    public virtual __Usual Opustiť(params __Usual[] args)
    {
        VO.TextBox oBox;
        if (BolaZmena)
        {
            oBox = new VO.TextBox(this.Owner, "Varovanie", "Chceš skutočne návrat bez zápisu ?");
            oBox.Type = MB_YESNO + MB_ICONQUESTION;
            if (oBox.Show() == IDYES)
            {
                Send(this.Owner, "Rollback");
            }
            else
            {
                return __Usual._NIL;
            }
        }
        this.EndWindow();
        Send(oAktBrowser, "show");
        return this;
    }

    /// <summary>
    /// The fourth argument picks the mode. NIL sets up the browse window with its menu, while any
    /// other value is the calling browser, and the form switches to form view and loads that
    /// browser's current record.
    /// </summary>
    [ClipperCallingConvention(new string[] { "oWindow", "iCtlID", "oServer", "uExtra" })]
    public override __Usual PostInit(params __Usual[] args)
    {
        __Usual uExtra = (args != null && args.Length >= 4) ? args[3] : __Usual._NIL;
        if (IsNil(uExtra))
        {
            this.Menu = new Z_UPDATEMENU();
            Send(this.Browser, "SetStandardStyle", 0);
            oDCtxtHeslo.Value = "Heslo:";
        }
        else
        {
            oAktBrowser = __Usual.ToObject(uExtra);
            this.ViewAs(new __Symbol("formview"));
            this.Menu = new UHRMENU();
            // PreValidate compares the caption to this exact text to detect edit mode, so both
            // strings have to stay the same.
            this.Caption = "[[Kódy-oprava]";
            NaplnOkno();
            oCCbtnHeslo.Enable();
            oCCbtnZobrazHeslo.Show();
        }
        return __Usual._NIL;
    }

    /// <summary>
    /// In edit mode every validation marks the form as changed. When focus is on hesloold, the
    /// typed old password is checked against the decrypted one that NaplnOkno loaded.
    /// </summary>
    [ClipperCallingConvention(new string[] { })]
    public override __Usual PreValidate(params __Usual[] args)
    {
        base.PreValidate();

        if ((string)this.Caption == "[[Kódy-oprava]")
        {
            BolaZmena = true;

            if (Lower((string)pFokusMenoDBFPrem) == "hesloold")
            {
                if (!Empty(oDChesloold.Value))
                {
                    // On a match, the new-password edit is enabled and cleared for fresh input. On
                    // a mismatch, focus goes back to the old-password edit.
                    if (oDChesloold.Value == oDCheslo.Value)
                    {
                        oDCheslo.Enable();
                        oDCtxtHeslo.Show();
                        oDCheslo.Value = "";
                        oDCheslo.SetFocus();
                    }
                    else
                    {
                        OZT("Upozornenie", "Nesprávne zadané pôvodné heslo");
                        oDChesloold.SetFocus();
                    }
                }
            }
        }
        return __Usual._NIL;
    }

    /// <summary>
    /// Shows a fixed two-line message listing two items.
    /// </summary>
    [ClipperCallingConvention(new string[] { })]
    public virtual __Usual Rôzne_Info(params __Usual[] args)
    {
        string cOzn = "";

        cOzn = "Zruš blokovanie nedoplatku\n";
        cOzn = cOzn + "Zmluvy cez KS\n";
        OZT("Rôzne", cOzn);
        return __Usual._NIL;
    }

    /// <summary>
    /// Inserts a row based on the current one, commits it, reopens this browser positioned on the
    /// new row's timestamp and then opens that row in an edit form.
    /// </summary>
    [ClipperCallingConvention(new string[] { })]
    public virtual __Usual Rôzne_Nová_veta(params __Usual[] args)
    {
        string cTmst;

        cTmst = (string)this.InsKodyOkno();
        // An empty return means either a failed insert, which InsKodyOkno has already rolled back,
        // or a row keyed by a server-side timestamp. Both cases end here without reopening.
        if (Len(cTmst) == 0)
        {
            Send(this.Owner, "Rollback");
            return this;
        }
        Send(this.Owner, "Commit");
        this.ReOpen(__Usual._NIL, cTmst);
        this.Rôzne_Oprava();
        return this;
    }

    /// <summary>
    /// Opens an edit form for the current browse record. The form receives this window as uExtra,
    /// so its AktServer is this window's server, and it is sized and placed from the global popup
    /// settings.
    /// </summary>
    [ClipperCallingConvention(new string[] { })]
    public virtual __Usual Rôzne_Oprava(params __Usual[] args)
    {
        object oWin;
        // BOF and EOF together mean the server has no rows, so there is nothing to edit.
        if ((bool)IVarGet(MojServer, "BOF") && (bool)IVarGet(MojServer, "EOF"))
        {
            OZT("Oznam", "Prázdny výber");
        }
        else
        {
            oWin = new W_Kody(this.Owner, __Usual._NIL, __Usual._NIL, this);
            IVarPut(oWin, "Size", G_POPL_SIZE);
            IVarPut(oWin, "Origin", G_POPL_POINT);
            Send(oWin, "EnableKody");
            Send(oWin, "show");
        }
        return this;
    }

    /// <summary>
    /// After a yes/no confirmation, deletes the current row by its timestamp and reopens the
    /// browser on the row that followed it.
    /// </summary>
    [ClipperCallingConvention(new string[] { })]
    public virtual __Usual Rôzne_Vymaž_vetu(params __Usual[] args)
    {
        string cSql;
        string cTmst;
        string cTmst1;
        bool lStav;
        VO.TextBox oBox;

        oBox = new VO.TextBox(this.Owner, "Vymazanie", "Skutocne chceš vymazať ?");
        oBox.Type = MB_YESNO + MB_ICONQUESTION;
        if (oBox.Show() != IDYES)
        {
            return __Usual._NIL;
        }
        // The following row's key is found before the delete by stepping forward and back again.
        // When the current row is the last one, the text "EOF" is passed to ReOpen instead.
        cTmst = (string)IVarGet(MojServer, "tmst");
        Send(this.Server, "skip");
        if (!(bool)IVarGet(MojServer, "EOF"))
        {
            cTmst1 = (string)IVarGet(MojServer, "tmst");
            Send(this.Server, "skip", -1);
        }
        else
        {
            cTmst1 = "EOF";
        }
        cSql = "delete from kody where tmst='";
        cSql = cSql + SqlText(cTmst) + "'";
        lStav = (bool)Send(this.Owner, "StmtExec", cSql);

        if (!lStav)
        {
            Send(this.Owner, "Rollback");
            return __Usual._NIL;
        }
        Send(this.Owner, "Commit");
        // When no rows remain, the window closes through _Návrat instead of reopening on an empty
        // selection.
        if (IVarGet(MojServer, "RecCount") == 0)
        {
            this._Návrat();
            return __Usual._NIL;
        }
        this.ReOpen(__Usual._NIL, cTmst1);
        return __Usual._NIL;
    }

    /// <summary>
    /// Builds one UPDATE for the row with the browser's current timestamp from the current control
    /// texts, then commits and clears BolaZmena. On failure it rolls back and leaves BolaZmena
    /// unchanged, which is what keeps callers on the record.
    /// </summary>
    [ClipperCallingConvention(new string[] { })]
    public virtual __Usual UpdateOkno(params __Usual[] args)
    {
        bool lStav;
        string uZaver;
        string cSql = "";

        cSql = "update kody set kod='" + SqlText(AllTrim((string)oDCKOD.CurrentText));

        cSql = cSql + "',komentar='" + SqlText(AllTrim((string)oDCKOMENTAR.CurrentText));
        cSql = cSql + "',telefon='" + SqlText(AllTrim((string)oDCtelefon.CurrentText));
        cSql = cSql + "',podmienka='" + SqlText(AllTrim((string)oDCPodmienka.CurrentText));
        // Check boxes are written back as the text ".T." or ".F.", the same form that JePravda
        // reads.
        cSql = cSql + "',prav='" + ((bool)oDCPrav.Value ? ".T." : ".F.");
        cSql = cSql + "',fyz='" + ((bool)oDCFyz.Value ? ".T." : ".F.");
        // rozdel goes in unquoted as a number. Str pads it to a fixed width and AllTrim removes
        // the padding, so 5 is written as 5.
        cSql = cSql + "',rozdel=" + AllTrim(Str(oDCrozdel.Value));
        cSql = cSql + ",sqlmeno='" + SqlText(AllTrim((string)oDCsqlmeno.CurrentText));
        cSql = cSql + "',IbaCitanie='" + ((bool)oDCIbaCitanie.Value ? ".T." : ".F.");
        cSql = cSql + "',system='" + ((bool)oDCsystem.Value ? ".T." : ".F.");
        cSql = cSql + "',allpopl='" + ((bool)oDCallpopl.Value ? ".T." : ".F.");
        cSql = cSql + "',chkdzn='" + ((bool)oDCchkDZN.Value ? ".T." : ".F.");
        cSql = cSql + "',kod_posta='" + SqlText(AllTrim((string)oDCKOD_POSTA.CurrentText));
        // A blank password is stored as an empty string, and any other value is encrypted with
        // Zakryptuj before quoting.
        if (!Empty(oDCheslo.Value))
        {
            uZaver = (string)Zakryptuj(oDCheslo.Value);
        }
        else
        {
            uZaver = "";
        }
        cSql = cSql + "',heslo='" + SqlText(uZaver) + "'";

        // rozne is set only when the server reports that column, which matches how NaplnOkno
        // handles it.
        if (!IsNil(Send(AktServer, "FieldInfo", 1, "rozne")))
        {
            cSql = cSql + ",rozne='" + SqlText(AllTrim((string)oDCROZNE.CurrentText)) + "'";
        }
        cSql = cSql + ",priezvisko='" + SqlText(AllTrim((string)oDCpriezvisko.CurrentText)) + "'";
        cSql = cSql + ",email='" + SqlText(AllTrim((string)oDCemail.CurrentText)) + "'";
        cSql += " where tmst='" + SqlText((string)IVarGet(AktServer, "tmst")) + "'";

        lStav = (bool)Send(this.Owner, "StmtExec", cSql);

        if (!lStav)
        {
            Send(this.Owner, "Rollback");
            return __Usual._NIL;
        }
        Send(this.Owner, "Commit");
        BolaZmena = false;
        return __Usual._NIL;
    }

    /// <summary>
    /// Gets the registry type from the library and stops with the error message when ErrorCode is
    /// not zero. For any result other than the compared value, it picks a file either for the
    /// current library user or by postal code, year, KS and rozdel taken from the form.
    /// </summary>
    [ClipperCallingConvention(new string[] { })]
    public virtual __Usual NastavSpis(params __Usual[] args)
    {
        vs2012lib.ResponseHandling.Response Res;
        Res = Gvs2012LibTrimel.O_DaP.CAVO_VratTypRegistratury();
        if (Res.ErrorCode != 0)
        {
            OZT("Chyba Gvs2012LibFenrevia:O_DaP:CAVO_VratTypRegistratury()", "oResponse:ErrorMessage:" + AllTrim(Res.ErrorMessage));
            return __Usual._NIL;
        }
        if (Upper(Res.Result_String) != "ISSAMO")
        {
            if ((bool)oDCChkSpisSpravca.Value)
            {
                Res = Gvs2012LibTrimel.O_DaP.CAVO_Registratura_VyberSpis(Gvs2012LibTrimel.Uzivatel, null, null, null);
            }
            else
            {
                // Year and rozdel go through Val and are cast to int, so text like "15" gives 15
                // and non-numeric text gives 0.
                Res = Gvs2012LibTrimel.O_DaP.CAVO_Registratura_VyberSpis(oDCKOD_POSTA.Value.ToString().Trim(),
                                                                       (int?)(int)Val((string)oDCSpisRok.Value),
                                                                       (string)oDCSpisKS.Value,
                                                                       (int?)(int)Val((string)oDCSpisRozdel.Value));
            }
            if (Res.ErrorCode != 0)
            {
                OZT("Vyber spis", AllTrim(Res.ErrorMessage));
            }
        }
        return __Usual._NIL;
    }

    /// <summary>
    /// Creates every column and control. The password-related controls start hidden or disabled,
    /// the password edit uses the masked ES_PASSWORD style, and PostInit may replace the default
    /// caption set just before it is called.
    /// </summary>
    [XSharp.Internal.ClipperCallingConvention(new string[] { "oOwner", "oSource", "nResourceID", "uExtra" })]
    public W_Kody(params __Usual[] args) : base(args)
    {
        oDBKOD = new VO.DataColumn(this, "KOD", "KOD");
        oDBKOMENTAR = new VO.DataColumn(this, "KOMENTAR", "KOMENTAR");
        oDBPodmienka = new VO.DataColumn(this, "Podmienka", "Podmienka");
        oDBFyz = new VO.DataColumn(this, "Fyz", "Fyz");
        oDBPrav = new VO.DataColumn(this, "Prav", "Prav");
        oDBIbaCitanie = new VO.DataColumn(this, "IbaCitanie", "IbaCitanie");
        oDBchkDZN = new VO.DataColumn(this, "chkDZN", "chkDZN");
        oDBsqlmeno = new VO.DataColumn(this, "sqlmeno", "sqlmeno");
        oDBKOD_POSTA = new VO.DataColumn(this, "KOD_POSTA", "KOD_POSTA");
        oDBpriezvisko = new VO.DataColumn(this, "priezvisko", "priezvisko");
        oDBtelefon = new VO.DataColumn(this, "telefon", "telefon");
        oDBemail = new VO.DataColumn(this, "email", "email");
        oDCSC_KOD = new VO.FixedText(this, "SC_KOD", "KOD:");
        oDCKOD = new VO.SingleLineEdit(this, "KOD");
        oDCSC_KOD1 = new VO.FixedText(this, "SC_KOD1", "KOD_POSTA:");
        oDCKOD_POSTA = new VO.SingleLineEdit(this, "KOD_POSTA");
        oDCSC_KOMENTAR = new VO.FixedText(this, "SC_KOMENTAR", "KOMENTAR:");
        oDCKOMENTAR = new VO.SingleLineEdit(this, "KOMENTAR");
        oDCSC_KOMENTAR1 = new VO.FixedText(this, "SC_KOMENTAR1", "TELEFON:");
        oDCtelefon = new VO.SingleLineEdit(this, "telefon");
        oDCSC_PODMIENKA = new VO.FixedText(this, "SC_PODMIENKA", "PODMIENKA:");
        oDCPodmienka = new VO.MultiLineEdit(this, "Podmienka");
        oDCFyz = new VO.CheckBox(this, "Fyz", "Fyz");
        oDCPrav = new VO.CheckBox(this, "Prav", "Prav");
        oDCIbaCitanie = new VO.CheckBox(this, "IbaCitanie", "IbaCitanie");
        oDCsystem = new VO.CheckBox(this, "system", "System");
        oDCallpopl = new VO.CheckBox(this, "allpopl", "Allpopl");
        oDCchkDZN = new VO.CheckBox(this, "chkDZN", "ChkDZN");
        oDCFixedText4 = new VO.FixedText(this, "FixedText4", "ROZDEL:");
        oDCrozdel = new VO.SingleLineEdit(this, "rozdel");
        oDCFixedText5 = new VO.FixedText(this, "FixedText5", "SQLMENO:");
        oDCsqlmeno = new VO.SingleLineEdit(this, "sqlmeno");
        oDCSC_KOMENTAR2 = new VO.FixedText(this, "SC_KOMENTAR2", "PRIEZVISKO:");
        oDCpriezvisko = new VO.SingleLineEdit(this, "priezvisko");
        oDCSC_KOMENTAR3 = new VO.FixedText(this, "SC_KOMENTAR3", "EMAIL:");
        oDCemail = new VO.SingleLineEdit(this, "email");
        oDCtxtHesloOld = new VO.FixedText(this, "txtHesloOld", "HesloOld:");
        oDCtxtHesloOld.Hide();
        oDChesloold = new VO.SingleLineEdit(this, "hesloold");
        oDChesloold.Hide();
        oDCtxtHeslo = new VO.FixedText(this, "txtHeslo", "Heslo:");
        oDCtxtHeslo.Hide();
        oDCheslo = new VO.SingleLineEdit(this, "heslo");
        oDCheslo.SetStyle(VOWin32APILibrary.Functions.ES_PASSWORD);
        oDCheslo.Disable();
        oCCbtnHeslo = new VO.PushButton(this, "btnHeslo", "Heslo");
        oCCbtnHeslo.Disable();
        oDCGroupBox1 = new VO.GroupBox(this, "GroupBox1", "GroupBox1");
        oDCGroupBox2 = new VO.GroupBox(this, "GroupBox2", "GroupBox2");
        oCCbtnaddLogin = new VO.PushButton(this, "btnaddLogin", "addLogin");
        oCCbtnaddUser = new VO.PushButton(this, "btnaddUser", "addUser");
        oCCbtnZobrazHeslo = new VO.PushButton(this, "btnZobrazHeslo", "ZobrazHeslo");
        oCCbtnZobrazHeslo.Hide();
        oDCtxtRozne = new VO.FixedText(this, "txtRozne", "Rozne:");
        oDCROZNE = new VO.SingleLineEdit(this, "ROZNE");
        oDCchkKomplex = new VO.CheckBox(this, "chkKomplex", "ChkKomplex");
        oCCNastavSpis = new VO.PushButton(this, "NastavSpis", "NastavSpis");
        oDCTxtSpisRok = new VO.FixedText(this, "TxtSpisRok", "SpisRok:");
        oDCSpisRok = new VO.SingleLineEdit(this, "SpisRok");
        oDCTxtSpisKS = new VO.FixedText(this, "TxtSpisKS", "SpisKS:");
        oDCSpisKS = new VO.SingleLineEdit(this, "SpisKS");
        oDCTxtSpisRozdel = new VO.FixedText(this, "TxtSpisRozdel", "SpisRozdel:");
        oDCSpisRozdel = new VO.SingleLineEdit(this, "SpisRozdel");
        oDCChkSpisSpravca = new VO.CheckBox(this, "ChkSpisSpravca", "ChkSpisSpravca");
        oDCtxtZobrazHeslo = new VO.FixedText(this, "txtZobrazHeslo", "ZobrazHeslo:");
        oDCtxtZobrazHeslo.Hide();
        Caption = "[[Kódy]";
        PostInit(args);
    }
}
