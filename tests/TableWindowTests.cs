/*
 * Drives the generic commands of a table window opened from the list over koef, which Koef refills
 * with three known rows so that positions, counts and sums are predictable. Filter, index and fill
 * bring up a new window, so each test reassigns w from Opened after those commands. Queued Dialog
 * answers fill the dialogs and queued ints answer the confirmations. Results are read from the
 * caption, the server's fields and direct queries against koef.
 */
using System;
using Xunit;
using XSharp;
using VO;
using G = KODYGlobal.Functions;
using RT = XSharp.RT.Functions;
using static Kody;

// Jobs 6-12: the generic commands of a table window (DataWindow_Extended), over koef
public class TableWindowTests
{
    internal static DataWindow Koef()
    {
        Sql("delete from koef");
        // A1 and B2 have druh z and C3 has druh y; their p75 values 1.50, 2.50 and 3 add up to the
        // 7.00 that the Suma test expects.
        Sql("insert into koef values ('01 Feb 2025 10:00:00:001','A1','z','Alfa',1.50,0,0,0,0,0,0,'k1')," +
            "('01 Feb 2025 10:00:00:002','B2','z','Beta',2.50,0,0,0,0,0,0,'k2'),('01 Feb 2025 10:00:00:003','C3','y','Gama',3,0,0,0,0,0,0,'k3')");
        // These globals outlive each test in the one started program, so they are cleared before
        // the window opens.
        G.UnicavoFilter = ""; G.SQL_BYORDER = "";
        return FromList("koef");
    }

    internal static DataWindow FromList(string table)
    {
        ListTests.List();
        ListTests.GoToRow(table);
        return Opened(() => Send(G.oEvidOkno, "_Výber"));
    }

    /// <summary>
    /// The focused column is the field that the later search, filter, index, sum and fill commands
    /// act on.
    /// </summary>
    internal static void Column(DataWindow w, string name) => Send(Get(w, "Browser"), "SetColumnFocus", name);
    internal static string Field(DataWindow w, string name) => ((string)Get(Get(w, "Server"), name)).Trim();
    internal static string Caption(DataWindow w) => (string)Get(w, "Caption");

    [Fact]
    public void ViewsAndNavigationShowRowInCaption()
    {
        Run(() =>
        {
            var w = Koef();
            Assert.Equal("[[Koef]  Veta:1/3", Caption(w));
            Send(w, "Rôzne_Koniec_súboru");
            Assert.Equal("[[Koef]  Veta:3/3", Caption(w));
            Send(w, "Rôzne_Späť");
            Assert.Equal("[[Koef]  Veta:2/3", Caption(w));
            // Rôzne_Späť on row 1 stays at 1/3.
            Send(w, "Rôzne_Začiatok_súboru"); Send(w, "Rôzne_Späť");
            Assert.Equal("[[Koef]  Veta:1/3", Caption(w));
            Send(w, "Rôzne_Dopredu");
            Send(w, "Rôzne_Obraz");
            Assert.Equal("B2", ((string)w.GetControl("skratka").Value).Trim());
            Send(w, "Rôzne_Riadok");
            Assert.Equal("BROWSEVIEW", (string)Get(w, "CurrentView"));
        });
    }

    [Fact]
    public void HladajAndPokracujInTableWindow()
    {
        Run(() =>
        {
            var w = Koef();
            // = z on DRUH finds A1 at row 1 and _Pokračuj moves on to B2. A further search past
            // the last z row only reports.
            Column(w, "DRUH");
            Dialog("btnHladaj", ("theComboBox1", "="), ("theSingleLineEdit1", "z"));
            Send(w, "_Hľadaj");
            Assert.Equal("[[Koef]  Veta:1/3", Caption(w));
            Send(w, "_Pokračuj");
            Assert.Equal("[[Koef]  Veta:2/3", Caption(w));
            Send(w, "_Pokračuj");
            Assert.Contains(Messages, m => m.Contains("Ďaľšia veta sa nenašla"));
            Column(w, "P75");
            Dialog("btnHladaj", ("theComboBox1", ">="), ("theSingleLineEdit1", "3"));
            Send(w, "_Hľadaj");
            Assert.Equal("C3", Field(w, "skratka"));
        });
    }

    [Fact]
    public void FilterAddFilterAndCancel()
    {
        Run(() =>
        {
            var w = Koef();
            Column(w, "DRUH");
            // DRUH = z keeps two rows. Adding SKRATKA $ B joins the conditions with and, which
            // leaves B2 alone.
            Dialog("btnfilter", ("ComboBox1", "="), ("SingleLineEdit1", "z"));
            w = Opened(() => Send(w, "_Filter"));
            Assert.Equal("[[Koef]  Veta:1/2 Filter:DRUH LIKE 'z%'", Caption(w));
            Column(w, "SKRATKA");
            Dialog("btnaddfilter", ("ComboBox1", "$"), ("SingleLineEdit1", "B"));
            w = Opened(() => Send(w, "_Filter"));
            Assert.Equal("B2", Field(w, "skratka"));
            Assert.EndsWith("Veta:1/1 Filter:DRUH LIKE 'z%' and SKRATKA LIKE '%B%'", Caption(w));
            Dialog("btnzrus");
            w = Opened(() => Send(w, "_Filter"));
            Assert.Equal("[[Koef]  Veta:1/3", Caption(w));
            Dialog("btnnavrat");
            // btnnavrat opens no new window.
            Assert.Null(Opened(() => Send(w, "_Filter")));
        });
    }

