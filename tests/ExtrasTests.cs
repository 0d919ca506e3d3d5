/*
 * Tests the extras of the Kódy edit window: password entry and display, creating a MariaDB login
 * and user, and Info and NastavSpis. Also covered are the export button of the list window, the
 * shell window's P_Zurnal and NaplnCiselnik, DataWindow_Extended.PridajColumn and
 * SQLSelect_Extended.ShowSelError. Each test runs inside Run, sets up rows with Sql, and calls
 * commands by late-bound Send or by clicking buttons. Each then reads the outcome from the
 * database with Value and Count, or from the Messages list. The Kódy tests start from KodyEdit,
 * which leaves a new kody row open in its edit form.
 */
using System;
using Xunit;
using XSharp;
using VO;
using G = KODYGlobal.Functions;
using RT = XSharp.RT.Functions;
using static Kody;

// Jobs 14-16: the Kódy extras, the export button, TELNEREL's public calls
public class ExtrasTests
{
    /// <summary>
    /// Clears kody and opens a new row from a list window. The out parameter ends as the browser
    /// the edit form names in oAktBrowser, so later Rôzne_Oprava calls on it reopen the row just
    /// saved.
    /// </summary>
    private static DataWindow KodyEdit(out DataWindow list)
    {
        Sql("delete from kody");
        list = TableWindowTests.FromList("kody");
        var edit = Opened(() => Send(TableWindowTests.FromList("kody"), "Rôzne_Nová_veta"));
        list = (DataWindow)__Usual.ToObject(Get(edit, "oAktBrowser"));
        return edit;
    }

    private static void Click(Window w, string button) => ((PushButton)w.GetControl(button)).Click();

    [Fact]
    public void PasswordIsStoredEncryptedAndShownOnlyByZobrazHeslo()
    {
        Run(() =>
        {
            var edit = KodyEdit(out var list);
            edit.GetControl("KOD").Type("novy");
            // Until btnHeslo is clicked, the heslo field refuses typing with
            // InvalidOperationException.
            Assert.Throws<InvalidOperationException>(() => edit.GetControl("heslo").Type("x"));
            Click(edit, "btnHeslo");
            edit.GetControl("heslo").Type("Tajne'1");
            Send(edit, "OK");
            string stored = ((string)Value("select heslo from kody where kod='novy'")).Trim();
            Assert.NotEqual("Tajne'1", stored);
            // The stored value differs from the typed one but has the same length, 7 characters,
            // apostrophe included.
            Assert.Equal(7, stored.Length);
            edit = Opened(() => Send(list, "Rôzne_Oprava"));
            Assert.Throws<InvalidOperationException>(() => edit.GetControl("heslo").Type("x"));
            // On reopening, heslo is locked again and masked with '*'; btnZobrazHeslo toggles
            // txtZobrazHeslo, which shows the password as typed.
            Assert.Equal('*', ((System.Windows.Forms.TextBox)FormOf(edit).Controls.Find("heslo", true)[0]).PasswordChar);
            Assert.False((bool)edit.GetControl("txtZobrazHeslo").IsVisible());
            Click(edit, "btnZobrazHeslo");
            Assert.True((bool)edit.GetControl("txtZobrazHeslo").IsVisible());
            Assert.Equal("Tajne'1", (string)edit.GetControl("txtZobrazHeslo").Value);
            Click(edit, "btnZobrazHeslo");
            Assert.False((bool)edit.GetControl("txtZobrazHeslo").IsVisible());
        });
    }

