/*
 * Logs the user in through a login dialog and opens two ODBC connections: G.oSpojenie with
 * autocommit off, and the read-only, autocommit G.oSpojenie1 that every SELECT in this class runs
 * on. It then loads the user's rights from the kody table and opens either the register window or
 * an auto-start table window. Search commands scan the active window's server row by row,
 * evaluating the condition in G.PodmHladaj. Almost all state, including connections, login values,
 * search condition and open windows, lives in globals shared with the rest of the program, so
 * SQL_CONNECT_POPL must run before ExternEvid, OpenEvidOkno or OpenPomSQL.
 */
using System;
using XSharp;
using XSharp.Internal;
using VO;
using G = KODYGlobal.Functions;
using U = TELNEREL.Functions;
using RT = XSharp.RT.Functions;
using Core = XSharp.Core.Functions;

public class ShellOkno_Extended : ShellOkno
{
    /// <summary>
    /// ODBC connect-option and FreeStmt codes, named so the calls below read as their ODBC meaning.
    /// </summary>
    private const int SQL_AUTOCOMMIT = 102;
    private const uint SQL_MODE_READ_ONLY = 1u;
    private const int SQL_DROP = 1;

    /// <summary>
    /// Returns true only when the dialog reports OK, both connections open and the target database
    /// is selected on each; any failure shows a message and returns false, leaving earlier
    /// connections as they are.
    /// </summary>
    [ClipperCallingConvention(new string[] { })]
    public virtual __Usual SQL_CONNECT_POPL(params __Usual[] args)
    {
        string cConn = "";
        DialogWindow odlg;
        string dpText = "";
        string SQLPrikaz = "";
        SQLStatement oStmt;

        // dap.ini in the working directory wins; the copy on the C: root is read only when it is
        // absent.
        if (Core.File("dap.ini"))
            dpText = Core.MemoRead("dap.ini");
        else
            dpText = Core.MemoRead("c:\\dap.ini");

        // Global do konzole
        G.G_OZT_KILL = (string)U.VYB_PARAM("G_OZT_KILL", dpText);

        // Nacitaj udaje pre prihlasovaci dialog
        G.G_IDMENO = (string)U.VYB_PARAM("MENO", dpText);
        G.G_TELEFON = (string)U.VYB_PARAM("TELEFON", dpText);
        G.G_ID1 = (string)U.VYB_PARAM("ID1", dpText);
        G.G_ID2 = (string)U.VYB_PARAM("ID2", dpText);
        G.G_TlacVzor = (string)U.VYB_PARAM("TlacVzor", dpText);
        G.G_TlacProgram = (string)U.VYB_PARAM("TlacProgram", dpText);
        G.G_KodObce = (string)U.VYB_PARAM("KodObce", dpText);
        G.G_AutoStart = (string)U.VYB_PARAM("AutoStart", dpText);
        G.G_NazovProgramu = (string)U.VYB_PARAM("NazovProgramu", dpText);
        // For the KODY build the SQL login is fixed to sa, whatever dap.ini holds.
        if (RT.__StringEquals(G.G_VERSION, "KODY"))
            G.SQL_KOD = "sa";
        else
            G.SQL_KOD = (string)U.VYB_PARAM("SQL_KOD", dpText);
        G.SQL_HESLO = (string)U.VYB_PARAM("SQL_HESLO", dpText);
        G.SQL_ODBC_ZDROJ = (string)U.VYB_PARAM("SQL_ODBC_ZDROJ", dpText);
        G.SQL_DATABAZA = (string)U.VYB_PARAM("SQL_DATABAZA", dpText);
        // IbaJeden is stored as text, so Val turns it into a number before the int cast.
        G.G_Pocet_IbaJeden = (int)RT.Val((string)U.VYB_PARAM("IbaJeden", dpText));

        // The dialog is shown modally here; the method continues only if G.CCODE holds OK
        // afterwards.
        odlg = new SQL_LOGIN(new __Usual(this));
        odlg.Show();

        if (G.CCODE != "OK")
            return false;

        // Both options are set before DriverConnect, so the connection opens with them already in
        // place.
        G.oSpojenie.SetConnectOption(SQL_AUTOCOMMIT, 0);

        G.oSpojenie1.SetConnectOption(SQL_AUTOCOMMIT, 1);
        G.oSpojenie1.AccessMode = SQL_MODE_READ_ONLY;

        // PRIPOJENIE NA SERVER
        if (RT.Len(G.SQL_ODBC_ZDROJ) != 0)
            cConn += "DSN=" + G.SQL_ODBC_ZDROJ;

        // UID= and PWD= are always appended, even when empty, so the string keeps the same key
        // list. For example, DSN x, code y and no password give DSN=x;UID=y;PWD=.
        if (RT.Len(G.SQL_KOD) != 0)
            cConn += ";UID=" + G.SQL_KOD;
        else
            cConn += ";UID=";

        if (RT.Len(G.SQL_HESLO) != 0)
            cConn += ";PWD=" + G.SQL_HESLO;
        else
            cConn += ";PWD=";

        // A non-NIL ErrInfo after the call is the failure signal; the logged string has its
        // password masked by SkryHeslo.
        G.oSpojenie.DriverConnect(__Usual._NIL, 1, cConn);

        if (!RT.IsNil(G.oSpojenie.ErrInfo))
        {
            U.OZT("Chyba pripojenia oSpojenie", SkryHeslo(cConn));
            return false;
        }

        // Ak sa databaza lisi od zdroja ODBC, prepne na nu.
        if (G.SQL_ODBC_ZDROJ != G.SQL_DATABAZA)
        {
            // When the DSN name differs from the database name, the default database of the DSN is
            // switched with a USE statement sent through the shell's StmtExec, and committed on
            // success.
            SQLPrikaz = "use " + G.SQL_DATABAZA;
            if (!(bool)RT.Send(new __Usual(G.oShellOkno), "StmtExec", SQLPrikaz))
            {
                RT.Send(new __Usual(G.oShellOkno), "Rollback");
                U.OZT("Chyba", SQLPrikaz);
                return false;
            }

            RT.Send(new __Usual(G.oShellOkno), "commit");

            // Nachystaj si kopirovanie udajov
            G.SQL_KOD = Core.Lower((string)G.oSpojenie.UserID);
            G.SQL_ODBC_ZDROJ = (string)G.oSpojenie.DataSource;
            cConn = "";
            cConn += "DSN=" + G.SQL_ODBC_ZDROJ;
            cConn += ";UID=" + G.SQL_KOD;
            cConn += ";PWD=" + (string)G.oSpojenie.Password;

            G.oSpojenie1.DriverConnect(__Usual._NIL, 0, cConn);

            if (!RT.IsNil(G.oSpojenie1.ErrInfo))
            {
                U.OZT("Chyba pripojenia", SkryHeslo(cConn));
                return false;
            }

            // The USE has to be repeated here because the database choice belongs to each
            // connection separately.
            oStmt = new SQLStatement("use " + G.SQL_DATABAZA, new __Usual(G.oSpojenie1));
            oStmt.Execute();

            // A non-NIL Status means the statement failed. The statement is dropped on both the
            // failure and the success path.
            if (!RT.IsNil(oStmt.Status))
            {
                U.ShowError(oStmt.ErrInfo);
                U.OZT("StmtExec", "use " + G.SQL_DATABAZA);
                oStmt.FreeStmt(SQL_DROP);
                return false;
            }

            oStmt.FreeStmt(SQL_DROP);
        }
        else
        {
            // Same second-connection setup as above, but without a USE, since the DSN already
            // points at the wanted database.
            G.SQL_KOD = Core.Lower((string)G.oSpojenie.UserID);
            G.SQL_ODBC_ZDROJ = (string)G.oSpojenie.DataSource;
            cConn = "";
            cConn += "DSN=" + G.SQL_ODBC_ZDROJ;
            cConn += ";UID=" + G.SQL_KOD;
            cConn += ";PWD=" + (string)G.oSpojenie.Password;

            G.oSpojenie1.DriverConnect(__Usual._NIL, 0, cConn);

            if (!RT.IsNil(G.oSpojenie1.ErrInfo))
            {
                U.OZT("Chyba pripojenia oSpojenie1", SkryHeslo(cConn));
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Cuts the string at the first ;PWD= and appends ;PWD=***, so anything after the password is
    /// dropped too. DSN=a;UID=b;PWD=c becomes DSN=a;UID=b;PWD=***. A string without ;PWD= comes
    /// back unchanged, and null is returned as null.
    /// </summary>
    private static string SkryHeslo(string cConn)
    {
        int nPos = (cConn ?? "").IndexOf(";PWD=");
        return nPos >= 0 ? cConn.Substring(0, nPos) + ";PWD=***" : cConn;
    }

    /// <summary>
    /// Sets the version string. It begins with KODY, the value the version checks in this class
    /// compare G_VERSION against.
    /// </summary>
    [ClipperCallingConvention(new string[] { })]
    public virtual __Usual NastavVerziu(params __Usual[] args)
    {
        G.G_VERSION = "KODY XIDE 2025.0129";
        return __Usual._NIL;
    }

    /// <summary>
    /// Outside the KODY version, loads the current user's row from kody into the right flags and
    /// filter globals. Then it opens the auto-start table or the register window. It returns false
    /// when no row is found for the code.
    /// </summary>
    [ClipperCallingConvention(new string[] { })]
    public virtual __Usual ExternEvid(params __Usual[] args)
    {
        string cIdent = "";
        SQLSelect_Extended oSQLEvid;
        string cPodm = "";
        uint nPodm;

        if (RT.__StringEquals(G.G_VERSION, "KODY"))
        {
            // Neotvarame nic
        }
        else
        {
            cIdent = "select * from kody where ";
            // The code is trimmed, lower-cased and has single quotes doubled, so a name like o'k
            // becomes kod='o''k'.
            cIdent = cIdent + "kod='" + (Core.Lower(Core.AllTrim(G.SQL_KOD)) ?? "").Replace("'", "''") + "'";

            oSQLEvid = new SQLSelect_Extended(cIdent, new __Usual(G.oSpojenie1));
            oSQLEvid.Execute();
            // Taken as false when no matching row exists; the select is closed before leaving.
            if (!(bool)oSQLEvid.ShowSelError(false, true))
            {
                U.OZT("KODY/" + G.SQL_KOD, "Nesprávny kód");
                oSQLEvid.Close();
                return false;
            }

            // The flag columns are text, and a flag counts as set only when it compares equal to
            // .T.
            G.G_FYZ = __Usual.__InexactEquals(oSQLEvid.FIELDGET(new __Symbol("fyz")), ".T.");
            G.G_PRAVN = __Usual.__InexactEquals(oSQLEvid.FIELDGET(new __Symbol("prav")), ".T.");
            G.G_IbaCitanie = __Usual.__InexactEquals(oSQLEvid.FIELDGET(new __Symbol("ibacitanie")), ".T.");
            G.G_IbaCitanie_kody = G.G_IbaCitanie;
            G.G_SYSTEM = __Usual.__InexactEquals(oSQLEvid.FIELDGET(new __Symbol("system")), ".T.");
            G.G_ALLPOPL = __Usual.__InexactEquals(oSQLEvid.FIELDGET(new __Symbol("allpopl")), ".T.");
            G.G_ROZDEL = (int)oSQLEvid.FIELDGET(new __Symbol("rozdel"));

            // The NIL check comes first, because AllTrim and the string cast run only when the
            // column has a value; a blank name leaves G_VYMERC unchanged.
            if (__Usual.__InexactNotEquals(oSQLEvid.FIELDGET(new __Symbol("sqlmeno")), __Usual._NIL)
                ? RT.Len(Core.AllTrim((string)oSQLEvid.FIELDGET(new __Symbol("sqlmeno")))) != 0
                : false)
            {
                G.G_VYMERC = Core.AllTrim((string)oSQLEvid.FIELDGET(new __Symbol("sqlmeno")));
            }

            // The condition column may hold two parts split by //. For a=1//b=2, At returns 4, so
            // G_PODMIENKA is a=1 (chars 1 to 3) and G_PODMIENKAP is b=2 (from char 6). Without //
            // the whole text goes to the first part.
            cPodm = Core.AllTrim((string)oSQLEvid.FIELDGET(new __Symbol("podmienka")));
            nPodm = Core.At("//", cPodm);
            if (nPodm != 0)
            {
                G.G_PODMIENKA = RT.SubStr(cPodm, 1, nPodm - 1);
                G.G_PODMIENKAP = RT.SubStr(cPodm, nPodm + 2);
            }
            else
            {
                G.G_PODMIENKA = cPodm;
                G.G_PODMIENKAP = "";
            }

            oSQLEvid.Close();
        }

        // Both branches open their window in browse view (true is the ViewBrowse argument of
        // each).
        if (!RT.Empty(G.G_AutoStart))
        {
            // Okamzite otvori default
            G.FORMATNAME = G.G_AutoStart;
            this.OpenPomSQL(G.G_AutoStart, __Usual._NIL, __Usual._NIL, true);
        }
        else
        {
            this.OpenEvidOkno(true);
        }
        return __Usual._NIL;
    }

    /// <summary>
    /// Find command of a data window. It prefills a search dialog with the current field value,
    /// scans the window's server from the top for the first row where G.PodmHladaj evaluates true,
    /// and restores the old record when nothing matches.
    /// </summary>
    [ClipperCallingConvention(new string[] { "p_pointer" })]
    public virtual __Usual hladaj(params __Usual[] args)
    {
        __Usual p_pointer = (args != null && args.Length >= 1) ? args[0] : __Usual._NIL;
        __Usual MemRek;
        __Usual lFormat;
        __Usual vBef;
        __Usual oServer;

        // posledny recno v tabulke skipnut
        MemRek = RT.IVarGet(__Usual.ToObject(RT.IVarGet(__Usual.ToObject(p_pointer), "Server")), "RecNo");

        // ukladanie hladania
        if ((__Symbol)RT.IVarGet(__Usual.ToObject(p_pointer), "CurrentView") == new __Symbol("BROWSEVIEW"))
        {
            // In browse view the searched field is the current column, in form view it is the
            // focused field name kept in G.pFokusMenoDBFPrem.
            G.PodmHladaj = (string)RT.IVarGet(__Usual.ToObject(RT.IVarGet(__Usual.ToObject(RT.IVarGet(__Usual.ToObject(p_pointer), "Browser")), "CurrentColumn")), "Name");
        }
        else if ((__Symbol)RT.IVarGet(__Usual.ToObject(p_pointer), "CurrentView") == new __Symbol("FORMVIEW"))
        {
            G.PodmHladaj = G.pFokusMenoDBFPrem;
        }

        // lFormat keeps the raw field name, because PodmHladaj may be wrapped in DTOC or LTOC
        // below.
        lFormat = G.PodmHladaj;

        // Set before the dialog; if it still reads END after show returns, the search is treated
        // as cancelled.
        G.G_BUTTON = "END";

        // dialog na zadanie hladaneho stringu
        G.oHladajOkno = new HladajOkno(new __Usual(G.oShellOkno));

        // Default je poslednou zadana podmienka, inac chyba
        vBef = RT.Send(RT.IVarGet(__Usual.ToObject(p_pointer), "server"), "FIELDGET", G.PodmHladaj);

        // ValType codes: C character, N numeric, D date, L logical. Date and logical fields are
        // wrapped in DTOC or LTOC so the condition compares text. Any other type shows a warning
        // and returns without showing the dialog.
        if (RT.ValType(vBef) == "C")
        {
            G.SG_TYPE = "C";
            RT.Send(new __Usual(G.oHladajOkno), "SetText", vBef);
        }
        else if (RT.ValType(vBef) == "N")
        {
            G.SG_TYPE = "N";
            RT.Send(new __Usual(G.oHladajOkno), "SetText", RT.Str(vBef));
        }
        else if (RT.ValType(vBef) == "D")
        {
            G.SG_TYPE = "D";
            G.PodmHladaj = "DTOC(" + G.PodmHladaj + ")";
            RT.Send(new __Usual(G.oHladajOkno), "SetText", RT.DToC((__Date)vBef));
        }
        else if (RT.ValType(vBef) == "L")
        {
            G.SG_TYPE = "L";
            G.PodmHladaj = "LTOC(" + G.PodmHladaj + ")";
            RT.Send(new __Usual(G.oHladajOkno), "SetText", Core.LTOC((bool)vBef));
        }
        else
        {
            RT.Send(new __Usual(G.oShellOkno), "WarningMessage", RT.ValType(vBef), "Neplatný typ poľa");
            return __Usual._NIL;
        }
        RT.Send(new __Usual(G.oHladajOkno), "show");

        if (G.G_BUTTON == "END")
        {
            RT.Send(new __Usual(G.oHladajOkno), "EndDialog");
            return new __Usual(this);
        }

        // The scan always starts at the top, so it finds the first match in the table, not the
        // next one after the cursor.
        oServer = RT.IVarGet(__Usual.ToObject(p_pointer), "server");
        RT.Send(oServer, "GoTop");
        while (!(bool)RT.IVarGet(__Usual.ToObject(oServer), "EOF"))
        {
            // Each row's value is stored in a memory variable named after the field, so an
            // expression in G.PodmHladaj naming that field is evaluated against the current row.
            RT.MAssign((string)lFormat, RT.Send(oServer, "FIELDGET", lFormat));
            if ((bool)RT.Evaluate(G.PodmHladaj))
                break;

            RT.Send(oServer, "skip");
        }

        // The window is shown before the not-found check. When the scan ends at EOF, the saved
        // record number puts the cursor back where it was.
        RT.Send(p_pointer, "show");
        if ((bool)RT.IVarGet(__Usual.ToObject(oServer), "EOF"))
        {
            RT.Send(new __Usual(G.oShellOkno), "WarningMessage", G.PodmHladaj, "Veta sa nenašla");
            RT.Send(oServer, "GoTo", MemRek);
        }

        return new __Usual(this);
    }

    /// <summary>
    /// Selects the whole register into G.dbevidpopl and opens it in a new EvidOkno, or hands the
    /// auto-start table to OpenPomSQL instead. Missing arguments default to form view, no timestamp
    /// and no reopen.
    /// </summary>
    [ClipperCallingConvention(new string[] { "ViewBrowse", "TimeStamp", "reopen" })]
    public virtual __Usual OpenEvidOkno(params __Usual[] args)
    {
        int nArgs = args == null ? 0 : args.Length;
        __Usual ViewBrowse = nArgs >= 1 ? args[0] : __Usual._NIL;
        __Usual TimeStamp = nArgs >= 2 ? args[1] : __Usual._NIL;
        __Usual reopen = nArgs >= 3 ? args[2] : __Usual._NIL;
        string cOp;

        cOp = "";
        if (RT.IsNil(ViewBrowse))
            ViewBrowse = false;
        if (RT.IsNil(TimeStamp))
            TimeStamp = "";
        if (RT.IsNil(reopen))
            reopen = false;

        // VYBER CELU EVIDENCIU
        RT.Send(new __Usual(G.oInfoOkno), "info", __Usual._NIL, "Čakaj - príprava");

        if (RT.__StringEquals(G.G_VERSION, "KODY"))
            cOp = "select * from kniznica ";
        else
            cOp = "select * from zoznam order by podmienka";

        G.dbevidpopl = new SQLSelect_Extended(cOp, new __Usual(G.oSpojenie1));
        RT.Send(new __Usual(G.dbevidpopl), "execute");
        // The result of ShowSelError is not checked here, so the method carries on even after it
        // reports an error.
        RT.Send(new __Usual(G.dbevidpopl), "ShowSelError", true, true);
        G.EvidPocetViet = (int)RT.IVarGet(G.dbevidpopl, "RecCount");

        // With auto-start set, the table named in the tabulka column of the select's current row
        // is opened and no register window is created.
        if (!RT.Empty(G.G_AutoStart))
        {
            G.FORMATNAME = Core.AllTrim((string)RT.IVarGet(G.dbevidpopl, "tabulka"));
            this.OpenPomSQL(G.FORMATNAME, __Usual._NIL, __Usual._NIL, true);
            RT.Send(new __Usual(G.oInfoOkno), "hide");
            return __Usual._NIL;
        }

        // An EOF timestamp jumps to the last row. Any other value scans from the top for the row
        // with an equal tmst and stays at EOF if there is none.
        if (RT.Len(TimeStamp) != 0)
        {
            RT.Send(new __Usual(G.dbevidpopl), "GoTop");
            if (__Usual.__InexactEquals(TimeStamp, "EOF"))
            {
                RT.Send(new __Usual(G.dbevidpopl), "GoBottom");
            }
            else
            {
                while (!(bool)RT.IVarGet(G.dbevidpopl, "EOF"))
                {
                    if (RT.IVarGet(G.dbevidpopl, "tmst") == TimeStamp)
                        break;

                    RT.Send(new __Usual(G.dbevidpopl), "skip");
                }
            }
        }

        // AK CHCEM RELOAD OKNA, VYPRAZDNI EVIDOKNO
        if ((bool)reopen)
            RT.Send(new __Usual(G.oEvidOkno), "EndWindow", true);
        G.FORMATNAME = "Evidokno";

        G.oEvidOkno = new EvidOkno(new __Usual(this));
        // The register select is attached to the browse object held in G.oEvidOknoBr after the new
        // window is created.
        RT.Send(new __Usual(G.oEvidOknoBr), "USE", new __Usual(G.dbevidpopl));
        RT.Send(new __Usual(G.oInfoOkno), "hide");

        if ((bool)ViewBrowse)
            RT.Send(new __Usual(G.oEvidOknoBr), "ViewAs", new __Symbol("BROWSEVIEW"));
        else
            RT.Send(new __Usual(G.oEvidOknoBr), "ViewAs", new __Symbol("FORMVIEW"));

        // Only the KODY version or the spravca login keeps these menu items enabled; every other
        // user gets all five disabled.
        if (RT.__StringEquals(G.G_VERSION, "KODY") || RT.__StringEquals(Core.Lower(G.SQL_KOD), "spravca"))
        {
        }
        else
        {
            // POSTUP ZAKAZANIE FILTRA, TISTU A EDITU
            RT.Send(RT.IVarGet(G.oEvidOkno, "Menu"), "DisableItem", 4121);
            RT.Send(RT.IVarGet(G.oEvidOkno, "Menu"), "DisableItem", 4122);
            RT.Send(RT.IVarGet(G.oEvidOkno, "Menu"), "DisableItem", 4120);
            RT.Send(RT.IVarGet(G.oEvidOkno, "Menu"), "DisableItem", 4124);
            RT.Send(RT.IVarGet(G.oEvidOkno, "Menu"), "DisableItem", 4123);
        }

        //METODA NA NASTAVENIE VELKOSTI OKNA EVIDENCIE I AKO BROWSE
        RT.IVarPut(G.oEvidOkno, "Size", new __Usual(G.G_POPL_SIZE));
        RT.IVarPut(G.oEvidOkno, "Origin", new __Usual(G.G_POPL_POINT));
        RT.Send(new __Usual(G.oEvidOkno), "show");

        // PRENES INFORMACIE O ZAZNAMOCH NA STATUS RIADOK
        RT.Send(new __Usual(G.oEvidOkno), "StavRiadok");
        return __Usual._NIL;
    }

    /// <summary>
    /// Continues the last search. It skips one row past the current one and scans forward for the
    /// next row where G.PodmHladaj is true. It restores the starting record when no further match
    /// exists and does nothing if no search condition has been set yet.
    /// </summary>
    [ClipperCallingConvention(new string[] { "p_pointer" })]
    public virtual __Usual Pokracuj(params __Usual[] args)
    {
        __Usual p_pointer = (args != null && args.Length >= 1) ? args[0] : __Usual._NIL;
        __Usual MemRek;
        __Usual lFormat = default(__Usual);
        __Usual oSQLEvid;

        // posledny recno v tabulke skipnut
        MemRek = RT.IVarGet(__Usual.ToObject(RT.IVarGet(__Usual.ToObject(p_pointer), "Server")), "RecNo");

        if (RT.Len(Core.AllTrim(G.PodmHladaj)) == 0)
        {
            U.OZT("Pokračuj v hľadaní", "Podmienka hľadania nie je nastavená");
            return __Usual._NIL;
        }

        // ukladanie hladania
        if ((__Symbol)RT.IVarGet(__Usual.ToObject(p_pointer), "CurrentView") == new __Symbol("BROWSEVIEW"))
        {
            // Field name is chosen as in hladaj, but it is kept only locally; the condition text
            // from the last search is reused unchanged.
            lFormat = RT.IVarGet(__Usual.ToObject(RT.IVarGet(__Usual.ToObject(RT.IVarGet(__Usual.ToObject(p_pointer), "Browser")), "CurrentColumn")), "Name");
        }
        else if ((__Symbol)RT.IVarGet(__Usual.ToObject(p_pointer), "CurrentView") == new __Symbol("FORMVIEW"))
        {
            lFormat = G.pFokusMenoDBFPrem;
        }

        RT.Send(new __Usual(G.oInfoOkno), "info", "Pokračuj", G.PodmHladaj);

        oSQLEvid = RT.IVarGet(__Usual.ToObject(p_pointer), "server");
        RT.Send(oSQLEvid, "skip");

        // Checked right after the skip, so starting on the last row reports not found without
        // entering the loop.
        if ((bool)RT.IVarGet(__Usual.ToObject(oSQLEvid), "EOF"))
        {
            RT.Send(new __Usual(G.oShellOkno), "WarningMessage", G.PodmHladaj, "Ďaľšia veta sa nenašla");
            RT.Send(oSQLEvid, "GoTo", MemRek);
            RT.Send(new __Usual(G.oInfoOkno), "Hide");
            return new __Usual(this);
        }

        while (!(bool)RT.IVarGet(__Usual.ToObject(oSQLEvid), "EOF"))
        {
            // The current row's field value is loaded into the memory variable the condition
            // refers to, as in hladaj.
            RT.MAssign((string)lFormat, RT.Send(oSQLEvid, "FIELDGET", lFormat));
            if ((bool)RT.Evaluate(G.PodmHladaj))
                break;

            RT.Send(oSQLEvid, "skip");
        }

        RT.Send(new __Usual(G.oInfoOkno), "Hide");

        if ((bool)RT.IVarGet(__Usual.ToObject(oSQLEvid), "EOF"))
        {
            RT.Send(new __Usual(G.oShellOkno), "WarningMessage", G.PodmHladaj, "Ďaľšia veta sa nenašla");
            RT.Send(oSQLEvid, "GoTo", MemRek);
        }

        return new __Usual(this);
    }

    /// <summary>
    /// Opens a code-list table by name. It builds and runs a SELECT on the read-only connection,
    /// optionally positions it by record number or timestamp, and shows it in the window class
    /// matching the name. It returns the select object, or NIL when the query fails or the name is
    /// unknown.
    /// </summary>
    [ClipperCallingConvention(new string[] { "meno", "GoToRecno", "TimeStamp", "ViewBrowse" })]
    public virtual __Usual OpenPomSQL(params __Usual[] args)
    {
        int nArgs = args == null ? 0 : args.Length;
        __Usual meno = nArgs >= 1 ? args[0] : __Usual._NIL;
        __Usual GoToRecno = nArgs >= 2 ? args[1] : __Usual._NIL;
        __Usual TimeStamp = nArgs >= 3 ? args[2] : __Usual._NIL;
        __Usual ViewBrowse = nArgs >= 4 ? args[3] : __Usual._NIL;
        string cSelect;
        object dbPom;
        DataWindow_Extended oDBWind;

        // The name is lower-cased once, so every comparison below uses lower-case literals.
        meno = Core.Lower((string)meno);
        if (RT.IsNil(ViewBrowse))
            ViewBrowse = true;

        // Nastav vychodiskovu malost pri nulle
        if (RT.IsNil(TimeStamp))
            TimeStamp = "";

        // A global filter becomes the WHERE clause, and a global order replaces the per-table
        // default. With both empty, psc yields select * from psc order by psc. Names without a
        // listed default get no ORDER BY.
        cSelect = "select * from " + (string)meno;

        if (RT.Len(G.UnicavoFilter) != 0)
            cSelect += " where " + G.UnicavoFilter;

        if (RT.Len(G.SQL_BYORDER) != 0)
        {
            cSelect += " order by " + G.SQL_BYORDER;
        }
        else
        {
            if (__Usual.__InexactEquals(meno, "kody"))
                cSelect += " order by kod";
            else if (__Usual.__InexactEquals(meno, "koef"))
                cSelect += " order by skratka,druh";
            else if (__Usual.__InexactEquals(meno, "pristup"))
                cSelect += " order by kod";
            else if (__Usual.__InexactEquals(meno, "cispristup"))
                cSelect += " order by program";
            else if (__Usual.__InexactEquals(meno, "program"))
                cSelect += " order by convert(datetime,tmst)";
            else if (__Usual.__InexactEquals(meno, "ksymbol"))
                cSelect += " order by convert(datetime,tmst)";
            else if (__Usual.__InexactEquals(meno, "psc"))
                cSelect += " order by psc";
            else if (__Usual.__InexactEquals(meno, "cisvzn"))
                cSelect += " order by KS, Rozdel, Kod, OsobaPrav, DruhDokladu, Convert(DateTime,DatPlatDo,103)";
            else if (__Usual.__InexactEquals(meno, "cisbanucet"))
                cSelect += " order by KS, Rozdel, Kod, OsobaPrav, DruhDokladu, Convert(DateTime,DatPlatDo,103)";
            else if (__Usual.__InexactEquals(meno, "cisveducizastupenie"))
                cSelect += " order by Id_CisVeduci, KS, Rozdel, Kod, OsobaPrav, DruhDokladu, Convert(DateTime,DatPlatDo,103)";
            else if (__Usual.__InexactEquals(meno, "cisveduci"))
                cSelect += " order by KS, Rozdel, Kod, OsobaPrav, DruhDokladu, Convert(DateTime,DatPlatDo,103)";
            else if (__Usual.__InexactEquals(meno, "cisfinkon"))
                cSelect += " order by KS, Rozdel, Convert(DateTime,DatPlatDo,103)";
        }

        dbPom = new SQLSelect_Extended(cSelect, new __Usual(G.oSpojenie1));
        RT.Send(new __Usual(dbPom), "execute");
        // On a failed SELECT the open transaction is rolled back and no window is opened.
        if (!(bool)RT.Send(new __Usual(dbPom), "ShowSelError", false, false))
        {
            Rollback();
            return __Usual._NIL;
        }

        if (__Usual.__InexactNotEquals(GoToRecno, __Usual._NIL))
            RT.Send(new __Usual(dbPom), "GoTo", GoToRecno);

        // A timestamp search starts again from the top, so it overrides any GoToRecno position;
        // EOF selects the last row.
        if (RT.Len(TimeStamp) != 0)
        {
            RT.Send(new __Usual(dbPom), "GoTop");
            if (__Usual.__InexactEquals(TimeStamp, "EOF"))
            {
                RT.Send(new __Usual(dbPom), "GoBottom");
            }
            else
            {
                while (!(bool)RT.IVarGet(dbPom, "EOF"))
                {
                    if (RT.IVarGet(dbPom, "tmst") == TimeStamp)
                        break;

                    RT.Send(new __Usual(dbPom), "skip");
                }
            }
        }

        // Under X# inexact string comparison with SetExact off, a longer name can match a shorter
        // literal it starts with, so pristup_opbk and cisveducizastupenie are tested before
        // pristup and cisveduci. cisnedopl and cisdovpredpis share the same window class.
        if (__Usual.__InexactEquals(meno, "kody"))
            oDBWind = new W_Kody(new __Usual(this));
        else if (__Usual.__InexactEquals(meno, "pristup_opbk"))
            oDBWind = new W_Pristup_OPBK(new __Usual(this));
        else if (__Usual.__InexactEquals(meno, "pristup"))
            oDBWind = new W_Pristup(new __Usual(this));
        else if (__Usual.__InexactEquals(meno, "cispristup"))
            oDBWind = new W_CisPristup(new __Usual(this));
        else if (__Usual.__InexactEquals(meno, "program"))
            oDBWind = new W_Program(new __Usual(this));
        else if (__Usual.__InexactEquals(meno, "ksymbol"))
            oDBWind = new W_KSymbol(new __Usual(this));
        else if (__Usual.__InexactEquals(meno, "cispokuta"))
            oDBWind = new W_Pokuta(new __Usual(this));
        else if (__Usual.__InexactEquals(meno, "cispenale"))
            oDBWind = new W_CisPenale(new __Usual(this));
        else if (__Usual.__InexactEquals(meno, "cisdoklady"))
            oDBWind = new W_Doklady(new __Usual(this));
        else if (__Usual.__InexactEquals(meno, "cisnedopl"))
            oDBWind = new W_Nedopl(new __Usual(this));
        else if (__Usual.__InexactEquals(meno, "cisdovpredpis"))
            oDBWind = new W_Nedopl(new __Usual(this));
        else if (__Usual.__InexactEquals(meno, "koef"))
            oDBWind = new W_Koef(new __Usual(this));
        else if (__Usual.__InexactEquals(meno, "nazku"))
            oDBWind = new W_Nazku(new __Usual(this));
        else if (__Usual.__InexactEquals(meno, "cisverej"))
            oDBWind = new CisVerej(new __Usual(this));
        else if (__Usual.__InexactEquals(meno, "cisvzn"))
            oDBWind = new W_CisVZN(new __Usual(this));
        else if (__Usual.__InexactEquals(meno, "cisbanucet"))
            oDBWind = new W_CisBanUcet(new __Usual(this));
        else if (__Usual.__InexactEquals(meno, "cisveducizastupenie"))
            oDBWind = new W_CisVeduciZastupenie(new __Usual(this));
        else if (__Usual.__InexactEquals(meno, "cisveduci"))
            oDBWind = new W_CisVeduci(new __Usual(this));
        else if (__Usual.__InexactEquals(meno, "cisfinkon"))
            oDBWind = new W_CisFinKon(new __Usual(this));
        else
        {
            // An unknown name closes the already executed select before returning NIL.
            U.OZT(meno, "Neexistujúca tabuľka");
            RT.Send(new __Usual(dbPom), "Close");
            return __Usual._NIL;
        }

        // Every table window uses the same size and origin globals as the register window.
        oDBWind.Size = new __Usual(G.G_POPL_SIZE);
        oDBWind.Origin = new __Usual(G.G_POPL_POINT);

        if ((bool)ViewBrowse)
            oDBWind.ViewAs(new __Symbol("BROWSEVIEW"));
        else
            oDBWind.ViewAs(new __Symbol("FORMVIEW"));

        RT.Send(oDBWind.Menu, "DeleteItem", 215);
        // The select is attached only after the view mode is set and the menu item is removed. The
        // status line is refreshed once the window is visible.
        oDBWind.Use(new __Usual(dbPom));
        oDBWind.Show();

        oDBWind.StavRiadok();

        return new __Usual(dbPom);
    }

    /// <summary>
    /// Passes the arguments to the base constructor, then calls PostInit with the same arguments
    /// once the base object is built.
    /// </summary>
    [ClipperCallingConvention(new string[] { "oParent", "uExtra" })]
    public ShellOkno_Extended(params __Usual[] args) : base(args)
    {
        PostInit(args);
    }
}
