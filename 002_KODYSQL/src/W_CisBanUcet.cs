/*
 * A form edits the rows of a bank-account code table through SQL statements that go to the owner
 * window. One window type plays two roles, chosen in PostInit by whether a fourth argument
 * arrives. Without it, the window is a browse list. With it, the window is an edit form whose
 * oAktBrowser is the list window that opened it. The edit form reads the list's current row into
 * its edit controls through NaplnOkno and writes them back with TableUpdate. The BolaZmena flag
 * links PreValidate, the navigation and close handlers, and TableUpdate: unsaved edits block
 * moving off the row or closing the form.
 */
using System;
using System.Linq;
using XSharp;
using XSharp.Internal;
#pragma warning disable 1591

/// <summary>
/// The W_CisBanUcet class.
/// </summary>
public partial class W_CisBanUcet : DataWindow_Extended
{
    /// <summary>
    /// These three values are the Windows message-box flags used by the TextBox prompts. A type of
    /// 4 + 32 = 36 gives Yes/No buttons with a question icon, and Show returns 6 when Yes is
    /// chosen.
    /// </summary>
    private const int BUTTONYESNO = 4;
    private const int BOXICONQUESTIONMARK = 32;
    private const int IDYES = 6;

    #region Fields
    /// <summary>
    /// Data columns bound by name to the server fields. They are created in the constructor before
    /// PostInit runs.
    /// </summary>
    protected VO.DataColumn
        oDBDatPlatDo,
        oDBDatPlatOd,
        oDBRozdel,
        oDBKS,
        oDBBIC,
        oDBNazovBanky,
        oDBPobockaBanky,
        oDBUcet,
        oDBIBAN,
        oDBKonSym,
        oDBKod,
        oDBOsobaPrav,
        oDBDruhDokladu;
    /// <summary>
    /// Edit controls that NaplnOkno fills and TableUpdate reads. They stay read-only until
    /// EnableControls is called on the edit form.
    /// </summary>
    protected VO.SingleLineEdit
        oDCKS,
        oDCRozdel,
        oDCKod,
        oDCOsobaPrav,
        oDCDruhDokladu,
        oDCUcet,
        oDCIBAN,
        oDCBIC,
        oDCNazovBanky,
        oDCPobockaBanky,
        oDCKonSym,
        oDCDatPlatOd,
        oDCDatPlatDo;
    protected VO.FixedText
        oDCTXT_KS,
        oDCTXT_Rozdel,
        oDCTXT_Ucet,
        oDCTXT_DatPlatDo,
        oDCTXT_DatPlatOd,
        oDCTXT_IBAN,
        oDCTXT_BIC,
        oDCTXT_NazovBanky,
        oDCTXT_PobockaBanky,
        oDCTXT_KonSym,
        oDCTXT_Kod,
        oDCTXT_OsobaPrav,
        oDCTXT_DruhDokladu;
    /// <summary>
    /// Table name spliced into every INSERT, UPDATE and DELETE statement. PostInit sets it, so
    /// those methods need PostInit to have run first.
    /// </summary>
    protected string NazovTabulky;
    /// <summary>
    /// Window whose server supplies the row being edited. PostInit sets it only in edit mode. In
    /// browse mode it stays null, so BrowserServer, AktField and NaplnOkno are usable only on the
    /// edit form.
    /// </summary>
    protected object oAktBrowser;
    /// <summary>
    /// Set to true by PreValidate on the edit form. Only a successful TableUpdate clears it. While
    /// it is true, navigation, OK and Opustiť keep the form on the current row.
    /// </summary>
    protected bool BolaZmena;
    #endregion

