/*
 * The main shell window: it holds SQL helpers that act on the shared connections
 * KODYGlobal.Functions.oSpojenie and oSpojenie1, plus string helpers for captions and SQL text.
 * Commit, Rollback and StmtExec run on oSpojenie. NaplnCiselnik, ZistiTimeStamp and the max query
 * in P_Zurnal read through oSpojenie1. P_Zurnal builds an insert statement and hands it to
 * StmtExec, so a journal row is written inside whatever transaction oSpojenie holds until Commit
 * or Rollback. Text values go into SQL literals through SqlText, and several methods read or
 * overwrite globals such as G_CISELNIK, G_MAXSTART and G_INDKS.
 */
using System;
using System.Linq;
using XSharp;
using XSharp.Internal;
using VO;
using RT = XSharp.RT.Functions;
using Core = XSharp.Core.Functions;

public class ShellOkno : ShellWindow
{
    /////
    /// COMMIT
    //////

    [ClipperCallingConvention(new string[] { })]
    public virtual __Usual Commit(params __Usual[] args)
    {
        SQLStatement oMySQLStmt;

        oMySQLStmt = new SQLStatement(__Usual._NIL, new __Usual(KODYGlobal.Functions.oSpojenie));

        if (!(bool)RT.Send(oMySQLStmt.Connection, "Commit"))
        {
            TELNEREL.Functions.OZT("SQLStatement", "Chyba pri Commit");
        }
        if (!RT.IsNil(oMySQLStmt.Status))
        {
            TELNEREL.Functions.ShowError(oMySQLStmt.ErrInfo);
        }
        oMySQLStmt.FreeStmt(1);

        return __Usual._NIL;
    }

    [ClipperCallingConvention(new string[] { })]
    public override __Usual PostInit(params __Usual[] args)
    {
        this.EnableStatusBar(true);
        RT.Send(this.StatusBar, "DisplayTime");

        this.Origin = new __Usual(new Point(1, 1));
        return new __Usual(this);
    }

    /////
    /// JEOBJEKT
    //////

    [ClipperCallingConvention(new string[] { "p_caption" })]
    public virtual __Usual JeObjekt(params __Usual[] args)
    {
        int count = args != null ? args.Length : 0;
        __Usual p_caption = count >= 1 ? args[0] : __Usual._NIL;

        if (__Usual.__InexactEquals(p_caption, "byt"))
        {
            return true;
        }
        if (__Usual.__InexactEquals(p_caption, "chaty"))
        {
            return true;
        }
        if (__Usual.__InexactEquals(p_caption, "garaze"))
        {
            return true;
        }
        if (__Usual.__InexactEquals(p_caption, "podnik"))
        {
            return true;
        }
        if (__Usual.__InexactEquals(p_caption, "pozemky"))
        {
            return true;
        }
        if (__Usual.__InexactEquals(p_caption, "obytne"))
        {
            return true;
        }
        if (__Usual.__InexactEquals(p_caption, "ostatne"))
        {
            return true;
        }
        return false;
    }

    /////
    /// RETURN Ciselnikov
    //////

    [ClipperCallingConvention(new string[] { "p_caption" })]
    public virtual __Usual JePomocna(params __Usual[] args)
    {
        int count = args != null ? args.Length : 0;
        __Usual p_caption = count >= 1 ? args[0] : __Usual._NIL;

        if (__Usual.__InexactEquals(p_caption, "[Splátky]"))
        {
            return "splatky";
        }
        else if (__Usual.__InexactEquals(p_caption, "[Penále]"))
        {
            return "penale";
        }
        else if (__Usual.__InexactEquals(p_caption, "[Úhrady]"))
        {
            return "uhrady";
        }
        else if (__Usual.__InexactEquals(p_caption, "[Pokuty]"))
        {
            return "pokuty";
        }
        else if (__Usual.__InexactEquals(p_caption, "[Nedoplatok]"))
        {
            return "nedopl";
        }
        else if (__Usual.__InexactEquals(p_caption, "[Dovyrubený predpis]"))
        {
            return "dovpredpis";
        }
        else if (__Usual.__InexactEquals(p_caption, "[Doklady]"))
        {
            return "doklady";
        }
        else if (__Usual.__InexactEquals(p_caption, "[Úrok]"))
        {
            return "urok";
        }
        else
        {
            return "";
        }
    }

    /////
    /// NAPLN CISELNIK
    //////