    [Fact]
    public void HesloAsksTheOldPasswordBeforeANewOne()
    {
        Run(() =>
        {
            var edit = KodyEdit(out var list);
            Click(edit, "btnHeslo");
            edit.GetControl("heslo").Type("stare");
            Send(edit, "OK");
            edit = Opened(() => Send(list, "Rôzne_Oprava"));
            // On a saved row, hesloold stays hidden until btnHeslo is clicked. A wrong old
            // password gives exactly one warning and keeps heslo locked. The right one adds no
            // message and leaves heslo empty for the new password.
            Assert.False((bool)edit.GetControl("hesloold").IsVisible());
            Click(edit, "btnHeslo");
            edit.GetControl("hesloold").Type("zle");
            Assert.Equal(new[] { "Upozornenie: Nesprávne zadané pôvodné heslo" }, Messages);
            Assert.Throws<InvalidOperationException>(() => edit.GetControl("heslo").Type("x"));
            edit.GetControl("hesloold").Type("stare");
            Assert.Single(Messages);
            Assert.Equal("", (string)edit.GetControl("heslo").Value);
            edit.GetControl("heslo").Type("nove");
            Send(edit, "OK");
            string stored = ((string)Value("select heslo from kody")).Trim();
            Assert.NotEqual("nove", stored);
            // Odkryptuj turns the stored value back into the new password.
            Assert.Equal("nove", (string)KODYSQL.Functions.Odkryptuj(stored));
        });
    }

    [Fact]
    public void PridajLoginAndPridajUzivatelaCreateMariaDbLoginAndUser()
    {
        Run(() =>
        {
            // Dropping the account first lets the test run again on the same server, and dropping
            // it at the end leaves no account behind.
            Sql("DROP USER IF EXISTS 'novylogin'@'%'");
            var edit = KodyEdit(out var list);
            edit.GetControl("KOD").Type("novylogin");
            Send(edit, "btnaddLogin");
            Assert.Equal(1L, Convert.ToInt64(Value("select count(*) from mysql.user where user='novylogin'")));
            Send(edit, "btnaddUser");
            Assert.Equal(1L, Convert.ToInt64(Value("select count(*) from mysql.db where user='novylogin' and db='kody_test'")));
            // A second btnaddLogin for an existing login fails, and the failure is reported with
            // the statement text, which begins with sp_addlogin.
            Send(edit, "btnaddLogin");
            Assert.Contains(Messages, m => m.StartsWith("StmtExec: sp_addlogin 'novylogin'"));
            Sql("DROP USER IF EXISTS 'novylogin'@'%'");
        });
    }

    [Fact]
    public void InfoAndNastavSpisReportThroughTheirMessages()
    {
        Run(() =>
        {
            var edit = KodyEdit(out var list);
            Send(list, "Rôzne_Info");
            Assert.Contains("Rôzne: Zruš blokovanie nedoplatku\nZmluvy cez KS\n", Messages);
            Send(edit, "NastavSpis");
            // CAVO_VratTypRegistratury answers with an error in this setup, and NastavSpis reports
            // that answer's error message.
            Assert.Contains(Messages, m => m.StartsWith("Chyba Gvs2012LibFenrevia:O_DaP:CAVO_VratTypRegistratury(): oResponse:ErrorMessage:"));
            Assert.DoesNotContain(Messages, m => m.StartsWith("Vyber spis: "));   // no registry type: no file is chosen
        });
    }

    [Fact]
    public void ExportButtonCallsTheServiceAndReportsItsFailure()
    {
        Run(() =>
        {
            ListTests.List();
            var button = (PushButton)G.oEvidOknoBr.GetControl("btnExportEvidpoplAdresar");
            // With the service object present, the click reports nothing. With Gvs2012LibTrimel
            // set to null, it reports an error starting with Chyba:, and finally puts the object
            // back so later tests see it.
            button.Click();
            Assert.Empty(Messages);
            var lib = G.Gvs2012LibTrimel;
            G.Gvs2012LibTrimel = null;
            try { button.Click(); }
            finally { G.Gvs2012LibTrimel = lib; }
            Assert.Contains(Messages, m => m.StartsWith("Chyba: "));
        });
    }

