/*
 * Declares the data columns and dialog controls of the leader-register edit window, along with
 * field properties that read and write the window's data by name. The constructor in the companion
 * part creates the columns and controls, and the editing methods there fill and read the controls.
 * Each property forwards to FIELDGET or FIELDPUT with an upper-cased symbol of its own name. That
 * call resolves against whatever server is attached to the window, so a property only yields data
 * when that server has a matching field.
 */
using XSharp;

#pragma warning disable 1591

public partial class W_CisVeduci
{
    /// <summary>
    /// Column descriptors for the twelve table fields the form shows. The constructor creates each
    /// one with the same string for its name and caption, for example "KS" and "KS".
    /// </summary>
    protected VO.DataColumn oDBID;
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
    /// <summary>
    /// Static labels that pair with the edit controls. They only carry the caption text given in
    /// the constructor.
    /// </summary>
    protected VO.FixedText oDCTXT_Rozdel;
    /// <summary>
    /// Single-line editors for the short fields and the two validity dates. NaplnOkno writes their
    /// Value and TableUpdate reads their CurrentText, so the text shown is what gets saved. oDCID
    /// is filled but never saved, and EnableControls leaves it out.
    /// </summary>
    protected VO.SingleLineEdit oDCID;
    protected VO.SingleLineEdit oDCKS;
    protected VO.SingleLineEdit oDCRozdel;
    protected VO.SingleLineEdit oDCKod;
    protected VO.SingleLineEdit oDCOsobaPrav;
    protected VO.SingleLineEdit oDCDruhDokladu;
    protected VO.SingleLineEdit oDCDatPlatDo;
    protected VO.SingleLineEdit oDCDatPlatOd;
    protected VO.SingleLineEdit oDCObrPodp;
    protected VO.SingleLineEdit oDCObrPecat;
    protected VO.FixedText oDCTXT_ObrPodpis;
    protected VO.FixedText oDCTXT_DruhDokladu;
    protected VO.FixedText oDCTXT_Funkcia;
    protected VO.FixedText oDCTXT_Meno;
    protected VO.FixedText oDCTXT_OsobaPrav;
    protected VO.FixedText oDCTXT_DatPlatDo;
    protected VO.FixedText oDCTXT_DatPlatOd;
    protected VO.FixedText oDCTXT_Kod;
    protected VO.FixedText oDCTXT_KS;
    protected VO.FixedText oDCTXT_ObrPecat;
    protected VO.FixedText oDCTxt_ID;
    /// <summary>
    /// Multi-line editors for the name and function texts. They are handled exactly like the
    /// single-line editors: trimmed on load and on save.
    /// </summary>
    protected VO.MultiLineEdit oDCMeno;
    protected VO.MultiLineEdit oDCFunkcia;
    #region Define
    /// <summary>
    /// Every property below follows the same pattern. The getter and setter build a fresh symbol
    /// and go through FIELDGET or FIELDPUT on this window, with no caching and no type conversion.
    /// </summary>
    public virtual __Usual DatPlatDo
    {
        get { return this.FIELDGET(new __Symbol("DATPLATDO")); }
        set { this.FIELDPUT(new __Symbol("DATPLATDO"), value); }
    }

    public virtual __Usual DatPlatOd
    {
        get { return this.FIELDGET(new __Symbol("DATPLATOD")); }
        set { this.FIELDPUT(new __Symbol("DATPLATOD"), value); }
    }

    public virtual __Usual KonSym
    {
        get { return this.FIELDGET(new __Symbol("KONSYM")); }
        set { this.FIELDPUT(new __Symbol("KONSYM"), value); }
    }

    public virtual __Usual PobockaBanky
    {
        get { return this.FIELDGET(new __Symbol("POBOCKABANKY")); }
        set { this.FIELDPUT(new __Symbol("POBOCKABANKY"), value); }
    }

    public virtual __Usual NazovBanky
    {
        get { return this.FIELDGET(new __Symbol("NAZOVBANKY")); }
        set { this.FIELDPUT(new __Symbol("NAZOVBANKY"), value); }
    }

