/*
 * Checks what Kody's one-time start left behind: the caption its timer captured, the login code
 * and the list's row count.
 */
using System;
using Xunit;
using XSharp;
using G = KODYGlobal.Functions;
using static Kody;

public class StartTests
{
    [Fact]
    public void StartLogsInAndShowsTheTableList()
    {
        Run(() =>
        {
            Assert.StartsWith("[Zoznam tabuliek]  Veta:1/", StartCaption);
            Assert.Equal("kody", G.SQL_KOD);
            Assert.Equal(Count("kniznica"), (long)G.EvidPocetViet);
        });
    }
}
