/*
 * Starts an X# application in the VO dialect. Module1 runs the library init procedures in a fixed
 * order at startup and the matching exit procedures at shutdown. XApp.Start first gives every
 * shared static in KODYGlobal.Functions a default value and sets the runtime date and
 * deleted-record options. It then creates and shows the shell window, prepares two SQL connections
 * and asks the shell to connect. Finally it builds the caption and runs the message loop. The
 * shell window's methods are called late-bound through Send, so a wrong method name only fails at
 * run time.
 */
using System;
using System.Runtime.CompilerServices;
using VO;
using XSharp;
using XSharp.Internal;

internal static class Module1
{
    /// <summary>
    /// Runtime options are set before any library code runs. The Init1 calls then go in order: the
    /// application libraries, then the X# runtime, then the VO class libraries. The exe's hook stub
    /// runs next and GUI Init3 runs last.
    /// </summary>
    internal static void RunInitProcedures()
    {
        try
        {
            RuntimeState.AppModule = typeof(KODY.Exe.Functions).Module;
            // Overflow checking and the VO11 and VO13 compatibility behaviours are switched on,
            // Fox2 is switched off, and the dialect is fixed to VO.
            RuntimeState.CompilerOptionOVF = true;
            RuntimeState.CompilerOptionVO11 = true;
            RuntimeState.CompilerOptionVO13 = true;
            RuntimeState.CompilerOptionFox2 = false;
            RuntimeState.Dialect = XSharpDialect.VO;
            TELNEREL.Functions.Init1();
            KODYSQL.Functions.Init1();
            KODYGlobal.Functions.Init1();
            XSharp.RT.Functions.Init1();
            XSharp.VO.Functions.Init1();
            VOGUIClasses.Functions.Init1();
            VOSystemClasses.Functions.Init1();
            VOSQLClasses.Functions.Init1();
            VOReportClasses.Functions.Init1();
            VORDDClasses.Functions.Init1();
            VOWin32APILibrary.Functions.Init1();
            // Runs only after every Init1 call has finished, and before the GUI library's Init3.
            KODY.Exe.Functions.InitialHookStub();
            VOGUIClasses.Functions.Init3();
        }
        catch (Exception ex)
        {
            // The original exception is kept as InnerException, so the cause stays visible. No
            // later init step runs after a failure.
            throw new Exception("Error when executing code in INIT procedure(s)", ex);
        }
    }

    /// <summary>
    /// Calls the Exit procedures in the same order as the Init1 calls, with no try/catch. An
    /// exception in one of them skips every later one, including FinalHookStub.
    /// </summary>
    internal static void RunExitProcedures()
    {
        TELNEREL.Functions.Exit();
        KODYSQL.Functions.Exit();
        KODYGlobal.Functions.Exit();
        XSharp.RT.Functions.Exit();
        XSharp.VO.Functions.Exit();
        VOGUIClasses.Functions.Exit();
        VOSystemClasses.Functions.Exit();
        VOSQLClasses.Functions.Exit();
        VOReportClasses.Functions.Exit();
        VORDDClasses.Functions.Exit();
        VOWin32APILibrary.Functions.Exit();
        KODY.Exe.Functions.FinalHookStub();
    }
}