    [ClipperCallingConvention(new string[] { "pmeno" })]
    public virtual __Usual NaplnCiselnik(params __Usual[] args)
    {
        int count;
        if (args == null)
        {
            count = 0;
        }
        else
        {
            count = args.Length;
        }

        __Usual pmeno;
        if (count < 1)
        {
            pmeno = __Usual._NIL;
        }
        else
        {
            pmeno = args[0];
        }

        string cmText = "";

        KODYGlobal.Functions.G_CISELNIK = new __Array();

        // pmeno goes into the query as raw text, not through SqlText. Only the ks value is
        // escaped.
        cmText = (string)("select * from " + pmeno + " where (ks IS NULL or Len(ks)=0 or ks='" + SqlText(KODYGlobal.Functions.G_INDKS[0]) + "')");

        // Rows are sorted by tmst read as a style-103 date (day/month/year), and then by the 12
        // characters of tmst starting at position 13.
        cmText += " order by convert(datetime,tmst,103),substring(tmst,13,12)";

        SQLSelect_Extended oDA;

        oDA = new SQLSelect_Extended(cmText, new __Usual(KODYGlobal.Functions.oSpojenie1));
        oDA.Execute();
        // ShowSelError returning false means the query failed. G_CISELNIK then stays the empty
        // array created above, and the result set is not closed.
        if (!(bool)oDA.ShowSelError(false, false))
        {
        }
        else
        {
            // With no rows, one blank entry " " is added, so a successful call never leaves the
            // list empty.
            if ((bool)oDA.EoF && (bool)oDA.BoF)
            {
                RT.AAdd(KODYGlobal.Functions.G_CISELNIK, " ");
            }
            else
            {
                while (!(bool)oDA.EoF)
                {
                    RT.AAdd(KODYGlobal.Functions.G_CISELNIK, oDA.FIELDGET(new __Symbol("_POPIS")));

                    oDA.Skip();
                }
            }

            oDA.Close();
        }

        return __Usual._NIL;
    }

    /////
    /// ZURNAL
    //////

    [ClipperCallingConvention(new string[] { "tmstpov", "kod", "rodcis", "cinnost", "skupina", "OBJEkt", "saldo", "KS" })]
    public virtual __Usual P_Zurnal(params __Usual[] args)
    {
        int count;
        if (args == null)
        {
            count = 0;
        }
        else
        {
            count = args.Length;
        }

        __Usual tmstpov = count < 1 ? __Usual._NIL : args[0];
        __Usual kod = count < 2 ? __Usual._NIL : args[1];
        __Usual rodcis = count < 3 ? __Usual._NIL : args[2];
        __Usual cinnost = count < 4 ? __Usual._NIL : args[3];
        __Usual skupina = count < 5 ? __Usual._NIL : args[4];
        __Usual objekt = count < 6 ? __Usual._NIL : args[5];
        __Usual saldo = count < 7 ? __Usual._NIL : args[6];
        __Usual ks = count < 8 ? __Usual._NIL : args[7];

        string cmText = "";
        string cmText1 = "";

        if (!KODYGlobal.Functions.G_ZURNAL)
        {
            return false;
        }

        TELNEREL.Functions.MONITOR("P_Zurnal(tmstpov,kod,rodcis,cinnost,skupina,OBJEkt,saldo)", cinnost);
        SQLSelect_Extended oDA;

        // The special pair cinnost = skupina = "Š" numbers rows per kod. If max(saldo) for that
        // kod and pair is 41, G_MAXSTART becomes 42 and 42 is stored as saldo. If no such row
        // exists, the max is NIL and G_MAXSTART keeps whatever value it had before.
        if (__Usual.__InexactEquals(cinnost, "Š") && __Usual.__InexactEquals(skupina, "Š"))
        {
            cmText1 = "select SelectInt=max(saldo) from p_zurnal";
            cmText1 = (string)(cmText1 + (" where kod='" + SqlText(kod) + "' and cinnost='Š' and skupina='Š'"));
            oDA = new SQLSelect_Extended(cmText1, new __Usual(KODYGlobal.Functions.oSpojenie1));
            oDA.Execute();
            if ((bool)oDA.ShowSelError(false, false))
            {
                if (__Usual.__InexactNotEquals(oDA.FIELDGET(new __Symbol("SELECTINT")), __Usual._NIL))
                {
                    KODYGlobal.Functions.G_MAXSTART = (int)(oDA.FIELDGET(new __Symbol("SELECTINT")) + 1);
                }
            }
            else
            {
                // On a failed max query the method returns false before the insert, and oDA is not
                // closed.
                return false;
            }
            oDA.Close();
        }

        // Column order is fixed by position: tmstpov, today's date, current time, kod, rodcis,
        // cinnost, skupina, objekt, saldo, ks. Text values are quoted and passed through SqlText.
        // rodcis and saldo are written as bare numbers.
        cmText = "insert into p_zurnal Values ('";
        cmText = (string)(cmText + (SqlText(tmstpov) + "','"));
        cmText = cmText + RT.DToC(RT.Today()) + "','" + Core.Time() + "','";
        cmText = (string)(cmText + (SqlText(kod) + "',"));
        cmText = cmText + Core.AllTrim(RT.Str(rodcis, 5)) + ",'";
        cmText = (string)(cmText + (SqlText(cinnost) + "','" + SqlText(skupina) + "','" + SqlText(objekt) + "',"));

        if (__Usual.__InexactEquals(cinnost, "Š") && __Usual.__InexactEquals(skupina, "Š"))
        {
            // Str(x, 15, 2) gives two decimals, and any comma becomes a dot, so 1234.5 is written
            // as 1234.50 whatever decimal separator the runtime uses.
            cmText += RT.StrTran(Core.AllTrim(RT.Str(KODYGlobal.Functions.G_MAXSTART, 15, 2)), ",", ".");
        }
        else
        {
            cmText += RT.StrTran(Core.AllTrim(RT.Str(saldo, 15, 2)), ",", ".");
        }

        // With no ks argument, element 0 of G_INDKS fills the last column.
        if (ks == __Usual._NIL)
        {
            cmText = (string)(cmText + (",'" + SqlText(KODYGlobal.Functions.G_INDKS[0]) + "')"));
        }
        else
        {
            cmText = (string)(cmText + (",'" + SqlText(ks) + "')"));
        }

        if (!(bool)this.StmtExec(cmText))
        {
            return false;
        }

        return true;
    }

