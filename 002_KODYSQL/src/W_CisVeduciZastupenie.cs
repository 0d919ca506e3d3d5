/*
 * Provides both a browse window and an edit form for the CisVeduciZastupenie SQL table, built on
 * DataWindow_Extended. Constructed without a fourth argument, it is a browse window. Rôzne_Oprava
 * opens a second instance and passes itself as that argument; PostInit stores it in oAktBrowser
 * and turns the new instance into a form bound to the browser's current row. The form fills its
 * controls with NaplnOkno, PreValidate sets BolaZmena on edits, and TableUpdate writes the edits
 * back before the form moves, closes or confirms. Inserts, updates and deletes run as SQL text
 * through the owner's StmtExec, the owner gets Commit or Rollback, and rows are located by their
 * tmst column.
 */
using XSharp;
public partial class W_CisVeduciZastupenie : DataWindow_Extended
{
    /// <summary>
    /// Data columns bound to the table fields of the same name; the constructor creates them before
    /// any of the controls.
    /// </summary>
    protected VO.DataColumn oDBID;
    protected VO.DataColumn oDBID_CisVeduci;
    protected VO.DataColumn oDBKS;
    protected VO.DataColumn oDBRozdel;
    protected VO.DataColumn oDBKod;
    protected VO.DataColumn oDBOsobaPrav;
    protected VO.DataColumn oDBDruhDokladu;
    protected VO.DataColumn oDBMeno;
    protected VO.DataColumn oDBFunkcia;
    protected VO.DataColumn oDBDatPlatOd;
    protected VO.DataColumn oDBDatPlatDo;
    protected VO.DataColumn oDBObrPodp;
    protected VO.DataColumn oDBObrPecat;
    protected VO.FixedText oDCTXT_KS;
    /// <summary>
    /// Edit controls that NaplnOkno fills and TableUpdate reads back; EnableControls clears
    /// ReadOnly on all of them except oDCID.
    /// </summary>
    protected VO.SingleLineEdit oDCID;
    protected VO.SingleLineEdit oDCID_CisVeduci;
    protected VO.SingleLineEdit oDCKS;
    protected VO.SingleLineEdit oDCRozdel;
    protected VO.SingleLineEdit oDCKod;
    protected VO.SingleLineEdit oDCOsobaPrav;
    protected VO.SingleLineEdit oDCDruhDokladu;
    protected VO.MultiLineEdit oDCMeno;
    protected VO.MultiLineEdit oDCFunkcia;
    protected VO.SingleLineEdit oDCDatPlatOd;
    protected VO.SingleLineEdit oDCDatPlatDo;
    protected VO.SingleLineEdit oDCObrPodp;
    protected VO.SingleLineEdit oDCObrPecat;
    protected VO.FixedText oDCTXT_Rozdel;
    protected VO.FixedText oDCTXT_OsobaPrav;
    protected VO.FixedText oDCTxt_ID;
    protected VO.FixedText oDCTXT_ObrPecat;
    protected VO.FixedText oDCTXT_ObrPodpis;
    protected VO.FixedText oDCTXT_DatPlatDo;
    protected VO.FixedText oDCTXT_DatPlatOd;
    protected VO.FixedText oDCTXT_Funkcia;
    protected VO.FixedText oDCTXT_Meno;
    protected VO.FixedText oDCTXT_DruhDokladu;
    protected VO.FixedText oDCTXT_Kod;
    protected VO.FixedText oDCTxt_ID_CisVeduci;
    /// <summary>
    /// Table name spliced into every INSERT, UPDATE and DELETE statement; set in PostInit.
    /// </summary>
    protected string NazovTabulky;
    /// <summary>
    /// Browse window this form edits, set only in edit mode; its server supplies the current row,
    /// its tmst and the skip navigation.
    /// </summary>
    protected object oAktBrowser;
    /// <summary>
    /// Set by PreValidate in edit mode and cleared only by a successful TableUpdate; navigation and
    /// OK test it after saving to tell a failed write from a saved one, and Opustiť tests it to
    /// decide whether to ask.
    /// </summary>
    protected bool BolaZmena;
    /// <summary>
    /// Each accessor reads or writes the named field of the server's current row through FIELDGET
    /// and FIELDPUT, turning the uppercase name into a symbol on every call.
    /// </summary>
    public virtual __Usual DatPlatDo {
        get => this.FIELDGET(XSharp.RT.Functions.String2Symbol("DATPLATDO"));
        set {
            this.FIELDPUT(XSharp.RT.Functions.String2Symbol("DATPLATDO"), value);
        }
    }
    public virtual __Usual DatPlatOd {
        get => this.FIELDGET(XSharp.RT.Functions.String2Symbol("DATPLATOD"));
        set {
            this.FIELDPUT(XSharp.RT.Functions.String2Symbol("DATPLATOD"), value);
        }
    }
    public virtual __Usual KonSym {
        get => this.FIELDGET(XSharp.RT.Functions.String2Symbol("KONSYM"));
        set {
            this.FIELDPUT(XSharp.RT.Functions.String2Symbol("KONSYM"), value);
        }
    }
    public virtual __Usual PobockaBanky {
        get => this.FIELDGET(XSharp.RT.Functions.String2Symbol("POBOCKABANKY"));
        set {
            this.FIELDPUT(XSharp.RT.Functions.String2Symbol("POBOCKABANKY"), value);
        }
    }
    public virtual __Usual NazovBanky {
        get => this.FIELDGET(XSharp.RT.Functions.String2Symbol("NAZOVBANKY"));
        set {
            this.FIELDPUT(XSharp.RT.Functions.String2Symbol("NAZOVBANKY"), value);
        }
    }
    public virtual __Usual BIC {
        get => this.FIELDGET(XSharp.RT.Functions.String2Symbol("BIC"));
        set {
            this.FIELDPUT(XSharp.RT.Functions.String2Symbol("BIC"), value);
        }
    }
    public virtual __Usual IBAN {
        get => this.FIELDGET(XSharp.RT.Functions.String2Symbol("IBAN"));
        set {
            this.FIELDPUT(XSharp.RT.Functions.String2Symbol("IBAN"), value);
        }
    }
    public virtual __Usual Ucet {
        get => this.FIELDGET(XSharp.RT.Functions.String2Symbol("UCET"));
        set {
            this.FIELDPUT(XSharp.RT.Functions.String2Symbol("UCET"), value);
        }
    }
    public virtual __Usual Rozdel {
        get => this.FIELDGET(XSharp.RT.Functions.String2Symbol("ROZDEL"));
        set {
            this.FIELDPUT(XSharp.RT.Functions.String2Symbol("ROZDEL"), value);
        }
    }
    public virtual __Usual KS {
        get => this.FIELDGET(XSharp.RT.Functions.String2Symbol("KS"));
        set {
            this.FIELDPUT(XSharp.RT.Functions.String2Symbol("KS"), value);
        }
    }
    public virtual __Usual ObrPecat {
        get => this.FIELDGET(XSharp.RT.Functions.String2Symbol("OBRPECAT"));
        set {
            this.FIELDPUT(XSharp.RT.Functions.String2Symbol("OBRPECAT"), value);
        }
    }
    public virtual __Usual ObrPodp {
        get => this.FIELDGET(XSharp.RT.Functions.String2Symbol("OBRPODP"));
        set {
            this.FIELDPUT(XSharp.RT.Functions.String2Symbol("OBRPODP"), value);
        }
    }
    public virtual __Usual Funkcia {
        get => this.FIELDGET(XSharp.RT.Functions.String2Symbol("FUNKCIA"));
        set {
            this.FIELDPUT(XSharp.RT.Functions.String2Symbol("FUNKCIA"), value);
        }
    }
    public virtual __Usual Meno {
        get => this.FIELDGET(XSharp.RT.Functions.String2Symbol("MENO"));
        set {
            this.FIELDPUT(XSharp.RT.Functions.String2Symbol("MENO"), value);
        }
    }
    public virtual __Usual DruhDokladu {
        get => this.FIELDGET(XSharp.RT.Functions.String2Symbol("DRUHDOKLADU"));
        set {
            this.FIELDPUT(XSharp.RT.Functions.String2Symbol("DRUHDOKLADU"), value);
        }
    }
    public virtual __Usual OsobaPrav {
        get => this.FIELDGET(XSharp.RT.Functions.String2Symbol("OSOBAPRAV"));
        set {
            this.FIELDPUT(XSharp.RT.Functions.String2Symbol("OSOBAPRAV"), value);
        }
    }
    public virtual __Usual Kod {
        get => this.FIELDGET(XSharp.RT.Functions.String2Symbol("KOD"));
        set {
            this.FIELDPUT(XSharp.RT.Functions.String2Symbol("KOD"), value);
        }
    }
    public virtual __Usual ID {
        get => this.FIELDGET(XSharp.RT.Functions.String2Symbol("ID"));
        set {
            this.FIELDPUT(XSharp.RT.Functions.String2Symbol("ID"), value);
        }
    }
    public virtual __Usual ID_CisVeduci {
        get => this.FIELDGET(XSharp.RT.Functions.String2Symbol("ID_CISVEDUCI"));
        set {
            this.FIELDPUT(XSharp.RT.Functions.String2Symbol("ID_CISVEDUCI"), value);
        }
    }
    /// <summary>
    /// Picks the mode from the fourth constructor argument. If it is missing or NIL, the window
    /// becomes a browser with the update menu and standard browse style. If it is an object, the
    /// window becomes a form view over that browser, with its own menu, the edit caption, and
    /// controls filled from the browser's current row. PreValidate later checks that edit caption
    /// to recognise edit mode.
    /// </summary>
    public override __Usual PostInit(params __Usual[] w)
    {
        // A null argument array counts as zero arguments, so uExtra stays NIL and the browse
        // branch runs.
        int nArgs = (w == null) ? 0 : w.Length;
        __Usual uExtra = __Usual._NIL;
        if ( nArgs > 3)
        {
            uExtra = w[3];
        }
        this.NazovTabulky = "CisVeduciZastupenie";
        if (__Usual.__InexactEquals(uExtra, __Usual._NIL))
        {
            this.Menu = new __Usual(new Z_UPDATEMENU());
            XSharp.RT.Functions.__InternalSend(this.Browser, "SetStandardStyle", 0);
        }
        else
        {
            this.oAktBrowser = __Usual.ToObject(uExtra);
            this.ViewAs(XSharp.RT.Functions.String2Symbol("FORMVIEW"));
            this.Menu = new __Usual(new UHRMENU());
            this.Caption = "[[Číselník-Vedúci zastúpenie-oprava]";
            this.NaplnOkno();
        }
        return __Usual._NIL;
    }
    /// <summary>
    /// Runs before a control is validated. In edit mode it marks the form as changed, so the next
    /// navigation, OK or Opustiť writes the row or asks about it. The browse caption is shorter
    /// than the compared caption, so the flag is not set there.
    /// </summary>
    public override __Usual PreValidate(params __Usual[] w)
    {
        base.PreValidate();
        if (__Usual.__InexactEquals(this.Caption, "[[Číselník-Vedúci zastúpenie-oprava]"))
        {
            this.BolaZmena = true;
        }
        return __Usual._NIL;
    }
    /// <summary>
    /// Moves the form to the next browser row, saving pending edits first; if the save fails, the
    /// form stays on the current row. At the last row the skip lands on EOF, so it beeps and steps
    /// back one row to leave the browser on a real record.
    /// </summary>
    public virtual __Usual _Dopredu(params __Usual[] w)
    {
        // The info window is shown during the save and skip and hidden again on each return path.
        XSharp.RT.Functions.__InternalSend(new __Usual(KODYGlobal.Functions.oHodinyOkno), "Info", "     >>", " ");
        if (this.BolaZmena)
        {
            this.TableUpdate();
            // Menu item 191 is disabled after the save attempt, and the owner commit is sent
            // whether or not the update succeeded.
            XSharp.RT.Functions.__InternalSend(this.Menu, "DisableItem", 191);
            XSharp.RT.Functions.__InternalSend(this.Owner, "commit");
        }
        // BolaZmena can still be true here only when TableUpdate's statement failed, since only
        // its success branch clears the flag.
        if (this.BolaZmena)  // zmena sa nezapisala: ostava na vete
        {
            XSharp.RT.Functions.__InternalSend(new __Usual(KODYGlobal.Functions.oHodinyOkno), "Hide");
            return __Usual._NIL;
        }
        // The skip runs on the browser's server, so the browser and this form move together.
        XSharp.RT.Functions.__InternalSend(XSharp.RT.Functions.IVarGet(this.oAktBrowser, "server"), "skip");
        XSharp.RT.Functions.__InternalSend(new __Usual(KODYGlobal.Functions.oHodinyOkno), "Hide");
        if ((bool)XSharp.RT.Functions.IVarGet(__Usual.ToObject(XSharp.RT.Functions.IVarGet(this.oAktBrowser, "server")), "EOF"))
        {
            XSharp.RT.Functions.Tone(100u, 3u);
            XSharp.RT.Functions.__InternalSend(XSharp.RT.Functions.IVarGet(this.oAktBrowser, "server"), "skip", -1);
            return __Usual._NIL;
        }
        else
        {
            this.NaplnOkno();
            this.StavRiadok(new __Usual(this.oAktBrowser));
            return __Usual._NIL;
        }
    }
    /// <summary>
    /// Clears the global SQL_BYORDER and UnicavoFilter strings, then ends the window with no save
    /// and no rollback. TableDelete also comes here when no rows remain.
    /// </summary>
    public override __Usual _Návrat(params __Usual[] w)
    {
        KODYGlobal.Functions.SQL_BYORDER = "";
        KODYGlobal.Functions.UnicavoFilter = "";
        this.EndWindow();
        return __Usual._NIL;
    }
    /// <summary>
    /// Mirror of _Dopredu going backwards, using menu item 192. At the first row the skip lands on
    /// BOF and it only beeps; unlike _Dopredu at EOF, it does not step back.
    /// </summary>
    public virtual __Usual _Späť(params __Usual[] w)
    {
        XSharp.RT.Functions.__InternalSend(new __Usual(KODYGlobal.Functions.oHodinyOkno), "Info", "     <<", " ");
        if (this.BolaZmena)
        {
            this.TableUpdate();
            XSharp.RT.Functions.__InternalSend(this.Menu, "DisableItem", 192);
            XSharp.RT.Functions.__InternalSend(this.Owner, "commit");
        }
        if (this.BolaZmena)  // zmena sa nezapisala: ostava na vete
        {
            XSharp.RT.Functions.__InternalSend(new __Usual(KODYGlobal.Functions.oHodinyOkno), "Hide");
            return __Usual._NIL;
        }
        XSharp.RT.Functions.__InternalSend(XSharp.RT.Functions.IVarGet(this.oAktBrowser, "server"), "skip", -1);
        XSharp.RT.Functions.__InternalSend(new __Usual(KODYGlobal.Functions.oHodinyOkno), "Hide");
        if ((bool)XSharp.RT.Functions.IVarGet(__Usual.ToObject(XSharp.RT.Functions.IVarGet(this.oAktBrowser, "server")), "BOF"))
        {
            XSharp.RT.Functions.Tone(100u, 3u);
            return __Usual._NIL;
        }
        else
        {
            this.NaplnOkno();
            this.StavRiadok(new __Usual(this.oAktBrowser));
            return __Usual._NIL;
        }
    }
    /// <summary>
    /// Saves the form unconditionally, closes it and reopens the browser positioned on the edited
    /// row; if the save fails, the form stays open.
    /// </summary>
    public override __Usual OK(params __Usual[] w)
    {
        // tmst is captured before saving; TableUpdate never changes the tmst column, so ReOpen can
        // find the same row after the window closes.
        __Usual uTmst = XSharp.RT.Functions.IVarGet(__Usual.ToObject(XSharp.RT.Functions.IVarGet(this.oAktBrowser, "server")), "tmst");
        XSharp.RT.Functions.__InternalSend(new __Usual(KODYGlobal.Functions.oHodinyOkno), "Info", "OK", XSharp.RT.Functions.IVarGet(__Usual.ToObject(XSharp.RT.Functions.IVarGet(this.oAktBrowser, "server")), "Name"));
        this.TableUpdate();
        XSharp.RT.Functions.__InternalSend(this.Owner, "Commit");
        XSharp.RT.Functions.__InternalSend(new __Usual(KODYGlobal.Functions.oHodinyOkno), "Hide");
        if (this.BolaZmena)  // zmena sa nezapisala: okno ostava otvorene
        {
            return __Usual._NIL;
        }
        // The form closes before the browser reopens at uTmst; neither happens when the update
        // failed.
        this.EndWindow(true);
        XSharp.RT.Functions.__InternalSend(new __Usual(this.oAktBrowser), "ReOpen", __Usual._NIL, uTmst);
        return __Usual._NIL;
    }
    /// <summary>
    /// Leaves the form. With pending edits, a Yes/No box (type 36; Yes returns 6, as in Windows
    /// message box codes) asks first: Yes rolls back the owner's transaction and closes, No keeps
    /// the form open and returns NIL. After closing, the browser is shown again and the window
    /// itself is returned.
    /// </summary>
    public virtual __Usual Opustiť(params __Usual[] w)
    {
        if (this.BolaZmena)
        {
            VO.TextBox oTextBox = new VO.TextBox(this.Owner, "Varovanie", "Chceš skutočne návrat bez zápisu ?");
            oTextBox.Type = 36;
            if (oTextBox.Show() == 6)
            {
                XSharp.RT.Functions.__InternalSend(this.Owner, "Rollback");
            }
            else
            {
                return __Usual._NIL;
            }
        }
        this.EndWindow();
        XSharp.RT.Functions.__InternalSend(new __Usual(this.oAktBrowser), "show");
        return new __Usual(this);
    }
    /// <summary>
    /// Inserts a copy of the current row through TableInsert, commits, repositions on the new row
    /// by its tmst and opens the edit form for it. TableInsert returns an empty string both after a
    /// failed statement and when ZistiTimeStamp gave none; in either case this method rolls back
    /// and stops.
    /// </summary>
    public virtual __Usual Rôzne_Nová_veta(params __Usual[] w)
    {
        string cTmst = "";
        cTmst = (string)this.TableInsert();
        if (XSharp.RT.Functions.Len(cTmst) == 0)
        {
            XSharp.RT.Functions.__InternalSend(this.Owner, "Rollback");
            return __Usual._NIL;
        }
        else
        {
            XSharp.RT.Functions.__InternalSend(this.Owner, "Commit");
            this.ReOpen(__Usual._NIL, cTmst);
            this.Rôzne_Oprava();
            return new __Usual(this);
        }
    }
    /// <summary>
    /// Opens a second instance of this class as the edit form. It passes this window as the fourth
    /// constructor argument, so the new instance's PostInit takes the edit branch with this window
    /// as oAktBrowser. BOF and EOF both true means an empty result, which is reported with a
    /// message instead.
    /// </summary>
    public virtual __Usual Rôzne_Oprava(params __Usual[] w)
    {
        if ((bool)XSharp.RT.Functions.IVarGet(__Usual.ToObject(this.Server), "BOF") && (bool)XSharp.RT.Functions.IVarGet(__Usual.ToObject(this.Server), "EOF"))
        {
            TELNEREL.Functions.OZT("Oznam", "Prázdny výber");
            return __Usual._NIL;
        }
        else
        {
            __Usual oOkno = new __Usual(new W_CisVeduciZastupenie(this.Owner, __Usual._NIL, __Usual._NIL, new __Usual(this)));
            // The new form is stored in the global oAktualneOkno and sized and placed from
            // G_POPL_SIZE and G_POPL_POINT before its controls are made editable and shown.
            KODYGlobal.Functions.oAktualneOkno = __Usual.ToObject(oOkno);
            XSharp.RT.Functions.IVarPut(__Usual.ToObject(oOkno), "Size", new __Usual(KODYGlobal.Functions.G_POPL_SIZE));
            XSharp.RT.Functions.IVarPut(__Usual.ToObject(oOkno), "Origin", new __Usual(KODYGlobal.Functions.G_POPL_POINT));
            XSharp.RT.Functions.__InternalSend(oOkno, "EnableControls");
            XSharp.RT.Functions.__InternalSend(oOkno, "show");
            return new __Usual(this);
        }
    }
    /// <summary>
    /// Delegates to TableDelete, which asks for confirmation itself.
    /// </summary>
    public virtual __Usual Rôzne_Vymaž_vetu(params __Usual[] w)
    {
        this.TableDelete();
        return __Usual._NIL;
    }
    /// <summary>
    /// Copies the browser's current row into the edit controls, so it needs oAktBrowser and is
    /// called only from the edit-mode branch of PostInit and from the navigation methods. KS,
    /// Rozdel, Kod, OsobaPrav and DruhDokladu may be NULL and then show as empty. The other text
    /// fields are cast and trimmed directly, and ID and ID_CisVeduci are assigned as they come.
    /// </summary>
    public virtual __Usual NaplnOkno(params __Usual[] w)
    {
        object oServer = __Usual.ToObject(XSharp.RT.Functions.IVarGet(this.oAktBrowser, "server"));
        // A usual holding null stands for a database NULL in the comparisons below.
        __Usual uNull = new __Usual((object)null);
        this.oDCID.Value = XSharp.RT.Functions.IVarGet(oServer, "ID");
        this.oDCID_CisVeduci.Value = XSharp.RT.Functions.IVarGet(oServer, "ID_CisVeduci");
        this.oDCKS.Value = __Usual.__InexactEquals(XSharp.RT.Functions.IVarGet(oServer, "KS"), uNull) ? "" : XSharp.Core.Functions.AllTrim((string)XSharp.RT.Functions.IVarGet(oServer, "KS"));
        this.oDCRozdel.Value = __Usual.__InexactEquals(XSharp.RT.Functions.IVarGet(oServer, "Rozdel"), uNull) ? "" : XSharp.Core.Functions.AllTrim((string)XSharp.RT.Functions.IVarGet(oServer, "Rozdel"));
        this.oDCKod.Value = __Usual.__InexactEquals(XSharp.RT.Functions.IVarGet(oServer, "Kod"), uNull) ? "" : XSharp.Core.Functions.AllTrim((string)XSharp.RT.Functions.IVarGet(oServer, "Kod"));
        this.oDCOsobaPrav.Value = __Usual.__InexactEquals(XSharp.RT.Functions.IVarGet(oServer, "OsobaPrav"), uNull) ? "" : XSharp.Core.Functions.AllTrim((string)XSharp.RT.Functions.IVarGet(oServer, "OsobaPrav"));
        this.oDCDruhDokladu.Value = __Usual.__InexactEquals(XSharp.RT.Functions.IVarGet(oServer, "DruhDokladu"), uNull) ? "" : XSharp.Core.Functions.AllTrim((string)XSharp.RT.Functions.IVarGet(oServer, "DruhDokladu"));
        this.oDCMeno.Value = XSharp.Core.Functions.AllTrim((string)XSharp.RT.Functions.IVarGet(oServer, "Meno"));
        this.oDCFunkcia.Value = XSharp.Core.Functions.AllTrim((string)XSharp.RT.Functions.IVarGet(oServer, "Funkcia"));
        this.oDCDatPlatOd.Value = XSharp.Core.Functions.AllTrim((string)XSharp.RT.Functions.IVarGet(oServer, "DatPlatOd"));
        this.oDCDatPlatDo.Value = XSharp.Core.Functions.AllTrim((string)XSharp.RT.Functions.IVarGet(oServer, "DatPlatDo"));
        this.oDCObrPodp.Value = XSharp.Core.Functions.AllTrim((string)XSharp.RT.Functions.IVarGet(oServer, "ObrPodp"));
        this.oDCObrPecat.Value = XSharp.Core.Functions.AllTrim((string)XSharp.RT.Functions.IVarGet(oServer, "ObrPecat"));
        return __Usual._NIL;
    }
    /// <summary>
    /// Builds and runs one INSERT that copies the current row of this window's server, with
    /// DatPlatOd set to today as dd.MM.yyyy and DatPlatDo empty. Values are positional, so their
    /// order must match the table's columns, starting with tmst. Returns the tmst used, or an empty
    /// string after a failed statement and rollback.
    /// </summary>
    public virtual __Usual TableInsert(params __Usual[] w)
    {
        string cSql = "";
        string cTmst = "";
        object oServer = __Usual.ToObject(this.Server);
        // ID_CisVeduci passes through Str and is spliced unquoted, as a number.
        string cIdVeduci = XSharp.Core.Functions.AllTrim(XSharp.RT.Functions.Str(XSharp.RT.Functions.IVarGet(oServer, "ID_CisVeduci")));
        string cKS = XSharp.Core.Functions.AllTrim((string)XSharp.RT.Functions.IVarGet(oServer, "KS"));
        string cRozdel = XSharp.Core.Functions.AllTrim((string)XSharp.RT.Functions.IVarGet(oServer, "Rozdel"));
        string cKod = XSharp.Core.Functions.AllTrim((string)XSharp.RT.Functions.IVarGet(oServer, "Kod"));
        string cOsobaPrav = XSharp.Core.Functions.AllTrim((string)XSharp.RT.Functions.IVarGet(oServer, "OsobaPrav"));
        string cDruhDokladu = XSharp.Core.Functions.AllTrim((string)XSharp.RT.Functions.IVarGet(oServer, "DruhDokladu"));
        string cMeno = XSharp.Core.Functions.AllTrim((string)XSharp.RT.Functions.IVarGet(oServer, "Meno"));
        string cFunkcia = XSharp.Core.Functions.AllTrim((string)XSharp.RT.Functions.IVarGet(oServer, "Funkcia"));
        string cDatPlatOd = XSharp.RT.Functions.Date().ToString("dd.MM.yyyy");
        string cDatPlatDo = "";
        string cObrPodp = XSharp.Core.Functions.AllTrim((string)XSharp.RT.Functions.IVarGet(oServer, "ObrPodp"));
        string cObrPecat = XSharp.Core.Functions.AllTrim((string)XSharp.RT.Functions.IVarGet(oServer, "ObrPecat"));
        // Each of these five optional fields becomes the keyword NULL when empty and a quoted
        // literal otherwise; for example, a KS of a'b becomes 'a''b'.
        if (XSharp.RT.Functions.Len(cKS) == 0)
        {
            cKS = "NULL";
        }
        else
        {
            cKS = "'" + SqlText(cKS) + "'";
        }
        if (XSharp.RT.Functions.Len(cRozdel) == 0)
        {
            cRozdel = "NULL";
        }
        else
        {
            cRozdel = "'" + SqlText(cRozdel) + "'";
        }
        if (XSharp.RT.Functions.Len(cKod) == 0)
        {
            cKod = "NULL";
        }
        else
        {
            cKod = "'" + SqlText(cKod) + "'";
        }
        if (XSharp.RT.Functions.Len(cOsobaPrav) == 0)
        {
            cOsobaPrav = "NULL";
        }
        else
        {
            cOsobaPrav = "'" + SqlText(cOsobaPrav) + "'";
        }
        if (XSharp.RT.Functions.Len(cDruhDokladu) == 0)
        {
            cDruhDokladu = "NULL";
        }
        else
        {
            cDruhDokladu = "'" + SqlText(cDruhDokladu) + "'";
        }
        // The owner supplies the new row's timestamp. If it returns an empty string, the server's
        // current_timestamp, converted with T-SQL style 113 to 24 characters, fills the tmst
        // column instead, and this method then returns that empty string.
        cTmst = (string)XSharp.RT.Functions.__InternalSend(this.Owner, "ZistiTimeStamp");
        cSql = "INSERT into " + this.NazovTabulky + " Values (";
        if (XSharp.RT.Functions.Len(cTmst) != 0)
        {
            cSql = cSql + "'" + SqlText(cTmst) + "',";
        }
        else
        {
            cSql = cSql + "Convert(Char(24),current_timestamp,113),";
        }
        // Meno, Funkcia, ObrPodp and ObrPecat are always quoted, so an empty value is stored as an
        // empty string rather than NULL; the two dates are quoted without passing through SqlText.
        cSql = cSql + cIdVeduci + "," + cKS + "," + cRozdel + "," + cKod + "," + cOsobaPrav + "," + cDruhDokladu + ",'" + SqlText(cMeno) + "','" + SqlText(cFunkcia) + "','" + cDatPlatOd + "','" + cDatPlatDo + "','" + SqlText(cObrPodp) + "','" + SqlText(cObrPecat) + "'";
        cSql = cSql + ")";
        if ((bool)XSharp.RT.Functions.__InternalSend(this.Owner, "StmtExec", cSql) == false)
        {
            XSharp.RT.Functions.__InternalSend(this.Owner, "Rollback");
            return "";
        }
        return cTmst;
    }
    /// <summary>
    /// Writes the edit controls back to the row the browser is on, matched by its tmst, and commits
    /// on success. Only a successful statement clears BolaZmena; on failure it rolls back and
    /// leaves the flag set, which _Dopredu, _Späť and OK then test.
    /// </summary>
    public virtual __Usual TableUpdate(params __Usual[] w)
    {
        string cSql = "";
        // Values are read from each control's CurrentText rather than from the server row.
        string cIdVeduci = XSharp.Core.Functions.AllTrim((string)this.oDCID_CisVeduci.CurrentText);
        string cKS = XSharp.Core.Functions.AllTrim((string)this.oDCKS.CurrentText);
        string cRozdel = XSharp.Core.Functions.AllTrim((string)this.oDCRozdel.CurrentText);
        string cKod = XSharp.Core.Functions.AllTrim((string)this.oDCKod.CurrentText);
        string cOsobaPrav = XSharp.Core.Functions.AllTrim((string)this.oDCOsobaPrav.CurrentText);
        string cDruhDokladu = XSharp.Core.Functions.AllTrim((string)this.oDCDruhDokladu.CurrentText);
        string cMeno = XSharp.Core.Functions.AllTrim((string)this.oDCMeno.CurrentText);
        string cFunkcia = XSharp.Core.Functions.AllTrim((string)this.oDCFunkcia.CurrentText);
        // The dates are not trimmed, so the blank-pattern test below can compare the full text.
        string cDatPlatOd = (string)this.oDCDatPlatOd.CurrentText;
        string cDatPlatDo = (string)this.oDCDatPlatDo.CurrentText;
        string cObrPodp = XSharp.Core.Functions.AllTrim((string)this.oDCObrPodp.CurrentText);
        string cObrPecat = XSharp.Core.Functions.AllTrim((string)this.oDCObrPecat.CurrentText);
        if (XSharp.RT.Functions.Len(cKS) == 0)
        {
            cKS = "NULL";
        }
        else
        {
            cKS = "'" + SqlText(cKS) + "'";
        }
        if (XSharp.RT.Functions.Len(cRozdel) == 0)
        {
            cRozdel = "NULL";
        }
        else
        {
            cRozdel = "'" + SqlText(cRozdel) + "'";
        }
        if (XSharp.RT.Functions.Len(cKod) == 0)
        {
            cKod = "NULL";
        }
        else
        {
            cKod = "'" + SqlText(cKod) + "'";
        }
        if (XSharp.RT.Functions.Len(cOsobaPrav) == 0)
        {
            cOsobaPrav = "NULL";
        }
        else
        {
            cOsobaPrav = "'" + SqlText(cOsobaPrav) + "'";
        }
        if (XSharp.RT.Functions.Len(cDruhDokladu) == 0)
        {
            cDruhDokladu = "NULL";
        }
        else
        {
            cDruhDokladu = "'" + SqlText(cDruhDokladu) + "'";
        }
        // A blank date made of two spaces, a dot, two spaces, a dot and four spaces is stored as
        // an empty string.
        if (__Usual.__InexactEquals(cDatPlatOd, "  .  .    "))
        {
            cDatPlatOd = "";
        }
        if (__Usual.__InexactEquals(cDatPlatDo, "  .  .    "))
        {
            cDatPlatDo = "";
        }
        cSql = "UPDATE " + this.NazovTabulky + " SET";
        // Unlike in the INSERT, ID_CisVeduci is written here as a quoted string taken from its
        // control's text.
        cSql = cSql + " ID_CisVeduci='" + SqlText(cIdVeduci) + "'";
        cSql = cSql + ",KS=" + cKS;
        cSql = cSql + ",Rozdel=" + cRozdel;
        cSql = cSql + ",Kod=" + cKod;
        cSql = cSql + ",OsobaPrav=" + cOsobaPrav;
        cSql = cSql + ",DruhDokladu=" + cDruhDokladu;
        cSql = cSql + ",Meno='" + SqlText(cMeno) + "'";
        cSql = cSql + ",Funkcia='" + SqlText(cFunkcia) + "'";
        cSql = cSql + ",DatPlatOd='" + SqlText(cDatPlatOd) + "'";
        cSql = cSql + ",DatPlatDo='" + SqlText(cDatPlatDo) + "'";
        cSql = cSql + ",ObrPodp='" + SqlText(cObrPodp) + "'";
        cSql = cSql + ",ObrPecat='" + SqlText(cObrPecat) + "'";
        // The WHERE uses the browser server's tmst, and the SET list leaves tmst out, so the row
        // keeps the key that OK later reopens by.
        cSql = cSql + " WHERE tmst='" + SqlText((string)XSharp.RT.Functions.IVarGet(__Usual.ToObject(XSharp.RT.Functions.IVarGet(this.oAktBrowser, "Server")), "tmst")) + "'";
        if ((bool)XSharp.RT.Functions.__InternalSend(this.Owner, "StmtExec", cSql) == false)
        {
            XSharp.RT.Functions.__InternalSend(this.Owner, "Rollback");
            return __Usual._NIL;
        }
        else
        {
            XSharp.RT.Functions.__InternalSend(this.Owner, "Commit");
            this.BolaZmena = false;
            return __Usual._NIL;
        }
    }
    /// <summary>
    /// Deletes the current row after a Yes/No confirmation, then reopens positioned on the row that
    /// followed it. Before deleting, it records the next row's tmst by skipping forward, reading it
    /// and skipping back; at the last row it records the marker string EOF instead and passes that
    /// to ReOpen. When RecCount is zero after the commit, the window closes through _Návrat.
    /// </summary>
    public virtual __Usual TableDelete(params __Usual[] w)
    {
        string cSql = "";
        string cTmst = "";
        string cDalsiTmst = "";
        VO.TextBox oTextBox = new VO.TextBox(this.Owner, "Vymazanie", "Skutocne chceš vymazať ?");
        oTextBox.Type = 36;
        // Any answer other than Yes (6) cancels before the server position is touched.
        if (__Usual.__InexactNotEquals(oTextBox.Show(), 6))
        {
            return __Usual._NIL;
        }
        cTmst = (string)XSharp.RT.Functions.IVarGet(__Usual.ToObject(this.Server), "tmst");
        XSharp.RT.Functions.__InternalSend(this.Server, "skip");
        if (!(bool)XSharp.RT.Functions.IVarGet(__Usual.ToObject(this.Server), "EOF"))
        {
            cDalsiTmst = (string)XSharp.RT.Functions.IVarGet(__Usual.ToObject(this.Server), "tmst");
            // Skipping back returns the server to the row being deleted.
            XSharp.RT.Functions.__InternalSend(this.Server, "skip", -1);
        }
        else
        {
            cDalsiTmst = "EOF";
        }
        cSql = "DELETE from " + this.NazovTabulky + " where tmst='";
        cSql = cSql + SqlText(cTmst) + "'";
        if ((bool)XSharp.RT.Functions.__InternalSend(this.Owner, "StmtExec", cSql) == false)
        {
            XSharp.RT.Functions.__InternalSend(this.Owner, "Rollback");
            return __Usual._NIL;
        }
        else
        {
            XSharp.RT.Functions.__InternalSend(this.Owner, "Commit");
            if (__Usual.__InexactEquals(XSharp.RT.Functions.IVarGet(__Usual.ToObject(this.Server), "RecCount"), 0))
            {
                this._Návrat();
                return __Usual._NIL;
            }
            else
            {
                this.ReOpen(__Usual._NIL, cDalsiTmst);
                // Returns a null object here, unlike the NIL returned on the other paths.
                return new __Usual((object)null);
            }
        }
    }
    /// <summary>
    /// Clears ReadOnly on every edit control except oDCID; Rôzne_Oprava calls it on a new form
    /// before showing it.
    /// </summary>
    public virtual __Usual EnableControls(params __Usual[] w)
    {
        this.oDCID_CisVeduci.ReadOnly = false;
        this.oDCKS.ReadOnly = false;
        this.oDCRozdel.ReadOnly = false;
        this.oDCKod.ReadOnly = false;
        this.oDCOsobaPrav.ReadOnly = false;
        this.oDCDruhDokladu.ReadOnly = false;
        this.oDCMeno.ReadOnly = false;
        this.oDCFunkcia.ReadOnly = false;
        this.oDCDatPlatOd.ReadOnly = false;
        this.oDCDatPlatDo.ReadOnly = false;
        this.oDCObrPodp.ReadOnly = false;
        this.oDCObrPecat.ReadOnly = false;
        return __Usual._NIL;
    }
    /// <summary>
    /// Prepares text for a single-quoted SQL literal by doubling each quote, so a'b becomes a''b;
    /// null becomes an empty string.
    /// </summary>
    private static string SqlText(string text)
    {
        return text == null ? "" : text.Replace("'", "''");
    }