/// <summary>
/// Application class whose Start method drives the program from startup until the message loop
/// ends.
/// </summary>
public class XApp : App
{
    /// <summary>
    /// Uses the Clipper calling convention with no named parameters. Arguments arrive in p but are
    /// never read, and the method returns this.
    /// </summary>
    [ClipperCallingConvention(new string[] { })]
    public virtual __Usual Start([CompilerGenerated] params __Usual[] p)
    {
        KODYGlobal.Functions.G_VERSION = "";
        KODYGlobal.Functions.G_MONITOR = false;
        // Two-digit years fall in the 100-year window that starts at 2000, so "25" becomes 2025
        // and "99" becomes 2099.
        XSharp.Core.Functions.SetEpoch(2000);
        KODYGlobal.Functions.G_POPL_SIZE = new Dimension(1024, 690);
        KODYGlobal.Functions.G_POPL_POINT = new Point(1, 1);
        KODYGlobal.Functions.A_PUB = new __Array(new __Usual[0]);
        KODYGlobal.Functions.G_SYSTEM = true;
        KODYGlobal.Functions.G_VERSION_POPIS = "UNICAVO";
        KODYGlobal.Functions.G_AutoStart = "";
        KODYGlobal.Functions.UpdateFilter = "";
        KODYGlobal.Functions.G_VYMERC = "xxxxxxxx";
        KODYGlobal.Functions.G_OZT_KILL = "ano";
        KODYGlobal.Functions.G_CelkovyPohlad = false;
        KODYGlobal.Functions.G_IDMENO = "";
        KODYGlobal.Functions.G_IbaCitanie = false;
        KODYGlobal.Functions.G_PAR_GENRPT = true;
        KODYGlobal.Functions.G_TEMP_RPT = "c:";
        KODYGlobal.Functions.G_TEMP_TLAC = "c:\\tlac";
        KODYGlobal.Functions.G_TlacVzor = "";
        KODYGlobal.Functions.G_TlacProgram = "";
        KODYGlobal.Functions.G_NazovProgramu = "";
        KODYGlobal.Functions.G_KSYMBOL = "09";
        // A one-element array holding the same code that G_KSYMBOL gets on the line above.
        KODYGlobal.Functions.G_INDKS = new __Array(new __Usual[] { "09" });
        KODYGlobal.Functions.G_PODOBLAST = false;
        KODYGlobal.Functions.G_CINNOST1 = "";
        KODYGlobal.Functions.G_ADR_PRIESTUPKY = "c:";
        KODYGlobal.Functions.G_FLIMIT = new __Array(new __Usual[0]);
        KODYGlobal.Functions.G_DATSPL1 = new __Array(new __Usual[0]);
        KODYGlobal.Functions.G_DATSPL2 = new __Array(new __Usual[0]);
        KODYGlobal.Functions.G_DATSPL3 = new __Array(new __Usual[0]);
        KODYGlobal.Functions.G_DATSPL4 = new __Array(new __Usual[0]);
        KODYGlobal.Functions.G_DATUMOD = __Date.NullDate();
        KODYGlobal.Functions.G_DATUMDO = __Date.NullDate();
        KODYGlobal.Functions.G_DANZNEHN = false;
        KODYGlobal.Functions.G_TLACKNIZNICA = false;
        KODYGlobal.Functions.G_POC = 0;
        KODYGlobal.Functions.G_TLAC_RP2HLAV = "";
        KODYGlobal.Functions.G_TLAC_RP2SUCET = "";
        KODYGlobal.Functions.G_TLAC_RP2NADPIS = "";
        KODYGlobal.Functions.G_TLAC_RP2ORDER = "";
        KODYGlobal.Functions.G_ID1 = "";
        KODYGlobal.Functions.G_CHECKFYZ = false;
        KODYGlobal.Functions.G_CHECKPRAV = false;
        KODYGlobal.Functions.oEvidOkno = null;
        KODYGlobal.Functions.oEvidOknoBr = null;
        KODYGlobal.Functions.oListWindow = null;
        KODYGlobal.Functions.dbevidpopl = null;
        KODYGlobal.Functions.oAktOkno = null;
        KODYGlobal.Functions.EvidPocetViet = 0;
        KODYGlobal.Functions.EvidFilter = "";
        // Takes characters 7 to 10 of Today's DToC text, so "15.03.2024" yields "2024". This runs
        // before SetDateCountry further down, so it uses the date format in effect at that moment.
        KODYGlobal.Functions.G_ROK = XSharp.RT.Functions.SubStr(XSharp.RT.Functions.DToC(XSharp.RT.Functions.Today()), 7, 4);
        KODYGlobal.Functions.dbtlac = null;
        KODYGlobal.Functions.CLIP_DIALOG1 = "";
        KODYGlobal.Functions.CLIP_DIALOG2 = "";
        KODYGlobal.Functions.PUB1 = 0;
        KODYGlobal.Functions.PUB2 = 0;
        KODYGlobal.Functions.PUB3 = 0;
        KODYGlobal.Functions.PUB4 = 0;
        KODYGlobal.Functions.PUB5 = 0;
        KODYGlobal.Functions.PUB6 = 0;
        KODYGlobal.Functions.PUB7 = 0;
        KODYGlobal.Functions.PUB8 = 0;
        KODYGlobal.Functions.PUB9 = 0;
        KODYGlobal.Functions.PUB10 = 0;
        KODYGlobal.Functions.PUB11 = 0;
        KODYGlobal.Functions.PUB12 = 0;
        KODYGlobal.Functions.PUB13 = 0;
        KODYGlobal.Functions.PUB14 = 0;
        KODYGlobal.Functions.PUB15 = 0;
        KODYGlobal.Functions.PUB16 = 0;
        KODYGlobal.Functions.PUB17 = 0;
        KODYGlobal.Functions.PUB18 = 0;
        KODYGlobal.Functions.PUB19 = 0;
        KODYGlobal.Functions.PUB20 = 0;
        // CCODE starts as six spaces, not as an empty string.
        KODYGlobal.Functions.CCODE = XSharp.Core.Functions.Space(6);
        KODYGlobal.Functions.G_PODMIENKA = "";
        KODYGlobal.Functions.SG_TYPE = "";
        KODYGlobal.Functions.G_BUTTON = "";
        KODYGlobal.Functions.PRENOS_CIS_MENO = "";
        KODYGlobal.Functions.PRENOS_FILE_MENO = "";
        KODYGlobal.Functions.SQL_WHERE = "";
        KODYGlobal.Functions.SQL_BYORDER = "";
        KODYGlobal.Functions.oAktualneOkno = null;
        KODYGlobal.Functions.oInfoOkno = null;
        KODYGlobal.Functions.G_RODCIS = 0;
        KODYGlobal.Functions.G_RODCIS1 = 0;
        KODYGlobal.Functions.G_PRIEZV = "";
        // G_PRAV holds the text ".F.", not a logic value.
        KODYGlobal.Functions.G_PRAV = ".F.";
        KODYGlobal.Functions.G_MENO = "";
        KODYGlobal.Functions.G_TITUL = "";
        KODYGlobal.Functions.G_RC = "";
        KODYGlobal.Functions.G_IDENT = "";
        KODYGlobal.Functions.G_ULICA = "";
        KODYGlobal.Functions.G_PSC = "";
        KODYGlobal.Functions.G_MESTO = "";
        KODYGlobal.Functions.PodmHladaj = "";
        KODYGlobal.Functions.PodmMeno = "";
        KODYGlobal.Functions.PodmTried = "";
        KODYGlobal.Functions.PodmFilter = "";
        KODYGlobal.Functions.UnicavoFilter = "";
        KODYGlobal.Functions.PodmSuma = "";
        KODYGlobal.Functions.PodmVypln = "";
        KODYGlobal.Functions.pFokusMenoDBFPrem = "";
        KODYGlobal.Functions.G_ZURNAL = false;
        KODYGlobal.Functions.G_POHLAD = false;
        KODYGlobal.Functions.G_TlacEOF = false;
        KODYGlobal.Functions.G_STRANKA = 0;
        KODYGlobal.Functions.G_TLACOPRAVA = false;
        KODYGlobal.Functions.G_TlacZmenaRiad = false;
        KODYGlobal.Functions.G_ZAKAZNIK = "";
        KODYGlobal.Functions.TLACNAME = "";
        KODYGlobal.Functions.FORMATNAME = "";
        KODYGlobal.Functions.KatalogSuboru = "";
        KODYGlobal.Functions.PRONAME = "";
        KODYGlobal.Functions.AliasMeno = "";
        KODYGlobal.Functions.PARNAME = "";
        // Switched on before any window is created, so every window and control Start creates
        // later is covered.
        VOGUIClasses.Functions.Enable3dControls();
        KODYGlobal.Functions.g_think = false;
        // g_think becomes true only when c:\_fenrevia\fenrevia.sql exists. The check runs once, at
        // startup.
        if (XSharp.Core.Functions.File("c:" + @"\" + "_fenrevia" + @"\" + "fenrevia.sql"))
        {
            KODYGlobal.Functions.g_think = true;
        }
        // Fixes the date format for later date conversions. SetDeleted(true) hides records that
        // are marked as deleted.
        XSharp.Core.Functions.SetDateCountry(5);
        XSharp.Core.Functions.SetDeleted(true);
        // The shell window is owned by this application object and is shown before the SQL
        // connection is attempted.
        KODYGlobal.Functions.oShellOkno = new ShellOkno_Extended(this);
        XSharp.RT.Functions.Send(KODYGlobal.Functions.oShellOkno, "Show");
        // The connection settings are cleared before the connect; SQL_KOD starts as "sa".
        KODYGlobal.Functions.SQL_ODBC_ZDROJ = "";
        KODYGlobal.Functions.SQL_DATABAZA = "";
        KODYGlobal.Functions.SQL_KOD = "sa";
        KODYGlobal.Functions.SQL_HESLO = "";
        // Turns off the library's own message on connect errors, so a failure shows up only in
        // SQL_CONNECT_POPL's result.
        VOSQLClasses.Functions.SQLConnectErrorMsg(false);
        // Both connection objects must exist before SQL_CONNECT_POPL is sent.
        KODYGlobal.Functions.oSpojenie = new SQLConnection();
        KODYGlobal.Functions.oSpojenie1 = new SQLConnection();
        // The result of SQL_CONNECT_POPL is cast to bool, so the method must return a logic value.
        // When it returns false, the shell window is ended and Quit is called.
        if (!(bool)XSharp.RT.Functions.Send(KODYGlobal.Functions.oShellOkno, "SQL_CONNECT_POPL"))
        {
            XSharp.RT.Functions.Send(KODYGlobal.Functions.oShellOkno, "EndWindow");
            Quit();
        }
        // Read after the connect attempt.
        KODYGlobal.Functions.GSQLServerName = TELNEREL.Functions.SQL_GetServerName();
        KODYGlobal.Functions.oInfoOkno = new InfOznam(KODYGlobal.Functions.oShellOkno);
        KODYGlobal.Functions.oHodinyOkno = new HodinyOkno(KODYGlobal.Functions.oShellOkno);
        KODY.Exe.Functions.Hookvs2012lib();
        XSharp.RT.Functions.Send(KODYGlobal.Functions.oShellOkno, "NastavVerziu");
        // The caption is written in two steps. First it is set to G_VERSION as it stands after
        // NastavVerziu. Then the data source, database and login are appended, so "KODY 5" with
        // ODBC1, POPL and sa becomes "KODY 5  ODBC1/POPL  sa".
        XSharp.RT.Functions.IVarPut(KODYGlobal.Functions.oShellOkno, "Caption", KODYGlobal.Functions.G_VERSION);
        XSharp.RT.Functions.IVarPut(KODYGlobal.Functions.oShellOkno, "Caption", XSharp.RT.Functions.IVarGet(KODYGlobal.Functions.oShellOkno, "Caption") + ("  " + KODYGlobal.Functions.SQL_ODBC_ZDROJ + "/" + KODYGlobal.Functions.SQL_DATABAZA + "  " + KODYGlobal.Functions.SQL_KOD));
        XSharp.RT.Functions.Send(KODYGlobal.Functions.oShellOkno, "ExternEvid");
        // Exec runs the message loop until the application closes. Quit is then called and Start
        // returns this.
        Exec();
        Quit();
        return this;
    }

    /// <summary>
    /// Passes every constructor argument unchanged to the App base class.
    /// </summary>
    [ClipperCallingConvention(new string[] { "oOwner" })]
    public XApp([CompilerGenerated] params __Usual[] p) : base(p)
    {
    }
}
