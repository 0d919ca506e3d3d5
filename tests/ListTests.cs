/*
 * Drives the table list opened over kniznica. Each test runs through Kody.Run on the program's
 * thread, opens the list with the shell's OpenEvidOkno and sends it named commands. It then checks
 * the caption, the server's current row, the captured Messages and kniznica row counts. Dialog
 * answers are queued before the send that shows the dialog.
 */
using System;
using Xunit;
using XSharp;
using VO;
using G = KODYGlobal.Functions;
using RT = XSharp.RT.Functions;
using static Kody;

// Jobs 2-5: the table list (EvidOkno over kniznica)
public class ListTests
{
    internal static DataWindow List() { Send(G.oShellOkno, "OpenEvidOkno", true, "", true); return G.oEvidOkno; }

    /// <summary>
    /// Leaves the server on the first row whose trimmed tabulka matches, or at EOF with no error
    /// when none does.
    /// </summary>
    internal static void GoToRow(string tabulka)
    {
        var s = Get(G.oEvidOknoBr, "Server");
        Send(s, "GoTop");
        while (!(bool)Get(s, "EOF") && ((string)Get(s, "tabulka")).Trim() != tabulka) Send(s, "Skip");
    }

    [Fact]
    public void ListNavigatesAndShowsRowInCaption()
    {
        Run(() =>
        {
            var list = List();
            // The total comes from the database, so with 40 rows the last row reads Veta:40/40 and
            // one back reads Veta:39/40.
            long n = Count("kniznica");
            Send(list, "GoBottom");
            Assert.StartsWith($"[Zoznam tabuliek]  Veta:{n}/{n}", (string)Get(list, "Caption"));
            Send(list, "SkipPrevious");
            Assert.Contains($"Veta:{n - 1}/{n}", (string)Get(list, "Caption"));
            Send(list, "GoTop"); Send(list, "SkipNext");
            Assert.Contains($"Veta:2/{n}", (string)Get(list, "Caption"));
            Send(list, "Rôzne_Obraz");
            Assert.Equal("FORMVIEW", (string)Get(G.oEvidOknoBr, "CurrentView"));
            Assert.Equal("pristup", ((string)G.oEvidOknoBr.GetControl("TABULKA").Value).Trim());
            Send(list, "Rôzne_Riadok");
            Assert.Equal("BROWSEVIEW", (string)Get(G.oEvidOknoBr, "CurrentView"));
        });
    }

    [Fact]
    public void HladajAndPokracujFindRowsInList()
    {
        Run(() =>
        {
            var list = List();
            Dialog("btnHladaj", ("theComboBox1", "$"), ("theSingleLineEdit1", "cis"));
            Send(list, "_Hľadaj");
            Assert.Equal("cispristup", ((string)Get(Get(G.oEvidOknoBr, "Server"), "tabulka")).Trim());
            Send(list, "_Pokračuj");
            Assert.Equal("cispokuta", ((string)Get(Get(G.oEvidOknoBr, "Server"), "tabulka")).Trim());
            // No int answer is queued, so the hook logs the not-found message box's caption and
            // text and answers it with IDOK.
            Dialog("btnHladaj", ("theComboBox1", "="), ("theSingleLineEdit1", "zzz"));
            Send(list, "_Hľadaj");
            Assert.Contains(Messages, m => m.Contains("Veta sa nenašla"));
            Send(Get(G.oEvidOknoBr, "Server"), "GoBottom");         // on the last row: told once, it stays there
            Send(list, "_Pokračuj");
            Assert.Single(Messages, m => m.Contains("Ďaľšia veta sa nenašla"));
            Assert.Equal("cisfinkon", ((string)Get(Get(G.oEvidOknoBr, "Server"), "tabulka")).Trim());
        });
    }

    [Fact]
    public void NewRowEditAndDeleteInList()
    {
        Run(() =>
        {
            long n = Count("kniznica");
            Send(List(), "Rôzne_Nová_veta");
            Assert.Equal(n + 1, Count("kniznica"));
            Assert.Equal("xxxxxx", ((string)Get(Get(G.oEvidOknoBr, "Server"), "tabulka")).Trim());
            // The edit opens as its own window, which Opened finds as the only new form.
            var edit = Opened(() => Send(G.oEvidOkno, "Rôzne_Oprava"));
            var br = (Window)__Usual.ToObject(Get(edit, "oSFEvidOknoBr"));
            br.GetControl("TABULKA").Type("nova");
            br.GetControl("PODMIENKA").Type("ks='09'");
            // The lock held by the test's own connection makes OK's write time out after one
            // second; the rollback frees the rows so the second OK saves.
            HoldRows("kniznica");
            Send(edit, "OK");
            Assert.False((bool)Get(edit, "Closed"));                 // not saved: the form stays
            Sql("rollback");
            Send(edit, "OK");
            Assert.Equal(1L, Count("kniznica", "tabulka='nova' and podmienka='ks=''09'''"));
            // Each delete asks first: IDNO keeps the inserted row, and IDYES removes it, bringing
            // the count back to n.
            Answers.Enqueue(IDNO);
            Send(G.oEvidOkno, "Rôzne_Vymaž_vetu");
            Assert.Equal(n + 1, Count("kniznica"));
            Answers.Enqueue(IDYES);
            Send(G.oEvidOkno, "Rôzne_Vymaž_vetu");
            Assert.Equal(n, Count("kniznica"));
        });
    }

    [Fact]
    public void VyberOpensTheTableWindowAndUnknownTableIsReported()
    {
        Run(() =>
        {
            List();
            GoToRow("koef");
            var w = Opened(() => Send(G.oEvidOkno, "_Výber"));
            Assert.IsType<W_Koef>(w);
            Assert.StartsWith("[[Koef]  Veta:", (string)Get(w, "Caption"));
            Send(w, "_Návrat");
            // No window opens for sqfilter, and the report reaches Messages through the hook.
            Assert.Null(Opened(() => Send(G.oShellOkno, "OpenPomSQL", "sqfilter")));
            Assert.Contains("sqfilter: Neexistujúca tabuľka", Messages);
        });
    }

    [Fact]
    public void AutoStartOpensItsTable()
    {
        Run(() =>
        {
            // Globals persist across tests in the one started program, so G_AutoStart is reset in
            // finally even when the assert fails.
            G.G_AutoStart = "program";
            try { Assert.IsType<W_Program>(Opened(() => Send(G.oShellOkno, "ExternEvid"))); }
            finally { G.G_AutoStart = ""; }
        });
    }
}