    [Fact]
    public void SavedFiltersStoreChooseAndMaintain()
    {
        Run(() =>
        {
            Sql("delete from sqfilter");
            var w = Koef();
            Column(w, "DRUH");
            Dialog("btnfilter", ("ComboBox1", "="), ("SingleLineEdit1", "y"));
            w = Opened(() => Send(w, "_Filter"));
            Dialog("btnuloz");
            Dialog("OK", ("popis", "druh y"));
            Send(w, "_Filter");
            // The stored filter holds # where the condition had single quotes; btnvyber later
            // brings the y condition back, which C3 alone matches.
            Assert.Equal("DRUH LIKE #y%#", ((string)Value("select filter1 from sqfilter where popis='druh y'")).Trim());
            Dialog("btnzrus");
            w = Opened(() => Send(w, "_Filter"));
            Dialog("btnvyber");
            Dialog("OK");
            w = Opened(() => Send(w, "_Filter"));
            Assert.EndsWith("Veta:1/1 Filter:DRUH LIKE 'y%'", Caption(w));

            Dialog("btnoprava");
            // btnoprava's list dialog is answered by this lambda. Inside it, the edit is answered
            // by the popis Dialog and the delete by IDYES, so the queue must follow the order the
            // program shows them.
            Answers.Enqueue((Action<Window>)(list =>
            {
                Send(list, "Rôzne_Nová_veta");
                Assert.Equal(2L, Count("sqfilter"));
                Send(list, "Rôzne_Oprava");
                Send(list, "Rôzne_Vymaž_vetu");
                Send(list, "_Návrat");
            }));
            Dialog("OK", ("popis", "opravený"));
            Answers.Enqueue(IDYES);
            Send(w, "_Filter");
            Assert.Equal(1L, Count("sqfilter"));
            Assert.Equal(0L, Count("sqfilter", "popis='xxxxxxxxx'"));
            // Cleared here because UnicavoFilter outlives the test.
            G.UnicavoFilter = "";
        });
    }

    [Fact]
    public void IndexAddIndexAndCancel()
    {
        Run(() =>
        {
            var w = Koef();
            Column(w, "POPIS");
            Send(w, "Rôzne_Koniec_súboru");
            // The index on POPIS reopens the window at row 1 even though it was on the last row,
            // and Alfa sorts first.
            Dialog("btnIndex");
            w = Opened(() => Send(w, "_Index"));
            Assert.Equal("[[Koef]  Veta:1/3 Index:POPIS", Caption(w));
            Assert.Equal("Alfa", Field(w, "popis"));
            Column(w, "DRUH");
            Dialog("btnPridajIndex");
            w = Opened(() => Send(w, "_Index"));
            Assert.Equal("[[Koef]  Veta:1/3 Index:POPIS,DRUH", Caption(w));
            Dialog("btnZrusIndex");
            w = Opened(() => Send(w, "_Index"));
            Assert.Equal("[[Koef]  Veta:1/3", Caption(w));
        });
    }

    [Fact]
    public void SumaOfNumericColumn()
    {
        Run(() =>
        {
            var w = Koef();
            Column(w, "P75");
            string suma = null;
            // Reads the Suma control before pressing btnSuma: 1.50 + 2.50 + 3 = 7.00.
            Answers.Enqueue((Action<Window>)(d => { suma = ((string)d.GetControl("Suma").TextValue).Trim(); Send(d, "btnSuma"); }));
            Send(w, "_Suma");
            Assert.Equal("7.00", suma);
            Column(w, "POPIS");
            // No answer is left queued, so a dialog here would make the hook throw; only the
            // message box is expected.
            Send(w, "_Suma");
            Assert.Contains("Upozornenie: Nenumerické pole", Messages);
        });
    }

    [Fact]
    public void VyplnSetsColumnInAllRowsOfTheSelection()
    {
        Run(() =>
        {
            var w = Koef();
            Column(w, "KATASTER");
            Dialog("btnVypln", ("vyraz", "k'9"));
            Answers.Enqueue(IDYES);
            w = Opened(() => Send(w, "Rôzne_Vyplň"));
            // The doubled quote in the count's literal matches the stored k'9 in all three rows.
            Assert.Equal(3L, Count("koef", "kataster='k''9'"));
            Column(w, "P75");
            Dialog("btnVypln", ("vyraz", "(p75*2)"));
            Answers.Enqueue(IDYES);
            w = Opened(() => Send(w, "Rôzne_Vyplň"));
            // (p75*2) turns 1.5, 2.5 and 3 into 3, 5 and 6, which sum to 14. The unclosed (p75+1
            // then adds 1 to each of the three rows, giving 17.
            Assert.Equal(14.0, Convert.ToDouble(Value("select sum(p75) from koef")));
            Column(w, "P75");
            Dialog("btnVypln", ("vyraz", "(p75+1"));                 // no ")": to the end
            Answers.Enqueue(IDYES);
            w = Opened(() => Send(w, "Rôzne_Vyplň"));
            Assert.Equal(17.0, Convert.ToDouble(Value("select sum(p75) from koef")));
            Column(w, "POPIS");
            Dialog("btnVypln", ("vyraz", "&'Nový'"));
            // IDNO declines the confirmation, so no row gets Nový.
            Answers.Enqueue(IDNO);
            Send(w, "Rôzne_Vyplň");
            Assert.Equal(0L, Count("koef", "popis='Nový'"));
        });
    }
}