    public virtual __Usual BIC
    {
        get { return this.FIELDGET(new __Symbol("BIC")); }
        set { this.FIELDPUT(new __Symbol("BIC"), value); }
    }

    public virtual __Usual IBAN
    {
        get { return this.FIELDGET(new __Symbol("IBAN")); }
        set { this.FIELDPUT(new __Symbol("IBAN"), value); }
    }

    public virtual __Usual Ucet
    {
        get { return this.FIELDGET(new __Symbol("UCET")); }
        set { this.FIELDPUT(new __Symbol("UCET"), value); }
    }

    public virtual __Usual Rozdel
    {
        get { return this.FIELDGET(new __Symbol("ROZDEL")); }
        set { this.FIELDPUT(new __Symbol("ROZDEL"), value); }
    }

    public virtual __Usual KS
    {
        get { return this.FIELDGET(new __Symbol("KS")); }
        set { this.FIELDPUT(new __Symbol("KS"), value); }
    }

    public virtual __Usual Podpis
    {
        get { return this.FIELDGET(new __Symbol("PODPIS")); }
        set { this.FIELDPUT(new __Symbol("PODPIS"), value); }
    }

    public virtual __Usual Meno
    {
        get { return this.FIELDGET(new __Symbol("MENO")); }
        set { this.FIELDPUT(new __Symbol("MENO"), value); }
    }

    public virtual __Usual Funkcia
    {
        get { return this.FIELDGET(new __Symbol("FUNKCIA")); }
        set { this.FIELDPUT(new __Symbol("FUNKCIA"), value); }
    }

    public virtual __Usual DruhDokladu
    {
        get { return this.FIELDGET(new __Symbol("DRUHDOKLADU")); }
        set { this.FIELDPUT(new __Symbol("DRUHDOKLADU"), value); }
    }

    public virtual __Usual OsobaPrav
    {
        get { return this.FIELDGET(new __Symbol("OSOBAPRAV")); }
        set { this.FIELDPUT(new __Symbol("OSOBAPRAV"), value); }
    }

    public virtual __Usual Podpis1
    {
        get { return this.FIELDGET(new __Symbol("PODPIS1")); }
        set { this.FIELDPUT(new __Symbol("PODPIS1"), value); }
    }

    /// <summary>
    /// ObrPodpis and ObrPodp are separate symbols. The column, the editor and both SQL statements
    /// use OBRPODP.
    /// </summary>
    public virtual __Usual ObrPodpis
    {
        get { return this.FIELDGET(new __Symbol("OBRPODPIS")); }
        set { this.FIELDPUT(new __Symbol("OBRPODPIS"), value); }
    }

    public virtual __Usual ObrPecat
    {
        get { return this.FIELDGET(new __Symbol("OBRPECAT")); }
        set { this.FIELDPUT(new __Symbol("OBRPECAT"), value); }
    }

    public virtual __Usual Kod
    {
        get { return this.FIELDGET(new __Symbol("KOD")); }
        set { this.FIELDPUT(new __Symbol("KOD"), value); }
    }

    public virtual __Usual ID
    {
        get { return this.FIELDGET(new __Symbol("ID")); }
        set { this.FIELDPUT(new __Symbol("ID"), value); }
    }

    /// <summary>
    /// This is the field name bound to oDBObrPodp and oDCObrPodp, and it is used in the UPDATE SET
    /// list.
    /// </summary>
    public virtual __Usual ObrPodp
    {
        get { return this.FIELDGET(new __Symbol("OBRPODP")); }
        set { this.FIELDPUT(new __Symbol("OBRPODP"), value); }
    }

    /// <summary>
    /// The symbol is the literal text MULTILINEEDIT1, so reads and writes go to a field of exactly
    /// that name on the attached server.
    /// </summary>
    public virtual __Usual MultiLineEdit1
    {
        get { return this.FIELDGET(new __Symbol("MULTILINEEDIT1")); }
        set { this.FIELDPUT(new __Symbol("MULTILINEEDIT1"), value); }
    }
    #endregion
}

#pragma warning restore 1591