    #region Properties
    /// <summary>
    /// Each property reads or writes the server field of the same name through FIELDGET/FIELDPUT,
    /// building the symbol anew on every access.
    /// </summary>
    public virtual __Usual DatPlatDo { get { return this.FIELDGET(new __Symbol("DATPLATDO")); } set { this.FIELDPUT(new __Symbol("DATPLATDO"), value); } }
    public virtual __Usual DatPlatOd { get { return this.FIELDGET(new __Symbol("DATPLATOD")); } set { this.FIELDPUT(new __Symbol("DATPLATOD"), value); } }
    public virtual __Usual Rozdel { get { return this.FIELDGET(new __Symbol("ROZDEL")); } set { this.FIELDPUT(new __Symbol("ROZDEL"), value); } }
    public virtual __Usual KS { get { return this.FIELDGET(new __Symbol("KS")); } set { this.FIELDPUT(new __Symbol("KS"), value); } }
    public virtual __Usual Cislo { get { return this.FIELDGET(new __Symbol("CISLO")); } set { this.FIELDPUT(new __Symbol("CISLO"), value); } }
    public virtual __Usual Text { get { return this.FIELDGET(new __Symbol("TEXT")); } set { this.FIELDPUT(new __Symbol("TEXT"), value); } }
    public virtual __Usual BIC { get { return this.FIELDGET(new __Symbol("BIC")); } set { this.FIELDPUT(new __Symbol("BIC"), value); } }
    public virtual __Usual NazovBanky { get { return this.FIELDGET(new __Symbol("NAZOVBANKY")); } set { this.FIELDPUT(new __Symbol("NAZOVBANKY"), value); } }
    public virtual __Usual PobockaBanky { get { return this.FIELDGET(new __Symbol("POBOCKABANKY")); } set { this.FIELDPUT(new __Symbol("POBOCKABANKY"), value); } }
    public virtual __Usual Ucet { get { return this.FIELDGET(new __Symbol("UCET")); } set { this.FIELDPUT(new __Symbol("UCET"), value); } }
    public virtual __Usual IBAN { get { return this.FIELDGET(new __Symbol("IBAN")); } set { this.FIELDPUT(new __Symbol("IBAN"), value); } }
    public virtual __Usual KonSym { get { return this.FIELDGET(new __Symbol("KONSYM")); } set { this.FIELDPUT(new __Symbol("KONSYM"), value); } }
    public virtual __Usual Kod { get { return this.FIELDGET(new __Symbol("KOD")); } set { this.FIELDPUT(new __Symbol("KOD"), value); } }
    public virtual __Usual OsobaPrav { get { return this.FIELDGET(new __Symbol("OSOBAPRAV")); } set { this.FIELDPUT(new __Symbol("OSOBAPRAV"), value); } }
    public virtual __Usual DruhDokladu { get { return this.FIELDGET(new __Symbol("DRUHDOKLADU")); } set { this.FIELDPUT(new __Symbol("DRUHDOKLADU"), value); } }
    #endregion

    /// <summary>
    /// Late-bound wrapper around the global progress window. Info shows a message on it, and Hide
    /// clears it.
    /// </summary>
    private static __Usual Hodiny
    {
        get { return new __Usual(KODYGlobal.Functions.oHodinyOkno); }
    }

    private __Usual BrowserServer
    {
        // Fetches the "server" instance variable of the parent window by name at run time. It
        // fails if oAktBrowser is null.
        get { return XSharp.RT.Functions.IVarGet(oAktBrowser, "server"); }
    }

    private __Usual AktField(string name)
    {
        return Field(BrowserServer, name);
    }

    /// <summary>
    /// Reads any instance variable by name, such as a column ("KS"), "EOF", "BOF" or "RecCount".
    /// The lookup is late-bound, so a misspelled name fails only at run time.
    /// </summary>
    private static __Usual Field(__Usual server, string name)
    {
        return XSharp.RT.Functions.IVarGet(__Usual.ToObject(server), name);
    }

    private static __Usual LateSend(__Usual target, string method, params __Usual[] args)
    {
        return XSharp.RT.Functions.__InternalSend(target, method, args);
    }

    private static string SqlText(string value)
    {
        // Doubles each apostrophe so a value stays inside its SQL quotes, for example a'b becomes
        // a''b. A null value passes through unchanged.
        return value == null ? value : value.Replace("'", "''");
    }

    [ClipperCallingConvention(new string[] { "oWindow", "iCtlID", "oServer", "uExtra" })]
    public override __Usual PostInit(params __Usual[] args)
    {
        // The fourth Clipper argument is uExtra. Missing or short argument lists are treated as
        // NIL, which selects browse mode.
        __Usual uExtra = (args != null && args.Length >= 4) ? args[3] : __Usual._NIL;

        NazovTabulky = "CisBanUcet";

        // NIL means a plain list window: it gets the update menu and the standard browse style.
        // Otherwise uExtra is the list window, and this instance becomes the single-record edit
        // form for the list's current row.
        if (__Usual.__InexactEquals(uExtra, __Usual._NIL))
        {
            this.Menu = new __Usual(new Z_UPDATEMENU());
            LateSend(this.Browser, "SetStandardStyle", 0);
        }
        else
        {
            oAktBrowser = __Usual.ToObject(uExtra);
            this.ViewAs(new __Symbol("FORMVIEW"));
            this.Menu = new __Usual(new UHRMENU());
            // PreValidate compares against this exact caption to tell the edit form from the list.
            // Both strings must change together.
            this.Caption = "[[Číselník-Bankové účty-oprava]";
            NaplnOkno();
        }

        return __Usual._NIL;
    }

