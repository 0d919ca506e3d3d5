/*
 * Shows each row's TABULKA and PODMIENKA fields as columns in browse view and as edit fields in
 * form view. The edit fields start read-only. The owning EvidOkno fills them with NaplnKniznica
 * from another server, unlocks them with EnableKniznica and saves them with UpdKniznica.
 * UpdKniznica updates the row matched by tmst through the global shell window, then commits or
 * rolls back. A button runs an export from the shared library.
 */
using System;
using XSharp;
using VO;
using RT = XSharp.RT.Functions;
using Core = XSharp.Core.Functions;
using Util = TELNEREL.Functions;
using Globals = KODYGlobal.Functions;

public class EvidOknoBr : DataWindow
{
    protected DataColumn oDBTABULKA;
    protected DataColumn oDBPODMIENKA;
    protected FixedText oDCSC_TABULKA;
    protected FixedText oDCSC_PODMIENKA;
    protected SingleLineEdit oDCTABULKA;
    protected SingleLineEdit ConditionEdit;
    protected PushButton oCCbtnExportEvidpoplAdresar;

    /// <summary>
    /// Both properties read and write the current row's server field by symbol.
    /// </summary>
    public virtual __Usual PODMIENKA
    {
        get { return FIELDGET(DialogSymbols._podmienka); }
        set { FIELDPUT(DialogSymbols._podmienka, value); }
    }

    public virtual __Usual TABULKA
    {
        get { return FIELDGET(DialogSymbols._tabulka); }
        set { FIELDPUT(DialogSymbols._tabulka, value); }
    }

    public virtual __Usual EnableKniznica(params __Usual[] args)
    {
        oDCTABULKA.ReadOnly = false;
        ConditionEdit.ReadOnly = false;

        return __Usual._NIL;
    }

    public override __Usual MouseButtonDoubleClick(params __Usual[] args)
    {
        __Usual oMouseEvent = args != null && args.Length >= 1 ? args[0] : __Usual._NIL;
        // The event goes to the base handler first, then a notice is shown.
        base.MouseButtonDoubleClick(oMouseEvent);
        Util.OZTT("double click");

        return __Usual._NIL;
    }

    public virtual __Usual NaplnKniznica(params __Usual[] args)
    {
        __Usual oSer = args != null && args.Length >= 1 ? args[0] : __Usual._NIL;
        // Values are trimmed; oSer must expose tabulka and podmienka.
        oDCTABULKA.Value = Core.AllTrim((string)RT.IVarGet(__Usual.ToObject(oSer), "tabulka"));
        ConditionEdit.Value = Core.AllTrim((string)RT.IVarGet(__Usual.ToObject(oSer), "podmienka"));

        return __Usual._NIL;
    }

    public override __Usual PostInit(params __Usual[] args)
    {
        RT.Send(Browser, "SetStandardStyle", 0);

        return __Usual._NIL;
    }

    public virtual __Usual UpdKniznica(params __Usual[] args)
    {
        // tmst selects the row; it is converted with AsString and its quotes are doubled like the
        // edited text.
        __Usual tmst = args != null && args.Length >= 1 ? args[0] : __Usual._NIL;

        bool lUpdated = true;

        string cQuery;

        // Same table choice as in EvidOkno: kniznica for KODY, zoznam otherwise.
        if (RT.__StringEquals(Globals.G_VERSION, "KODY"))
        {
            cQuery = "update kniznica set tabulka='" + SqlText(Core.AllTrim((string)oDCTABULKA.CurrentText));
        }
        else
        {
            cQuery = "update zoznam set tabulka='" + SqlText(Core.AllTrim((string)oDCTABULKA.CurrentText));
        }

        cQuery += "',podmienka='" + SqlText(Core.AllTrim((string)ConditionEdit.CurrentText));
        cQuery += "' where tmst='" + SqlText(RT.AsString(tmst)) + "'";

        // Returns true after commit and false after rollback; on false, EvidOkno.OK keeps its
        // window open.
        lUpdated = (bool)RT.Send(Globals.oShellOkno, "StmtExec", cQuery);

        if (!lUpdated)
        {
            RT.Send(Globals.oShellOkno, "Rollback");
            return lUpdated;
        }

        RT.Send(Globals.oShellOkno, "Commit");

        return lUpdated;
    }

    public virtual __Usual btnExportEvidpoplAdresar(params __Usual[] args)
    {
        // Any exception from the export is written to the console and shown as a notice; NIL is
        // returned either way.
        try
        {
            Globals.Gvs2012LibTrimel.O_DaP.ExportEvidpoplDoAdresar();
        }
        catch (Exception loErr)
        {
            vs2012lib.Konzola.WriteLine("ExportEvidpoplAdresar()", loErr.Message);
            Util.OZT("Chyba", loErr.Message);
        }
        return __Usual._NIL;
    }

    private static string SqlText(string cText)
    {
        // Same quote doubling as EvidOkno.SqlText; null passes through.
        return cText == null ? cText : cText.Replace("'", "''");
    }

    [XSharp.Internal.ClipperCallingConvention(new string[] { "oOwner", "oSource", "nResourceID", "uExtra" })]
    public EvidOknoBr(params __Usual[] args) : base(args)
    {
        // The columns are 20 and 50 wide. The edit fields stay read-only until EnableKniznica, so
        // list mode cannot change them.
        oDBTABULKA = new DataColumn(this, "TABULKA", "Tabuľka", 20);
        oDBPODMIENKA = new DataColumn(this, "PODMIENKA", "Podmienka", 50);
        oDCSC_TABULKA = new FixedText(this, "SC_TABULKA", "Tabuľka:");
        oDCTABULKA = new SingleLineEdit(this, "TABULKA");
        oDCSC_PODMIENKA = new FixedText(this, "SC_PODMIENKA", "Podmienka:");
        ConditionEdit = new SingleLineEdit(this, "PODMIENKA", 400);
        oCCbtnExportEvidpoplAdresar = new PushButton(this, "btnExportEvidpoplAdresar", "Export evidpopl -> adresár", 200);
        oDCTABULKA.ReadOnly = true;
        ConditionEdit.ReadOnly = true;
        PostInit(args);
    }
}
