/*
 * Checks the condition strings that the filter and search dialogs build from a field, its type
 * code, an operator and a typed value. It also covers VYB_PARAM parsing of name=value text, the
 * shell's WHERE/ORDER BY splitting, and how failed logins and statements are reported. Dialogs are
 * created directly rather than shown: the value is set with SetText, the operator through the
 * combo's Value, and then a button method is sent. Results land in shared globals such as
 * PodmFilter, PodmHladaj and G_BUTTON, so each test first sets the globals it reads.
 */
using System;
using Xunit;
using XSharp;
using VO;
using G = KODYGlobal.Functions;
using RT = XSharp.RT.Functions;
using static Kody;

// The rules the jobs rest on: conditions the dialogs build, dap.ini, the SQL helpers
public class RulesTests
{
    /// <summary>
    /// Each row is one case. $ wraps the value in % on both sides, = appends %, and != negates the
    /// $ form. == pads the value to SG_LEN, so ab becomes 'ab  ' at length 4. A quote is doubled.
    /// An N value's comma becomes a dot. The L value .T. becomes 'T'. A D value is compared through
    /// convert(datetime,…,103).
    /// </summary>
    [Theory]
    [InlineData("C", "POPIS", "$", "ab", "POPIS LIKE '%ab%'")]
    [InlineData("C", "POPIS", "=", "ab", "POPIS LIKE 'ab%'")]
    [InlineData("C", "POPIS", "=", "a=b", "POPIS LIKE 'a=b%'")]
    [InlineData("C", "POPIS", "!=", "ab", "POPIS NOT LIKE '%ab%'")]
    [InlineData("C", "POPIS", "==", "ab", "POPIS = 'ab  '")]
    [InlineData("C", "POPIS", ">", "o'k", "POPIS > 'o''k'")]
    [InlineData("N", "P75", ">=", "2,5", "P75 >= '2.5'")]
    [InlineData("L", "LTOC(F)", "=", ".T.", "LTOC(F) = 'T'")]
    [InlineData("D", "convert(datetime,D,103)", "<", "01.02.2024", "convert(datetime,D,103) < convert(datetime,'01.02.2024',103)")]
    public void FilterOknoBuildsWhereClause(string type, string field, string op, string value, string expected)
    {
        Run(() =>
        {
            // Both buttons must build the same condition. The globals are reset on each pass
            // because the first pass overwrites PodmFilter with the result.
            foreach (var button in new[] { "btnfilter", "btnaddfilter" })
            {
                G.PodmFilter = field; G.SG_TYPE = type; G.SG_LEN = 4;
                var d = new TELNEREL.FilterOkno(G.oShellOkno, "[[Koef]  Veta:1/3");
                Send(d, "SetText", value);
                d.GetControl("ComboBox1").Value = op;
                Send(d, button);
                Assert.Equal(expected, G.PodmFilter);
                Assert.Equal(button == "btnfilter" ? "" : "_Pridaj_filter", G.G_BUTTON);
            }
            var c = new TELNEREL.FilterOkno(G.oShellOkno, "[[Koef]");
            Send(c, "btnnavrat");
            Assert.Equal("END", G.G_BUTTON);
            Send(c, "btnzrus");
            Assert.Equal("_Zrus_filter", G.PodmFilter);
        });
    }

    /// <summary>
    /// The built condition is evaluated against KOD. $ compares through UPPER. == pads to SG_LEN 6,
    /// so ab misses 'abc   ' while abc hits it. A value holding a single quote is delimited with
    /// double quotes.
    /// </summary>
    [Theory]
    [InlineData("C", "$", "ab", "xaby", "'AB'$UPPER(KOD)", true)]
    [InlineData("C", "=", "ab", "abc", "KOD = 'ab'", true)]
    [InlineData("C", "==", "ab", "abc   ", "KOD == 'ab    '", false)]
    [InlineData("C", "==", "abc", "abc   ", "KOD == 'abc   '", true)]
    [InlineData("C", "!=", "ab", "abc", "KOD != 'ab'", false)]
    [InlineData("C", "=", "o'k", "o'kay", "KOD = \"o'k\"", true)]
    [InlineData("N", "=", "2,5", 2.5, "KOD = 2.5", true)]
    public void HladajOknoBuildsConditionThatEvaluates(string type, string op, string value, object field, string expected, bool found)
    {
        Run(() =>
        {
            G.PodmHladaj = "KOD"; G.SG_TYPE = type; G.SG_LEN = 6;
            var d = new HladajOkno(G.oShellOkno);
            Send(d, "SetText", value);
            d.GetControl("theComboBox1").Value = op;
            Send(d, "btnHladaj");
            Assert.Equal("", G.G_BUTTON);
            Assert.Equal(expected, G.PodmHladaj);
            // MAssign gives KOD a value so that Evaluate can read the name the condition uses.
            RT.MAssign("KOD", new __Usual(field));
            Assert.Equal(found, (bool)RT.Evaluate(G.PodmHladaj));
        });
    }

