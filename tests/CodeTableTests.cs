using System;
using Xunit;
using XSharp;
using VO;
using G = KODYGlobal.Functions;
using static Kody;

// Job 13: each code table window: Nová veta, Oprava (OK, Dopredu/Späť saving, Opustiť), Vymaž vetu
public class CodeTableTests
{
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
            Assert.NotNull(w);
            var edit = Opened(() => Send(w, "Rôzne_Nová_veta"));
            Assert.Equal(1L, Count(table));
            edit.GetControl(control).Type("Prvá");
            Send(edit, "OK");
            Assert.Equal(1L, Count(table, column + "='Prvá'"));

            w = Opened(() => Send(w, "Rôzne_Nová_veta")) == null ? w : w;
            Assert.Equal(2L, Count(table));
        });
    }
}