    /// <summary>
    /// The four arguments are owner, source, resource ID and an optional browser window. The
    /// constructor builds the data columns and controls, sets the browse caption and then calls
    /// PostInit with the same arguments, which picks the mode.
    /// </summary>
    [XSharp.Internal.ClipperCallingConvention(new string[] { "oOwner", "oSource", "nResourceID", "uExtra" })]
    public W_CisVeduciZastupenie(params __Usual[] args) : base(args)
    {
        oDBID = new VO.DataColumn(this, "ID", "ID");
        oDBID_CisVeduci = new VO.DataColumn(this, "ID_CisVeduci", "ID_CisVeduci");
        oDBKS = new VO.DataColumn(this, "KS", "KS");
        oDBRozdel = new VO.DataColumn(this, "Rozdel", "Rozdel");
        oDBKod = new VO.DataColumn(this, "Kod", "Kod");
        oDBOsobaPrav = new VO.DataColumn(this, "OsobaPrav", "OsobaPrav");
        oDBDruhDokladu = new VO.DataColumn(this, "DruhDokladu", "DruhDokladu");
        oDBMeno = new VO.DataColumn(this, "Meno", "Meno");
        oDBFunkcia = new VO.DataColumn(this, "Funkcia", "Funkcia");
        oDBDatPlatOd = new VO.DataColumn(this, "DatPlatOd", "DatPlatOd");
        oDBDatPlatDo = new VO.DataColumn(this, "DatPlatDo", "DatPlatDo");
        oDBObrPodp = new VO.DataColumn(this, "ObrPodp", "ObrPodp");
        oDBObrPecat = new VO.DataColumn(this, "ObrPecat", "ObrPecat");
        oDCTxt_ID = new VO.FixedText(this, "Txt_ID", "ID:");
        oDCID = new VO.SingleLineEdit(this, "ID");
        oDCTxt_ID_CisVeduci = new VO.FixedText(this, "Txt_ID_CisVeduci", "ID CisVeduci:");
        oDCID_CisVeduci = new VO.SingleLineEdit(this, "ID_CisVeduci");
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
        oDCTXT_Meno = new VO.FixedText(this, "TXT_Meno", "Meno:");
        oDCMeno = new VO.MultiLineEdit(this, "Meno");
        oDCTXT_Funkcia = new VO.FixedText(this, "TXT_Funkcia", "Funkcia:");
        oDCFunkcia = new VO.MultiLineEdit(this, "Funkcia");
        oDCTXT_DatPlatOd = new VO.FixedText(this, "TXT_DatPlatOd", "DatPlatOd:");
        oDCDatPlatOd = new VO.SingleLineEdit(this, "DatPlatOd");
        oDCTXT_DatPlatDo = new VO.FixedText(this, "TXT_DatPlatDo", "DatPlatDo:");
        oDCDatPlatDo = new VO.SingleLineEdit(this, "DatPlatDo");
        oDCTXT_ObrPodpis = new VO.FixedText(this, "TXT_ObrPodpis", "ObrPodpis:");
        oDCObrPodp = new VO.SingleLineEdit(this, "ObrPodp");
        oDCTXT_ObrPecat = new VO.FixedText(this, "TXT_ObrPecat", "ObrPecat:");
        oDCObrPecat = new VO.SingleLineEdit(this, "ObrPecat");
        // Browse caption; in edit mode PostInit replaces it with the -oprava caption, and
        // PreValidate relies on that difference.
        Caption = "[[Číselník-Vedúci zastúpenie]";
        PostInit(args);
    }
}