    [Fact]
    public void HladajOknoRejectsNonNumericValueForNumber()
    {
        Run(() =>
        {
            G.PodmHladaj = "P75"; G.SG_TYPE = "N";
            var d = new HladajOkno(G.oShellOkno);
            Send(d, "SetText", "x");
            Send(d, "btnHladaj");
            Assert.Equal("BAD", G.G_BUTTON);
        });
    }

    [Fact]
    public void VybParamReadsNameValueLines()
    {
        // Key case and spaces around the value are ignored; an empty value and a missing key both
        // give an empty string.
        string ini = "MENO=Obec Dolná\r\nsql_kod = kody \r\nAutoStart=\r\n";
        Assert.Equal("kody", (string)TELNEREL.Functions.VYB_PARAM("SQL_KOD", ini));
        Assert.Equal("Obec Dolná", (string)TELNEREL.Functions.VYB_PARAM("MENO", ini));
        Assert.Equal("", (string)TELNEREL.Functions.VYB_PARAM("AutoStart", ini));
        Assert.Equal("", (string)TELNEREL.Functions.VYB_PARAM("TELEFON", ini));
    }

    [Fact]
    public void ZistiWhereAndZistiOrderSplitSelect()
    {
        Run(() =>
        {
            // ZistiWhere may keep a trailing space before order by, hence the Trim; both helpers
            // return an empty string when their clause is absent.
            Assert.Equal("a=1 and b='x'", ((string)Send(G.oShellOkno, "ZistiWhere", "select * from koef where a=1 and b='x' order by c,d")).Trim());
            Assert.Equal("c,d", (string)Send(G.oShellOkno, "ZistiOrder", "select * from koef where a=1 and b='x' order by c,d"));
            Assert.Equal("a=1", (string)Send(G.oShellOkno, "ZistiWhere", "select * from koef where a=1"));
            Assert.Equal("", (string)Send(G.oShellOkno, "ZistiWhere", "select * from koef order by c"));
            Assert.Equal("", (string)Send(G.oShellOkno, "ZistiOrder", "select * from koef"));
            Assert.Equal("c", (string)Send(G.oShellOkno, "ZistiOrder", "select * from koef where druh='BYT' order by c"));
        });
    }

    [Fact]
    public void WrongPasswordOrDatabaseIsReportedAndConnectFails()
    {
        Run(() =>
        {
            // The connections and login globals are saved and restored in finally because later
            // tests reuse the same program.
            var (s, s1, kod, zdroj, databaza) = (G.oSpojenie, G.oSpojenie1, G.SQL_KOD, G.SQL_ODBC_ZDROJ, G.SQL_DATABAZA);
            try
            {
                G.oSpojenie = new SQLConnection(); G.oSpojenie1 = new SQLConnection();
                Login("zle");
                Assert.False((bool)Send(G.oShellOkno, "SQL_CONNECT_POPL"));
                // The reported connection string masks the password as ***.
                Assert.Contains("Chyba pripojenia oSpojenie: DSN=KODY;UID=kody;PWD=***", Messages);
                G.oSpojenie = new SQLConnection(); G.oSpojenie1 = new SQLConnection(); Messages.Clear();
                Login("kody2025", "nie_je");
                Assert.False((bool)Send(G.oShellOkno, "SQL_CONNECT_POPL"));
                Assert.Equal("Chyba: use nie_je", Messages[Messages.Count - 1]);     // stops at the first failed "use"
            }
            finally { (G.oSpojenie, G.oSpojenie1, G.SQL_KOD, G.SQL_ODBC_ZDROJ, G.SQL_DATABAZA) = (s, s1, kod, zdroj, databaza); }
        });
    }

    [Fact]
    public void FailedStatementIsReportedAndRolledBack()
    {
        Run(() =>
        {
            // cisverej is emptied through the test connection. The short insert fails and is
            // reported with its text, and a blank statement is rejected. Rollback then undoes the
            // first insert, leaving zero rows after Commit.
            Sql("delete from cisverej");
            Assert.True((bool)Send(G.oShellOkno, "StmtExec", "insert into cisverej values ('r1','x')"));
            Assert.False((bool)Send(G.oShellOkno, "StmtExec", "insert into cisverej values ('r2')"));
            Assert.Contains("StmtExec: insert into cisverej values ('r2')", Messages);
            Assert.False((bool)Send(G.oShellOkno, "StmtExec", " "));
            Send(G.oShellOkno, "Rollback");
            Send(G.oShellOkno, "Commit");
            Assert.Equal(0L, Count("cisverej"));
        });
    }
}