    [ClipperCallingConvention(new string[] { })]
    public override __Usual PreValidate(params __Usual[] args)
    {
        // Any validation on the edit form marks the row as changed. The list window has a
        // different caption, so validation there never sets the flag.
        base.PreValidate();
        if (__Usual.__InexactEquals(this.Caption, "[[Číselník-Bankové účty-oprava]"))
        {
            BolaZmena = true;
        }
        return __Usual._NIL;
    }

    [ClipperCallingConvention(new string[] { })]
    public virtual __Usual _Dopredu(params __Usual[] args)
    {
        LateSend(Hodiny, "Info", "     >>", " ");
        // Pending edits are saved before moving. A successful TableUpdate clears BolaZmena, so the
        // check below tells whether the save worked.
        if (BolaZmena)
        {
            TableUpdate();
            LateSend(this.Menu, "DisableItem", 191);
            LateSend(this.Owner, "commit");
        }
        if (BolaZmena)  // zmena sa nezapisala: ostava na vete
        {
            LateSend(Hodiny, "Hide");
            return __Usual._NIL;
        }
        // Skips the list's server, not this form's own server, then refills the controls from the
        // new row.
        LateSend(BrowserServer, "skip");
        LateSend(Hodiny, "Hide");
        // Past the last row, it beeps and steps back one, so the form keeps showing the last valid
        // row.
        if ((bool)AktField("EOF"))
        {
            XSharp.RT.Functions.Tone(100u, 3u);
            LateSend(BrowserServer, "skip", -1);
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
        // Clears the global sort and filter strings before closing, so the next query does not
        // inherit them.
        KODYGlobal.Functions.SQL_BYORDER = "";
        KODYGlobal.Functions.UnicavoFilter = "";

        this.EndWindow();
        return __Usual._NIL;
    }

    [ClipperCallingConvention(new string[] { })]
    public virtual __Usual _Späť(params __Usual[] args)
    {
        // Mirrors _Dopredu but moves backwards, disabling menu item 192 instead of 191.
        LateSend(Hodiny, "Info", "     <<", " ");
        if (BolaZmena)
        {
            TableUpdate();
            LateSend(this.Menu, "DisableItem", 192);
            LateSend(this.Owner, "commit");
        }
        if (BolaZmena)  // zmena sa nezapisala: ostava na vete
        {
            LateSend(Hodiny, "Hide");
            return __Usual._NIL;
        }
        LateSend(BrowserServer, "skip", -1);
        LateSend(Hodiny, "Hide");
        // At BOF it only beeps. It does not skip forward, and the controls keep the old values.
        if ((bool)AktField("BOF"))
        {
            XSharp.RT.Functions.Tone(100u, 3u);
        }
        else
        {
            NaplnOkno();
            this.StavRiadok(new __Usual(oAktBrowser));
        }
        return __Usual._NIL;
    }

    [ClipperCallingConvention(new string[] { })]
    public override __Usual OK(params __Usual[] args)
    {
        // Captures the row's tmst before saving, so the parent can be reopened with that key after
        // this form closes.
        __Usual cId = AktField("tmst");

        LateSend(Hodiny, "Info", "OK", AktField("Name"));
        TableUpdate();
        LateSend(this.Owner, "Commit");
        LateSend(Hodiny, "Hide");
        // A failed UPDATE leaves BolaZmena set. The form stays open, and the parent is not
        // reopened.
        if (BolaZmena)  // zmena sa nezapisala: okno ostava otvorene
        {
            return __Usual._NIL;
        }
        this.EndWindow(true);
        LateSend(new __Usual(oAktBrowser), "ReOpen", __Usual._NIL, cId);

        return __Usual._NIL;
    }

    [ClipperCallingConvention(new string[] { })]
    public virtual __Usual Opustiť(params __Usual[] args)
    {
        VO.TextBox oMsg;
        // With unsaved edits, the user must confirm. Yes rolls back the owner's transaction and
        // closes; No keeps the form open. Without edits, it closes straight away and shows the
        // list again.
        if (BolaZmena)
        {
            oMsg = new VO.TextBox(this.Owner, "Varovanie", "Chceš skutočne návrat bez zápisu ?");
            oMsg.Type = BUTTONYESNO + BOXICONQUESTIONMARK;
            if (oMsg.Show() == IDYES)
            {
                LateSend(this.Owner, "Rollback");
            }
            else
            {
                return __Usual._NIL;
            }
        }
        this.EndWindow();
        LateSend(new __Usual(oAktBrowser), "show");
        return new __Usual(this);
    }

    [ClipperCallingConvention(new string[] { })]
    public virtual __Usual Rôzne_Nová_veta(params __Usual[] args)
    {
        string cId = "";

        // TableInsert returns the new row's tmst, or "" when the statement failed or no timestamp
        // came back from ZistiTimeStamp. An empty value stops the flow and rolls back.
        cId = (string)TableInsert();
        if (string.IsNullOrEmpty(cId))
        {
            LateSend(this.Owner, "Rollback");
            return __Usual._NIL;
        }
        LateSend(this.Owner, "Commit");

        // Reopens this list positioned by the new tmst, so Rôzne_Oprava below edits the row just
        // inserted.
        this.ReOpen(__Usual._NIL, cId);

        Rôzne_Oprava();

        return new __Usual(this);
    }

    [ClipperCallingConvention(new string[] { })]
    public virtual __Usual Rôzne_Oprava(params __Usual[] args)
    {
        __Usual oTmp;
        // BOF and EOF together mean the server has no rows, so there is nothing to edit.
        if ((bool)Field(this.Server, "BOF") && (bool)Field(this.Server, "EOF"))
        {
            TELNEREL.Functions.OZT("Oznam", "Prázdny výber");
            return __Usual._NIL;
        }

        // Passing this window as uExtra makes the new instance an edit form whose oAktBrowser is
        // this list. The edit form then reads and skips this list's server.
        oTmp = new __Usual(new W_CisBanUcet(this.Owner, __Usual._NIL, __Usual._NIL, new __Usual(this)));
        // Registers the edit form as the current window in a global, then applies the shared popup
        // size and position before making its controls writable and showing it.
        KODYGlobal.Functions.oAktualneOkno = __Usual.ToObject(oTmp);
        XSharp.RT.Functions.IVarPut(__Usual.ToObject(oTmp), "Size", new __Usual(KODYGlobal.Functions.G_POPL_SIZE));
        XSharp.RT.Functions.IVarPut(__Usual.ToObject(oTmp), "Origin", new __Usual(KODYGlobal.Functions.G_POPL_POINT));
        LateSend(oTmp, "EnableControls");
        LateSend(oTmp, "show");
        return new __Usual(this);
    }

    [ClipperCallingConvention(new string[] { })]
    public virtual __Usual Rôzne_Vymaž_vetu(params __Usual[] args)
    {
        // TableDelete does its own confirmation, commit and repositioning.
        TableDelete();
        return __Usual._NIL;
    }

    [ClipperCallingConvention(new string[] { })]
    public virtual __Usual NaplnOkno(params __Usual[] args)
    {
        // Copies the current row of the list's server into the edits, trimmed. Rozdel, Kod,
        // OsobaPrav and DruhDokladu may be NIL and then show as "". The other fields are cast to
        // string directly, so they are expected to be non-NIL.
        oDCKS.Value = XSharp.Core.Functions.AllTrim((string)AktField("KS"));
        oDCRozdel.Value = __Usual.__InexactEquals(AktField("Rozdel"), __Usual._NIL) ? "" : XSharp.Core.Functions.AllTrim((string)AktField("Rozdel"));
        oDCKod.Value = __Usual.__InexactEquals(AktField("Kod"), __Usual._NIL) ? "" : XSharp.Core.Functions.AllTrim((string)AktField("Kod"));
        oDCOsobaPrav.Value = __Usual.__InexactEquals(AktField("OsobaPrav"), __Usual._NIL) ? "" : XSharp.Core.Functions.AllTrim((string)AktField("OsobaPrav"));
        oDCDruhDokladu.Value = __Usual.__InexactEquals(AktField("DruhDokladu"), __Usual._NIL) ? "" : XSharp.Core.Functions.AllTrim((string)AktField("DruhDokladu"));
        oDCUcet.Value = XSharp.Core.Functions.AllTrim((string)AktField("Ucet"));
        oDCIBAN.Value = XSharp.Core.Functions.AllTrim((string)AktField("IBAN"));
        oDCBIC.Value = XSharp.Core.Functions.AllTrim((string)AktField("BIC"));
        oDCNazovBanky.Value = XSharp.Core.Functions.AllTrim((string)AktField("NazovBanky"));
        oDCPobockaBanky.Value = XSharp.Core.Functions.AllTrim((string)AktField("PobockaBanky"));
        oDCKonSym.Value = XSharp.Core.Functions.AllTrim((string)AktField("KonSym"));
        oDCDatPlatOd.Value = XSharp.Core.Functions.AllTrim((string)AktField("DatPlatOd"));
        oDCDatPlatDo.Value = XSharp.Core.Functions.AllTrim((string)AktField("DatPlatDo"));

        return __Usual._NIL;
    }

    [ClipperCallingConvention(new string[] { })]
    public virtual __Usual TableInsert(params __Usual[] args)
    {
        string cSqlString;
        string cId = "";
        bool lOK;

        string cKS;
        string cRozdel;
        string cKod;
        string cOsobaPrav;
        string cDruhDokladu;
        string cUcet;
        string cIBAN;
        string cBIC;
        string cNazovBanky;
        string cPobockaBanky;
        string cKonSym;
        string cDatPlatOd;
        string cDatPlatDo;

        // The values come from the current row of this window's own server, not from the edit
        // controls, so a new row starts as a copy of the selected one.
        cKS = XSharp.Core.Functions.AllTrim((string)Field(this.Server, "KS"));
        cRozdel = XSharp.Core.Functions.AllTrim((string)Field(this.Server, "Rozdel"));
        cKod = XSharp.Core.Functions.AllTrim((string)Field(this.Server, "Kod"));
        cOsobaPrav = XSharp.Core.Functions.AllTrim((string)Field(this.Server, "OsobaPrav"));
        cDruhDokladu = XSharp.Core.Functions.AllTrim((string)Field(this.Server, "DruhDokladu"));
        cUcet = XSharp.Core.Functions.AllTrim((string)Field(this.Server, "Ucet"));
        cIBAN = XSharp.Core.Functions.AllTrim((string)Field(this.Server, "IBAN"));
        cBIC = XSharp.Core.Functions.AllTrim((string)Field(this.Server, "BIC"));
        cNazovBanky = XSharp.Core.Functions.AllTrim((string)Field(this.Server, "NazovBanky"));
        cPobockaBanky = XSharp.Core.Functions.AllTrim((string)Field(this.Server, "PobockaBanky"));
        cKonSym = XSharp.Core.Functions.AllTrim((string)Field(this.Server, "KonSym"));
        // Validity starts today in dd.MM.yyyy format, and the end date is left empty.
        cDatPlatOd = XSharp.RT.Functions.Date().ToString("dd.MM.yyyy");
        cDatPlatDo = "";

        // The four optional columns become SQL NULL when empty and a quoted, escaped literal
        // otherwise. The remaining columns are always sent as quoted strings, possibly ''.
        if (string.IsNullOrEmpty(cRozdel))
        {
            cRozdel = "NULL";
        }
        else
        {
            cRozdel = "'" + SqlText(cRozdel) + "'";
        }

        if (string.IsNullOrEmpty(cKod))
        {
            cKod = "NULL";
        }
        else
        {
            cKod = "'" + SqlText(cKod) + "'";
        }

        if (string.IsNullOrEmpty(cOsobaPrav))
        {
            cOsobaPrav = "NULL";
        }
        else
        {
            cOsobaPrav = "'" + SqlText(cOsobaPrav) + "'";
        }

        if (string.IsNullOrEmpty(cDruhDokladu))
        {
            cDruhDokladu = "NULL";
        }
        else
        {
            cDruhDokladu = "'" + SqlText(cDruhDokladu) + "'";
        }

        // The owner supplies the key for the tmst column. If it returns nothing, the SQL Server
        // expression Convert(Char(24),current_timestamp,113) generates one on the server side. In
        // that case cId stays "" and the method returns "".
        cId = (string)LateSend(this.Owner, "ZistiTimeStamp");

        // The VALUES list is positional, with no column names. Its order, starting with tmst and
        // then KS through DatPlatDo, must match the table's column order exactly.
        cSqlString = "INSERT into " + NazovTabulky + " Values (";

        if (string.IsNullOrEmpty(cId))
        {
            cSqlString += "Convert(Char(24),current_timestamp,113),";
        }
        else
        {
            cSqlString += "'" + SqlText(cId) + "',";
        }

        cSqlString += "'" + SqlText(cKS) + "'" +
                      "," + cRozdel +
                      "," + cKod +
                      "," + cOsobaPrav +
                      "," + cDruhDokladu +
                      ",'" + SqlText(cUcet) + "'" +
                      ",'" + SqlText(cIBAN) + "'" +
                      ",'" + SqlText(cBIC) + "'" +
                      ",'" + SqlText(cNazovBanky) + "'" +
                      ",'" + SqlText(cPobockaBanky) + "'" +
                      ",'" + SqlText(cKonSym) + "'" +
                      ",'" + SqlText(cDatPlatOd) + "'" +
                      ",'" + SqlText(cDatPlatDo) + "'";

        cSqlString += ")";

        // StmtExec returns a logical success flag. On failure the transaction is rolled back and
        // "" is returned.
        lOK = (bool)LateSend(this.Owner, "StmtExec", cSqlString);

        if (!lOK)
        {
            LateSend(this.Owner, "Rollback");
            return "";
        }

        return cId;
    }

    [ClipperCallingConvention(new string[] { })]
    public virtual __Usual TableUpdate(params __Usual[] args)
    {
        string cSqlString;
        bool lOK;

        string cKS;
        string cRozdel;
        string cKod;
        string cOsobaPrav;
        string cDruhDokladu;
        string cUcet;
        string cIBAN;
        string cBIC;
        string cNazovBanky;
        string cPobockaBanky;
        string cKonSym;
        string cDatPlatOd;
        string cDatPlatDo;

        // Values are taken from what is typed in the edits (CurrentText), not from the server, so
        // unsaved typing is included.
        cKS = XSharp.Core.Functions.AllTrim((string)oDCKS.CurrentText);
        cRozdel = XSharp.Core.Functions.AllTrim((string)oDCRozdel.CurrentText);
        cKod = XSharp.Core.Functions.AllTrim((string)oDCKod.CurrentText);
        cOsobaPrav = XSharp.Core.Functions.AllTrim((string)oDCOsobaPrav.CurrentText);
        cDruhDokladu = XSharp.Core.Functions.AllTrim((string)oDCDruhDokladu.CurrentText);
        cUcet = XSharp.Core.Functions.AllTrim((string)oDCUcet.CurrentText);
        cIBAN = XSharp.Core.Functions.AllTrim((string)oDCIBAN.CurrentText);
        cBIC = XSharp.Core.Functions.AllTrim((string)oDCBIC.CurrentText);
        cNazovBanky = XSharp.Core.Functions.AllTrim((string)oDCNazovBanky.CurrentText);
        cPobockaBanky = XSharp.Core.Functions.AllTrim((string)oDCPobockaBanky.CurrentText);
        cKonSym = XSharp.Core.Functions.AllTrim((string)oDCKonSym.CurrentText);
        // The date edits are not trimmed, so the blank-mask test below sees the full mask text.
        cDatPlatOd = (string)oDCDatPlatOd.CurrentText;
        cDatPlatDo = (string)oDCDatPlatDo.CurrentText;

        if (string.IsNullOrEmpty(cRozdel))
        {
            cRozdel = "NULL";
        }
        else
        {
            cRozdel = "'" + SqlText(cRozdel) + "'";
        }

        if (string.IsNullOrEmpty(cKod))
        {
            cKod = "NULL";
        }
        else
        {
            cKod = "'" + SqlText(cKod) + "'";
        }

        if (string.IsNullOrEmpty(cOsobaPrav))
        {
            cOsobaPrav = "NULL";
        }
        else
        {
            cOsobaPrav = "'" + SqlText(cOsobaPrav) + "'";
        }

        if (string.IsNullOrEmpty(cDruhDokladu))
        {
            cDruhDokladu = "NULL";
        }
        else
        {
            cDruhDokladu = "'" + SqlText(cDruhDokladu) + "'";
        }

        // An untouched date mask "  .  .    " is stored as an empty string.
        if (XSharp.RT.Functions.__StringEquals(cDatPlatOd, "  .  .    "))
        {
            cDatPlatOd = "";
        }

        if (XSharp.RT.Functions.__StringEquals(cDatPlatDo, "  .  .    "))
        {
            cDatPlatDo = "";
        }

        cSqlString = "UPDATE " + NazovTabulky + " SET";
        cSqlString += " KS='" + SqlText(cKS) + "'";
        cSqlString += ",Rozdel=" + cRozdel;
        cSqlString += ",Kod=" + cKod;
        cSqlString += ",OsobaPrav=" + cOsobaPrav;
        cSqlString += ",DruhDokladu=" + cDruhDokladu;
        cSqlString += ",Ucet='" + SqlText(cUcet) + "'";
        cSqlString += ",IBAN='" + SqlText(cIBAN) + "'";
        cSqlString += ",BIC='" + SqlText(cBIC) + "'";
        cSqlString += ",NazovBanky='" + SqlText(cNazovBanky) + "'";
        cSqlString += ",PobockaBanky='" + SqlText(cPobockaBanky) + "'";
        cSqlString += ",KonSym='" + SqlText(cKonSym) + "'";
        cSqlString += ",DatPlatOd='" + SqlText(cDatPlatOd) + "'";
        cSqlString += ",DatPlatDo='" + SqlText(cDatPlatDo) + "'";
        // The row is identified by the tmst of the list server's current row. If that row moved, a
        // different record would be updated.
        cSqlString += " WHERE tmst='" + SqlText((string)AktField("tmst")) + "'";

        // On failure it rolls back and returns with BolaZmena still true. Callers rely on that to
        // stay on the row.
        lOK = (bool)LateSend(this.Owner, "StmtExec", cSqlString);

        if (!lOK)
        {
            LateSend(this.Owner, "Rollback");
            return __Usual._NIL;
        }

        LateSend(this.Owner, "Commit");
        BolaZmena = false;
        return __Usual._NIL;
    }

    [ClipperCallingConvention(new string[] { })]
    public virtual __Usual TableDelete(params __Usual[] args)
    {
        string cStmt = "";
        string cTSV = "";
        string cC = "";
        bool lOK;
        VO.TextBox oMsg;

        oMsg = new VO.TextBox(this.Owner, "Vymazanie", "Skutocne chceš vymazať ?");
        oMsg.Type = BUTTONYESNO + BOXICONQUESTIONMARK;
        if (oMsg.Show() != IDYES)
        {
            return __Usual._NIL;
        }

        // Remembers the key of the row to delete, then looks one row ahead to choose where to
        // reposition afterwards.
        cTSV = (string)Field(this.Server, "tmst");
        LateSend(this.Server, "skip");

        if (!(bool)Field(this.Server, "EOF"))
        {
            cC = (string)Field(this.Server, "tmst");
            // Steps back so the server is again on the row being deleted.
            LateSend(this.Server, "skip", -1);
        }
        else
        {
            // After the last row, there is no next key. "EOF" is then passed to ReOpen as the
            // position value.
            cC = "EOF";
        }

        cStmt = "DELETE from " + NazovTabulky +
                " where tmst='" + SqlText(cTSV) + "'";

        lOK = (bool)LateSend(this.Owner, "StmtExec", cStmt);
        if (!lOK)
        {
            LateSend(this.Owner, "Rollback");
            return __Usual._NIL;
        }
        LateSend(this.Owner, "Commit");
        // If the server reports no records, the window closes through _Návrat. Otherwise it
        // reopens at the row that followed the deleted one.
        if (Field(this.Server, "RecCount") == 0)
        {
            _Návrat();
            return __Usual._NIL;
        }
        this.ReOpen(__Usual._NIL, cC);
        return __Usual._NIL;
    }

    [ClipperCallingConvention(new string[] { })]
    public virtual __Usual EnableControls(params __Usual[] args)
    {
        // Edit controls start read-only. Rôzne_Oprava calls this late-bound on the new edit form
        // before showing it.
        oDCKS.ReadOnly = false;
        oDCRozdel.ReadOnly = false;
        oDCKod.ReadOnly = false;
        oDCOsobaPrav.ReadOnly = false;
        oDCDruhDokladu.ReadOnly = false;
        oDCUcet.ReadOnly = false;
        oDCIBAN.ReadOnly = false;
        oDCBIC.ReadOnly = false;
        oDCNazovBanky.ReadOnly = false;
        oDCPobockaBanky.ReadOnly = false;
        oDCKonSym.ReadOnly = false;
        oDCDatPlatOd.ReadOnly = false;
        oDCDatPlatDo.ReadOnly = false;

        return __Usual._NIL;
    }

    [XSharp.Internal.ClipperCallingConvention(new string[] { "oOwner", "oSource", "nResourceID", "uExtra" })]
    public W_CisBanUcet(params __Usual[] args) : base(args)
    {
        // The columns and controls must exist before PostInit, which may call NaplnOkno and write
        // into the edits.
        oDBDatPlatDo = new VO.DataColumn(this, "DatPlatDo", "DatPlatDo");
        oDBDatPlatOd = new VO.DataColumn(this, "DatPlatOd", "DatPlatOd");
        oDBRozdel = new VO.DataColumn(this, "Rozdel", "Rozdel");
        oDBKS = new VO.DataColumn(this, "KS", "KS");
        oDBBIC = new VO.DataColumn(this, "BIC", "BIC");
        oDBNazovBanky = new VO.DataColumn(this, "NazovBanky", "NazovBanky");
        oDBPobockaBanky = new VO.DataColumn(this, "PobockaBanky", "PobockaBanky");
        oDBUcet = new VO.DataColumn(this, "Ucet", "Ucet");
        oDBIBAN = new VO.DataColumn(this, "IBAN", "IBAN");
        oDBKonSym = new VO.DataColumn(this, "KonSym", "KonSym");
        oDBKod = new VO.DataColumn(this, "Kod", "Kod");
        oDBOsobaPrav = new VO.DataColumn(this, "OsobaPrav", "OsobaPrav");
        oDBDruhDokladu = new VO.DataColumn(this, "DruhDokladu", "DruhDokladu");
        oDCTXT_KS = new VO.FixedText(this, "TXT_KS", "KS:");
        oDCKS = new VO.SingleLineEdit(this, "KS");
        oDCTXT_Rozdel = new VO.FixedText(this, "TXT_Rozdel", "Rozdel:");
        oDCRozdel = new VO.SingleLineEdit(this, "Rozdel");
        oDCTXT_Kod = new VO.FixedText(this, "TXT_Kod", "Kod:");
        oDCKod = new VO.SingleLineEdit(this, "Kod");
        oDCTXT_OsobaPrav = new VO.FixedText(this, "TXT_OsobaPrav", "OsobaPrav:");
        oDCOsobaPrav = new VO.SingleLineEdit(this, "OsobaPrav");
        oDCTXT_DruhDokladu = new VO.FixedText(this, "TXT_DruhDokladu", "DruhDokladu:");
        oDCDruhDokladu = new VO.SingleLineEdit(this, "DruhDokladu");
        oDCTXT_Ucet = new VO.FixedText(this, "TXT_Ucet", "Ucet:");
        oDCUcet = new VO.SingleLineEdit(this, "Ucet");
        oDCTXT_IBAN = new VO.FixedText(this, "TXT_IBAN", "IBAN:");
        oDCIBAN = new VO.SingleLineEdit(this, "IBAN");
        oDCTXT_BIC = new VO.FixedText(this, "TXT_BIC", "BIC:");
        oDCBIC = new VO.SingleLineEdit(this, "BIC");
        oDCTXT_NazovBanky = new VO.FixedText(this, "TXT_NazovBanky", "NazovBanky:");
        oDCNazovBanky = new VO.SingleLineEdit(this, "NazovBanky");
        oDCTXT_PobockaBanky = new VO.FixedText(this, "TXT_PobockaBanky", "PobockaBanky:");
        oDCPobockaBanky = new VO.SingleLineEdit(this, "PobockaBanky");
        oDCTXT_KonSym = new VO.FixedText(this, "TXT_KonSym", "KonSym:");
        oDCKonSym = new VO.SingleLineEdit(this, "KonSym");
        oDCTXT_DatPlatOd = new VO.FixedText(this, "TXT_DatPlatOd", "DatPlatOd:");
        oDCDatPlatOd = new VO.SingleLineEdit(this, "DatPlatOd");
        oDCTXT_DatPlatDo = new VO.FixedText(this, "TXT_DatPlatDo", "DatPlatDo:");
        oDCDatPlatDo = new VO.SingleLineEdit(this, "DatPlatDo");
        // This is the list caption. PostInit overwrites it in edit mode, and PreValidate relies on
        // the two captions being different.
        Caption = "[[Číselník-Bankové účty]";
        PostInit(args);
    }
}