    [Fact]
    public void PZurnalWritesJournalRowOnlyWhenJournalIsOn()
    {
        Run(() =>
        {
            Sql("delete from p_zurnal");
            G.G_ZURNAL = false;
            // With G_ZURNAL off, P_Zurnal returns false and writes no row; the finally block turns
            // it off again whatever happens.
            Assert.False((bool)Send(G.oShellOkno, "P_Zurnal", "t1", "kody", 12, "O", "A", "obj", 10.5));
            G.G_ZURNAL = true;
            try
            {
                Assert.True((bool)Send(G.oShellOkno, "P_Zurnal", "t1", "kody", 12, "O", "A", "obj", 10.5));
                // After G_MAXSTART is set to 0, the t2 and t3 calls each pass 0 as saldo and 10 as
                // ks; only the t3 row is checked, and it holds saldo 1.
                G.G_MAXSTART = 0;
                Assert.True((bool)Send(G.oShellOkno, "P_Zurnal", "t2", "kody", 12, "Š", "Š", "obj", 0, "10"));
                Send(G.oShellOkno, "Commit");
                Assert.True((bool)Send(G.oShellOkno, "P_Zurnal", "t3", "kody", 12, "Š", "Š", "obj", 0, "10"));
                Send(G.oShellOkno, "Commit");
            }
            finally { G.G_ZURNAL = false; }
            // The t1 call passes no ks, yet its row holds ks 09; 12 lands in rodcis and 10.5 in
            // saldo.
            Assert.Equal(1L, Count("p_zurnal", "tmstpov='t1' and saldo=10.5 and ks='09' and rodcis=12"));
            Assert.Equal(1L, Count("p_zurnal", "tmstpov='t3' and saldo=1 and ks='10'"));
        });
    }

    [Fact]
    public void NaplnCiselnikFillsListFromTable()
    {
        Run(() =>
        {
            Sql("delete from ksymbol");
            Send(G.oShellOkno, "NaplnCiselnik", "ksymbol");
            // With no rows, the list holds a single entry of one space.
            Assert.Equal(" ", (string)G.G_CISELNIK[0]);
            Sql("insert into ksymbol values ('02 Mar 2025 10:00:00:001','','Druhý'),('01 Mar 2025 10:00:00:001','09','Prvý'),('01 Mar 2025 09:00:00:001','10','Iný')");
            Send(G.oShellOkno, "NaplnCiselnik", "ksymbol");
            // Of the three rows, only Prvý and Druhý are listed, and in that order rather than the
            // order inserted.
            Assert.Equal(2, G.G_CISELNIK.Length);
            Assert.Equal("Prvý", ((string)G.G_CISELNIK[0]).Trim());
            Assert.Equal("Druhý", ((string)G.G_CISELNIK[1]).Trim());
        });
    }

    [Fact]
    public void PridajColumnAddsListViewColumn()
    {
        Run(() =>
        {
            var w = TableWindowTests.FromList("program");
            // Each column takes its name from the symbol and its header from the caption; true in
            // the fifth argument right-aligns the MENO column.
            var lv = new ListView(w, "zoznam");
            ((DataWindow_Extended)w).PridajColumn(lv, new __Symbol("MENO"), 20, "Meno", true);
            ((DataWindow_Extended)w).PridajColumn(lv, new __Symbol("ULICA"), 10, "Ulica");
            Assert.Equal(new[] { "MENO", "ULICA" }, new[] { lv.Columns[0].Name, lv.Columns[1].Name });
            Assert.Equal(System.Windows.Forms.HorizontalAlignment.Right, lv.Columns[0].TextAlign);
            Assert.Equal("Ulica", lv.Columns[1].Text);
        });
    }

    [Fact]
    public void ShowSelErrorReportsErrorsAndEmptySelections()
    {
        Run(() =>
        {
            Sql("delete from cisverej");
            var bad = new SQLSelect_Extended("select * from neexistuje", new __Usual(G.oSpojenie1));
            bad.Execute();
            // A failing select makes ShowSelError return false and report the error with the table
            // name. An empty one returns false and reports the empty selection with its statement.
            // With both arguments false, it returns true and reports nothing.
            Assert.False((bool)bad.ShowSelError());
            Assert.Contains(Messages, m => m.StartsWith("SQLSelect: ") && m.Contains("neexistuje"));
            var empty = new SQLSelect_Extended("select * from cisverej", new __Usual(G.oSpojenie1));
            empty.Execute();
            Assert.False((bool)empty.ShowSelError());
            Assert.Contains("cisverej:Prázdny výber: select * from cisverej", Messages);
            Messages.Clear();
            Assert.True((bool)empty.ShowSelError(false, false));
            Assert.Empty(Messages);
        });
    }
}