    /////
    /// ROLLBACK
    //////

    [ClipperCallingConvention(new string[] { })]
    public virtual __Usual Rollback(params __Usual[] args)
    {
        SQLStatement oMySQLStmt;

        oMySQLStmt = new SQLStatement(__Usual._NIL, new __Usual(KODYGlobal.Functions.oSpojenie));
        RT.Send(oMySQLStmt.Connection, "Rollback");

        if (!RT.IsNil(oMySQLStmt.Status))
        {
            TELNEREL.Functions.ShowError(oMySQLStmt.ErrInfo);
        }
        oMySQLStmt.FreeStmt(1);

        return new __Usual(this);
    }

    /////
    /// StmtExec(Stmt,pErrOznam)
    //////

    [ClipperCallingConvention(new string[] { "stmt", "pErrOznam" })]
    public virtual __Usual StmtExec(params __Usual[] args)
    {
        int count;
        if (args == null)
        {
            count = 0;
        }
        else
        {
            count = args.Length;
        }

        __Usual Stmt;
        if (count < 1)
        {
            Stmt = __Usual._NIL;
        }
        else
        {
            Stmt = args[0];
        }

        __Usual pErrOznam;
        if (count < 2)
        {
            pErrOznam = __Usual._NIL;
        }
        else
        {
            pErrOznam = args[1];
        }

        SQLStatement oMySQLStmt;
        bool lOznam;

        if (__Usual.__InexactEquals(pErrOznam, __Usual._NIL))
        {
            lOznam = true;
        }
        else
        {
            lOznam = (bool)pErrOznam;
        }

        // A statement that is blank after trimming is rejected with a message before any database
        // call, whatever pErrOznam says.
        if (RT.Len(Core.AllTrim((string)Stmt)) == 0)
        {
            TELNEREL.Functions.OZT("StmtExec", "Nulové stmt");
            return false;
        }

        if (KODYGlobal.Functions.G_MONITOR)
        {
            TELNEREL.Functions.MONITOR("StmtExec", Stmt);
        }

        oMySQLStmt = new SQLStatement(Stmt, new __Usual(KODYGlobal.Functions.oSpojenie));
        oMySQLStmt.Execute();

        // A non-NIL Status after Execute is treated as failure. The statement is freed on both
        // paths, so no handle is left open.
        if (!RT.IsNil(oMySQLStmt.Status))
        {
            if (lOznam)
            {
                TELNEREL.Functions.ShowError(oMySQLStmt.ErrInfo);
                TELNEREL.Functions.OZT("StmtExec", Stmt);
            }
            oMySQLStmt.FreeStmt(1);
            return false;
        }

        oMySQLStmt.FreeStmt(1);
        return true;
    }

    /////
    /// PROC ZISTI IDENT UDAJE
    //////

