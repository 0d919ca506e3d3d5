/*
 * Drives each code table window through its commands by late-bound Send and checks the outcome in
 * the database through Sql and Count, in the Messages list, and in window properties read with
 * Get. NewEditAndDeleteRow runs once per table, given the name of its edit control and the column
 * that control fills. Each of its steps relies on the rows and open windows left by the one
 * before. Yes/No questions take their answers in order from the Answers queue.
 */
using System;
using System.Linq;
using Xunit;
using XSharp;
using VO;
using G = KODYGlobal.Functions;
using static Kody;

// Job 13: each code table window: Nová veta, Oprava (OK, Dopredu/Späť saving, Opustiť), Vymaž vetu
public class CodeTableTests
{
    // the form as the user sees it: no control covers another, a field to type into stands beside a label
    private static void EachFieldBesideItsLabel(Window w)
    {
        // Only the visible children of the form's first Panel are checked; hidden controls and
        // controls outside that panel take no part in either rule.
        var shown = FormOf(w).Controls.OfType<System.Windows.Forms.Panel>().First().Controls.Cast<System.Windows.Forms.Control>().Where(c => c.Visible).ToList();
        foreach (var c in shown)
        {
            // Each control is compared with every other one; IntersectsWith needs a shared area,
            // so controls that only touch at an edge pass.
            Assert.False(shown.Any(o => o != c && o.Bounds.IntersectsWith(c.Bounds)), c.Name + " is covered");
            // A label counts only when its Top equals the field's Top and its right edge is at or
            // left of the field's left edge, so a label placed above a field fails; disabled
            // fields need no label.
            if ((c is System.Windows.Forms.TextBox || c is System.Windows.Forms.ComboBox) && c.Enabled)
                Assert.True(shown.Any(l => l is System.Windows.Forms.Label && l.Top == c.Top && l.Right <= c.Left), c.Name + " has no label");
        }
    }

    /// <summary>
    /// For some tables the control name and the column differ only in case (KOD and kod); the
    /// column goes straight into the SQL conditions below.
    /// </summary>
    [Theory]
    [InlineData("kody", "KOD", "kod")]
    [InlineData("pristup", "POPIS", "popis")]
    [InlineData("pristup_opbk", "POPIS", "popis")]
    [InlineData("cispristup", "POPIS", "popis")]
    [InlineData("program", "PROGRAM", "program")]
    [InlineData("cispenale", "popis", "popis")]
    [InlineData("cisdoklady", "popis", "popis")]
    [InlineData("cisnedopl", "popis", "popis")]
    [InlineData("cisdovpredpis", "popis", "popis")]
    [InlineData("koef", "popis", "popis")]
    [InlineData("nazku", "nazku", "nazku")]
    [InlineData("cisverej", "popis", "popis")]
    [InlineData("cisvzn", "Text", "text")]
    [InlineData("cisbanucet", "NazovBanky", "nazovbanky")]
    [InlineData("cisveducizastupenie", "Funkcia", "funkcia")]
    [InlineData("cisveduci", "Funkcia", "funkcia")]
    [InlineData("cisfinkon", "Meno", "meno")]
    public void NewEditAndDeleteRow(string table, string control, string column)
    {
        Run(() =>
        {
            Sql("delete from " + table);
            var w = TableWindowTests.FromList(table);
            // With the table emptied, Oprava opens nothing and only reports the empty selection.
            Send(w, "Rôzne_Oprava");
            Assert.Contains("Oznam: Prázdny výber", Messages);

            // Nová veta inserts its row at once, so the count is already 1 before OK; OK then
            // saves the typed text into that row.
            var edit = Opened(() => Send(w, "Rôzne_Nová_veta"));
            Assert.Equal(1L, Count(table));
            EachFieldBesideItsLabel(edit);
            edit.GetControl(control).Type("Prvá");
            Send(edit, "OK");
            Assert.Equal(1L, Count(table, column + "='Prvá'"));

            edit = Opened(() => Send(w, "Rôzne_Nová_veta"));
            Assert.Equal(2L, Count(table));
            edit.GetControl(control).Type("Druhá");
            // Späť saves the text typed on the second row before moving back, and Dopredu then
            // saves Tretia on the first row.
            Send(edit, "_Späť");
            Assert.Equal(1L, Count(table, column + "='Druhá'"));
            edit.GetControl(control).Type("Tretia");
            Send(edit, "_Dopredu");
            Assert.Equal(1L, Count(table, column + "='Tretia'"));
            Send(edit, "_Dopredu");                                 // on the last row: it stays there
            edit.GetControl(control).Type("Štvrtá");
            // While HoldRows is in force, the saves from Späť and OK do not take place: the typed
            // text stays in the control and the form stays open. After the rollback, the same Späť
            // saves Štvrtá.
            HoldRows(table);
            Send(edit, "_Späť");
            Send(edit, "OK");
            Assert.Equal("Štvrtá", ((string)edit.GetControl(control).Value).Trim());   // not saved: the form stays on its row
            Assert.False((bool)Get(edit, "Closed"));
            Sql("rollback");
            Send(edit, "_Späť");
            Assert.Equal(1L, Count(table, column + "='Štvrtá'"));
            edit.GetControl(control).Type("Zmena");
            // The first answer refuses leaving, so the form stays open; the second accepts it, and
            // the form closes without saving Zmena.
            Answers.Enqueue(IDNO);
            Send(edit, "Opustiť");
            Assert.False((bool)Get(edit, "Closed"));
            Answers.Enqueue(IDYES);
            Send(edit, "Opustiť");
            Assert.True((bool)Get(edit, "Closed"));
            Assert.Equal(0L, Count(table, column + "='Zmena'"));

            // Vymaž vetu deletes only after a Yes: IDNO keeps both rows, each IDYES removes one,
            // and once the table is empty the caption ends with Veta:0/0.
            Answers.Enqueue(IDNO);
            Send(w, "Rôzne_Vymaž_vetu");
            Assert.Equal(2L, Count(table));
            Answers.Enqueue(IDYES);
            Send(w, "Rôzne_Vymaž_vetu");
            Assert.Equal(1L, Count(table));
            Answers.Enqueue(IDYES);
            Send(w, "Rôzne_Vymaž_vetu");
            Assert.Equal(0L, Count(table));
            Assert.EndsWith("Veta:0/0", (string)Get(w, "Caption"));
        });
    }
}