    [ClipperCallingConvention(new string[] { "lks" })]
    public virtual __Usual ZistiIdentUdaje(params __Usual[] args)
    {
        int count = args != null ? args.Length : 0;
        __Usual lks = count >= 1 ? args[0] : __Usual._NIL;

        KODYGlobal.Functions.G_RODCIS = (int)RT.IVarGet(__Usual.ToObject(RT.IVarGet(KODYGlobal.Functions.oEvidOknoBr, "server")), "rodcis");
        KODYGlobal.Functions.G_PRIEZV = RT.SubStr(RT.IVarGet(__Usual.ToObject(RT.IVarGet(KODYGlobal.Functions.oEvidOknoBr, "server")), "priezvisko"), 1, 35);
        KODYGlobal.Functions.G_PRAV = (string)RT.IVarGet(__Usual.ToObject(RT.IVarGet(KODYGlobal.Functions.oEvidOknoBr, "server")), "prav");
        KODYGlobal.Functions.G_ULICA = (string)RT.IVarGet(__Usual.ToObject(RT.IVarGet(KODYGlobal.Functions.oEvidOknoBr, "server")), "ulica");
        KODYGlobal.Functions.G_KSYMBOL = (string)KODYGlobal.Functions.G_INDKS[0];

        return true;
    }

    /////
    /// METHOD ZISTI ORDER
    //////

    [ClipperCallingConvention(new string[] { "SQL_STRING" })]
    public virtual __Usual ZistiOrder(params __Usual[] args)
    {
        int count = args != null ? args.Length : 0;
        __Usual SQL_STRING = count >= 1 ? args[0] : __Usual._NIL;

        string s_Order = "";

        if (Core.At("ORDER BY", Core.Upper((string)SQL_STRING)) != 0u)
        {
            s_Order = RT.SubStr(SQL_STRING, checked(Core.At("ORDER BY", Core.Upper((string)SQL_STRING)) + 9u));
        }

        return s_Order;
    }

    /////
    /// METHOD ZISTI TimeStamp
    //////

    [ClipperCallingConvention(new string[] { })]
    public virtual __Usual ZistiTimeStamp(params __Usual[] args)
    {
        string cmText = "";
        string sTimestamp = "";

        cmText = "select SelectChar=convert(char(24),current_timestamp,113)";

        SQLSelect_Extended oDA;

        oDA = new SQLSelect_Extended(cmText, new __Usual(KODYGlobal.Functions.oSpojenie1));
        oDA.Execute();

        if ((bool)oDA.ShowSelError(false, false))
        {
            if (__Usual.__InexactNotEquals(oDA.FIELDGET(new __Symbol("SELECTCHAR")), __Usual._NIL))
            {
                sTimestamp = (string)oDA.FIELDGET(new __Symbol("SELECTCHAR"));
            }
            oDA.Close();
            oDA = null;
        }
        else
        {
            oDA.Close();
            oDA = null;
            TELNEREL.Functions.OZT("Chyba ZistiTimestamp", cmText);
            return "";
        }

        return sTimestamp;
    }

    /////
    /// METHOD ZISTI WHERE
    //////

    [ClipperCallingConvention(new string[] { "SQL_STRING" })]
    public virtual __Usual ZistiWhere(params __Usual[] args)
    {
        int count = args != null ? args.Length : 0;
        __Usual SQL_STRING = count >= 1 ? args[0] : __Usual._NIL;

        string s_WHERE = "";

        uint wherePos = Core.At("WHERE", Core.Upper((string)SQL_STRING));
        if (wherePos != 0u)
        {
            uint orderPos = Core.At("ORDER BY", Core.Upper((string)SQL_STRING));
            if (orderPos != 0u)
            {
                s_WHERE = RT.SubStr(SQL_STRING, wherePos, checked(orderPos - wherePos - 1u));
                s_WHERE = RT.SubStr(s_WHERE, 6);
            }
            else
            {
                s_WHERE = RT.SubStr(SQL_STRING, checked(wherePos + 6u));
            }
        }

        return s_WHERE;
    }

    /// <summary>
    /// Values that are not strings come back unchanged. A string has each single quote doubled, so
    /// O'Neil becomes O''Neil and can sit inside a single-quoted SQL literal.
    /// </summary>
    private static __Usual SqlText(__Usual value)
    {
        if (!RT.IsString(value))
        {
            return value;
        }
        string text = (string)value;
        return text == null ? value : (__Usual)text.Replace("'", "''");
    }

    /// <summary>
    /// All arguments are passed unchanged to the ShellWindow base constructor.
    /// </summary>
    [ClipperCallingConvention(new string[] { "oOwner" })]
    public ShellOkno(params __Usual[] args) : base(args)
    {
    }
}