public class FinKonTests
{
    // Rozdel is a number there: a row with one is shown and copied into a new row
    [Fact]
    public void NewRowCopiesTheNumberInRozdel()
    {
        Run(() =>
        {
            Sql("delete from cisfinkon");
            // The row's third value, 5, is Rozdel; the new row copies it, so while the form is
            // open two rows hold rozdel=5 and the control shows the text 5.
            Sql("insert into cisfinkon values ('01 Mar 2025 10:00:00:001','09',5,'Jano','Starosta','01.01.2025','')");
            var edit = Opened(() => Send(TableWindowTests.FromList("cisfinkon"), "Rôzne_Nová_veta"));
            Assert.Equal("5", (string)edit.GetControl("Rozdel").Value);
            Assert.Equal(2L, Count("cisfinkon", "rozdel=5"));
            Send(edit, "OK");
        });
    }
}

public class GenericTableTests
{
    [Theory]
    [InlineData("ksymbol", "insert into ksymbol values ('01 Mar 2025 10:00:00:001','09','Daň z nehnuteľností'),('01 Mar 2025 10:00:00:002','10','Psy')")]
    [InlineData("cispokuta", "insert into cispokuta values ('01 Mar 2025 10:00:00:001','09','Pokuta A'),('01 Mar 2025 10:00:00:002','10','Pokuta B')")]
    public void WindowWithoutSourceBrowsesWithGenericCommands(string table, string rows)
    {
        Run(() =>
        {
            Sql("delete from " + table);
            Sql(rows);
            var w = TableWindowTests.FromList(table);
            // The caption ends with the current row and the row count, here 1 of 2.
            Assert.EndsWith("Veta:1/2", (string)Get(w, "Caption"));
            Send(w, "Rôzne_Dopredu");
            Assert.EndsWith("Veta:2/2", (string)Get(w, "Caption"));
            Send(w, "Rôzne_Dopredu");                               // on the last row: it stays there
            Assert.EndsWith("Veta:2/2", (string)Get(w, "Caption"));
            TableWindowTests.Column(w, "KS");
            // The search dialog behind btnHladaj gets the = operator and 09, the KS of the first
            // row, so _Hľadaj lands back on row 1.
            Dialog("btnHladaj", ("theComboBox1", "="), ("theSingleLineEdit1", "09"));
            Send(w, "_Hľadaj");
            Assert.EndsWith("Veta:1/2", (string)Get(w, "Caption"));
            Send(w, "_Návrat");
            Assert.True((bool)Get(w, "Closed"));
        });
    }
}
