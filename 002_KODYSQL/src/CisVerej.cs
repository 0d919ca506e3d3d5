/*
 * Shows and edits rows of the CisVerej SQL table, whose rows carry a tmst key and a popis text.
 * One class plays two roles, chosen in PostInit by the fourth constructor argument. With no
 * argument it is a browse list with menu actions for new, edit and delete. With a list window
 * passed in, it becomes a form editor on that window's current row. In the editor, PreValidate
 * marks unsaved edits in BolaZmena, and only a committed UpdateOkno clears the flag, so stepping,
 * OK and leaving all check it. Every write goes through the owner's StmtExec followed by Commit or
 * Rollback, and the list is then reopened on a tmst value.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using XSharp;
using XSharp.Internal;
 
using Functions = XSharp.RT.Functions;

public partial class CisVerej : DataWindow_Extended
{

/// <summary>
/// Message box style and reply codes: 4 plus 32 gives a yes/no box with a question icon, and 6 is
/// the Yes reply.
/// </summary>
private const int BUTTONYESNO = 4;
private const int BOXICONQUESTIONMARK = 32;
private const int BOXREPLYYES = 6;

protected VO.DataColumn oDBPOPIS;
protected VO.SingleLineEdit oDCpopis;
protected VO.FixedText oDCFixedText1;
/// <summary>
/// In the editor role, this is the list window whose server holds the row being edited. It stays
/// unset in the list role.
/// </summary>
protected object oAktBrowser;
/// <summary>
/// Set once the user enters a control in the editor, and cleared only by a committed UpdateOkno.
/// </summary>
protected bool BolaZmena;

/// <summary>
/// Reads and writes the POPIS column of this window's own server for its current row.
/// </summary>
public virtual XSharp.__Usual popis
{
get { 
    return FIELDGET(new XSharp.__Symbol("POPIS"));
}
set {
    FIELDPUT(new XSharp.__Symbol("POPIS"), value);
}
}

/// <summary>
/// Doubles single quotes so the text can sit inside a quoted SQL literal; for example it's becomes
/// it''s. A null input gives an empty string.
/// </summary>
private static string SqlText(string cText) {
    return cText == null ? "" : cText.Replace("'", "''");
}

/// <summary>
/// Steps the list's server one row forward and loads that row into the editor, first writing and
/// committing any pending edit.
/// </summary>
[ClipperCallingConvention(new string[] { })] public virtual XSharp.__Usual _Dopredu([System.Runtime.CompilerServices.CompilerGenerated] params XSharp.__Usual[] w) {
    Functions.__InternalSend(KODYGlobal.Functions.oHodinyOkno, "Info", "     >>", " ");
    if ((bool)BolaZmena) {
        UpdateOkno();
        Functions.__InternalSend(base.Menu, "DisableItem", 191);
        Functions.__InternalSend(base.Owner, "commit");
    }
    if ((bool)BolaZmena) {  // zmena sa nezapisala: ostava na vete
        Functions.__InternalSend(KODYGlobal.Functions.oHodinyOkno, "Hide");
        return XSharp.__Usual._NIL;
    }
    Functions.__InternalSend(Functions.IVarGet(oAktBrowser, "server"), "skip");
    Functions.__InternalSend(KODYGlobal.Functions.oHodinyOkno, "Hide");
    // Past the last row the server reports EOF, so it beeps and steps back one row; the editor
    // keeps showing the last record.
    if ((bool)Functions.IVarGet(XSharp.__Usual.ToObject(Functions.IVarGet(oAktBrowser, "server")), "EOF")) {
        Functions.Tone(100, 3);
        Functions.__InternalSend(Functions.IVarGet(oAktBrowser, "server"), "skip", -1);
    }
    else {
        NaplnOkno();
        StavRiadok(oAktBrowser);
    }
    return XSharp.__Usual._NIL;
}

/// <summary>
/// Clears the shared ordering and filter strings before closing, so the next list opens without
/// them.
/// </summary>
[ClipperCallingConvention(new string[] { })] public override XSharp.__Usual _Návrat([System.Runtime.CompilerServices.CompilerGenerated] params XSharp.__Usual[] w) {
    KODYGlobal.Functions.SQL_BYORDER = "";
    KODYGlobal.Functions.UnicavoFilter = "";
    base.EndWindow();
    return XSharp.__Usual._NIL;
}

/// <summary>
/// Mirrors _Dopredu but steps backward; at BOF it only beeps and does not skip again.
/// </summary>
[ClipperCallingConvention(new string[] { })] public virtual XSharp.__Usual _Späť([System.Runtime.CompilerServices.CompilerGenerated] params XSharp.__Usual[] w) {
    Functions.__InternalSend(KODYGlobal.Functions.oHodinyOkno, "Info", "     <<", " ");
    if ((bool)BolaZmena) {
        UpdateOkno();
        Functions.__InternalSend(base.Menu, "DisableItem", 192);
        Functions.__InternalSend(base.Owner, "commit");
    }
    if ((bool)BolaZmena) {  // zmena sa nezapisala: ostava na vete
        Functions.__InternalSend(KODYGlobal.Functions.oHodinyOkno, "Hide");
        return XSharp.__Usual._NIL;
    }
    Functions.__InternalSend(Functions.IVarGet(oAktBrowser, "server"), "skip", -1);
    Functions.__InternalSend(KODYGlobal.Functions.oHodinyOkno, "Hide");
    if ((bool)Functions.IVarGet(XSharp.__Usual.ToObject(Functions.IVarGet(oAktBrowser, "server")), "BOF")) {
        Functions.Tone(100, 3);
    }
    else {
        NaplnOkno();
        StavRiadok(oAktBrowser);
    }
    return XSharp.__Usual._NIL;
}

/// <summary>
/// Rôzne_Oprava sends this right after creating the editor, to make the popis box writable.
/// </summary>
[ClipperCallingConvention(new string[] { })] public virtual XSharp.__Usual EnableCisVerej([System.Runtime.CompilerServices.CompilerGenerated] params XSharp.__Usual[] w) {
    oDCpopis.ReadOnly = false;
    return XSharp.__Usual._NIL;
}

/// <summary>
/// Inserts a placeholder row whose text is 'xxxx' and returns the key, so the caller can reposition
/// on the new row. If StmtExec fails it rolls back and returns an empty string.
/// </summary>
[ClipperCallingConvention(new string[] { })] public virtual XSharp.__Usual InsCisVerejOkno([System.Runtime.CompilerServices.CompilerGenerated] params XSharp.__Usual[] w) {
    string cStmt = "";
    string cPole = "";
    cPole = (string)Functions.__InternalSend(base.Owner, "ZistiTimeStamp");
    cStmt += "insert into CisVerej Values (";
    if (Functions.Len(cPole) != 0)
    {
        cStmt += "'" + SqlText(cPole) + "'" + ",";
    }
    else {
        // With no key from the owner, SQL Server fills the key from its clock as char(24) in style
        // 113, and the returned cPole stays empty.
        cStmt = (string)(cStmt + " convert(char(24),current_timestamp,113),");
    }
    cStmt += "'xxxx')";
    if (!((bool)Functions.__InternalSend(base.Owner, "StmtExec", cStmt)))
    {
        Functions.__InternalSend(base.Owner, "Rollback");
        return "";
    }
    return cPole;
}

/// <summary>
/// Copies the trimmed popis of the list server's current row into the edit box; it runs when the
/// editor opens and after each step.
/// </summary>
[ClipperCallingConvention(new string[] { })] public virtual XSharp.__Usual NaplnOkno([System.Runtime.CompilerServices.CompilerGenerated] params XSharp.__Usual[] w) {
    oDCpopis.Value = XSharp.Core.Functions.AllTrim((string)Functions.IVarGet(XSharp.__Usual.ToObject(Functions.IVarGet(oAktBrowser, "server")), "popis"));
    return XSharp.__Usual._NIL;
}

/// <summary>
/// Keeps the row's tmst before saving, so the list can be reopened on the same row after this
/// window closes.
/// </summary>
[ClipperCallingConvention(new string[] { })] public override XSharp.__Usual OK([System.Runtime.CompilerServices.CompilerGenerated] params XSharp.__Usual[] w) {
    XSharp.__Usual tmst;
    tmst = Functions.IVarGet(XSharp.__Usual.ToObject(Functions.IVarGet(oAktBrowser, "server")), "tmst");
    Functions.__InternalSend(KODYGlobal.Functions.oHodinyOkno, "Info", "OK", Functions.IVarGet(XSharp.__Usual.ToObject(Functions.IVarGet(oAktBrowser, "server")), "Name"));
    UpdateOkno();
    Functions.__InternalSend(base.Owner, "Commit");
    Functions.__InternalSend(KODYGlobal.Functions.oHodinyOkno, "Hide");
    if ((bool)BolaZmena) {  // zmena sa nezapisala: okno ostava otvorene
        return XSharp.__Usual._NIL;
    }
    base.EndWindow(true);
    Functions.__InternalSend(oAktBrowser, "ReOpen", XSharp.__Usual._NIL, tmst);
    return XSharp.__Usual._NIL;
}

/// <summary>
/// Closes the editor without saving. With pending edits it asks first: No keeps the window open,
/// and Yes rolls back before closing and showing the list again.
/// </summary>
[ClipperCallingConvention(new string[] { })] public virtual XSharp.__Usual Opustiť([System.Runtime.CompilerServices.CompilerGenerated] params XSharp.__Usual[] w) {
    VO.TextBox oDlg;
    if ((bool)BolaZmena)
    {
        oDlg = new VO.TextBox(base.Owner, "Varovanie", "Chceš skutočne návrat bez zápisu ?");
        oDlg.Type = BUTTONYESNO + BOXICONQUESTIONMARK;
        if (oDlg.Show() == BOXREPLYYES)
        {
            Functions.__InternalSend(base.Owner, "Rollback");
        }
        else {
            return XSharp.__Usual._NIL;
        }
    }
    base.EndWindow();
    Functions.__InternalSend(oAktBrowser, "show");
    return this;
}

/// <summary>
/// Arguments arrive in constructor order, and any that are missing become NIL.
/// </summary>
[ClipperCallingConvention(new string[] { "oWindow", "iCtlID", "oServer", "uExtra" })] public override XSharp.__Usual PostInit([System.Runtime.CompilerServices.CompilerGenerated] params XSharp.__Usual[] w) {
    int NumArgs;
    XSharp.__Usual oWindow;
    XSharp.__Usual iCtlID;
    XSharp.__Usual oServer;
    XSharp.__Usual uExtra;
    NumArgs = w == null ? 0 : w.Length;
    oWindow = NumArgs < 1 ? XSharp.__Usual._NIL : w[1 - 1];
    iCtlID = NumArgs < 2 ? XSharp.__Usual._NIL : w[2 - 1];
    oServer = NumArgs < 3 ? XSharp.__Usual._NIL : w[3 - 1];
    uExtra = NumArgs < 4 ? XSharp.__Usual._NIL : w[4 - 1];
    // No list window given, so this is the browse role with the standard browser style. Otherwise
    // this is the form role on the given list's row, and PreValidate checks for its distinct
    // caption.
    if (XSharp.__Usual.__InexactEquals(uExtra, XSharp.__Usual._NIL))
    {
        base.Menu = new Z_UPDATEMENU();
        Functions.__InternalSend(this.Browser, "SetStandardStyle", 0);
    }
    else {
        oAktBrowser = XSharp.__Usual.ToObject(uExtra);
        ViewAs(new XSharp.__Symbol("FORMVIEW"));
        base.Menu = new UHRMENU();
        base.Caption = "[[CisVerej-oprava]";
        NaplnOkno();
    }
    return XSharp.__Usual._NIL;
}

/// <summary>
/// Only the editor, recognised by its caption, records edits; the list role never sets BolaZmena.
/// </summary>
[ClipperCallingConvention(new string[] { })] public override XSharp.__Usual PreValidate([System.Runtime.CompilerServices.CompilerGenerated] params XSharp.__Usual[] w) {
    base.PreValidate();
    if (XSharp.__Usual.__InexactEquals(base.Caption, "[[CisVerej-oprava]"))
    {
        BolaZmena = true;
    }
    return XSharp.__Usual._NIL;
}

/// <summary>
/// Adds a placeholder row, commits it, reopens this list on the new key and opens the editor on it
/// so the user can replace 'xxxx'. An empty key from InsCisVerejOkno is treated as failure and
/// rolled back.
/// </summary>
[ClipperCallingConvention(new string[] { })] public virtual XSharp.__Usual Rôzne_Nová_veta([System.Runtime.CompilerServices.CompilerGenerated] params XSharp.__Usual[] w) {
    string cPole = "";
    cPole = (string)InsCisVerejOkno();
    if (Functions.Len(cPole) == 0)
    {
        Functions.__InternalSend(base.Owner, "Rollback");
        return XSharp.__Usual._NIL;
    }
    Functions.__InternalSend(base.Owner, "Commit");
    ReOpen(XSharp.__Usual._NIL, cPole);
    Rôzne_Oprava();
    return this;
}

[ClipperCallingConvention(new string[] { })] public virtual XSharp.__Usual Rôzne_Oprava([System.Runtime.CompilerServices.CompilerGenerated] params XSharp.__Usual[] w) {
    VO.Window oCC_CisVerej;
    // BOF and EOF both true means the server has no rows, so there is nothing to edit.
    if ((bool)Functions.IVarGet(XSharp.__Usual.ToObject(this.Server), "BOF") && (bool)Functions.IVarGet(XSharp.__Usual.ToObject(this.Server), "EOF"))
    {
        TELNEREL.Functions.OZT("Oznam", "Prázdny výber");
        return XSharp.__Usual._NIL;
    }
    // Passing this window as the fourth argument makes the new window an editor bound to this
    // list's server.
    oCC_CisVerej = new CisVerej(base.Owner, XSharp.__Usual._NIL, XSharp.__Usual._NIL, this);
    Functions.IVarPut(oCC_CisVerej, "Size", KODYGlobal.Functions.G_POPL_SIZE);
    Functions.IVarPut(oCC_CisVerej, "Origin", KODYGlobal.Functions.G_POPL_POINT);
    Functions.__InternalSend(oCC_CisVerej, "EnableCisVerej");
    Functions.__InternalSend(oCC_CisVerej, "show");
    return this;
}

/// <summary>
/// Asks for confirmation, then deletes the current row by its tmst and reopens the list on a nearby
/// row.
/// </summary>
[ClipperCallingConvention(new string[] { })] public virtual XSharp.__Usual Rôzne_Vymaž_vetu([System.Runtime.CompilerServices.CompilerGenerated] params XSharp.__Usual[] w) {
    string cStmt = "";
    string tmst = "";
    string cPom = "";
    VO.TextBox oDlg;
    oDlg = new VO.TextBox(base.Owner, "Vymazanie", "Skutocne chceš vymazať ?");
    oDlg.Type = BUTTONYESNO + BOXICONQUESTIONMARK;
    if (XSharp.__Usual.__InexactNotEquals(oDlg.Show(), BOXREPLYYES))
    {
        return XSharp.__Usual._NIL;
    }
    tmst = (string)Functions.IVarGet(XSharp.__Usual.ToObject(this.Server), "tmst");
    // Before deleting, it reads the next row's tmst and steps back, so the list can reopen on the
    // following row. At the end of the data the marker EOF is passed instead.
    Functions.__InternalSend(this.Server, "skip");
    if (!(bool)Functions.IVarGet(XSharp.__Usual.ToObject(this.Server), "EOF"))
    {
        cPom = (string)Functions.IVarGet(XSharp.__Usual.ToObject(this.Server), "tmst");
        Functions.__InternalSend(this.Server, "skip", -1);
    }
    else {
        cPom = "EOF";
    }
    cStmt = "delete from CisVerej where tmst='";
    cStmt += SqlText(tmst) + "'";
    if (!((bool)Functions.__InternalSend(base.Owner, "StmtExec", cStmt)))
    {
        Functions.__InternalSend(base.Owner, "Rollback");
        return XSharp.__Usual._NIL;
    }
    Functions.__InternalSend(base.Owner, "Commit");
    // With no rows left, the list window is closed through _Návrat.
    if (XSharp.__Usual.__InexactEquals(Functions.IVarGet(XSharp.__Usual.ToObject(this.Server), "RecCount"), 0))
    {
        _Návrat();
        return XSharp.__Usual._NIL;
    }
    ReOpen(XSharp.__Usual._NIL, cPom);
    return XSharp.__Usual._NIL;
}

/// <summary>
/// Writes the edited popis to the row keyed by the list server's tmst. On failure BolaZmena stays
/// true, and callers use that to keep the window on the row.
/// </summary>
[ClipperCallingConvention(new string[] { })] public virtual XSharp.__Usual UpdateOkno([System.Runtime.CompilerServices.CompilerGenerated] params XSharp.__Usual[] w) {
    string cStmt = "";
    cStmt = "update CisVerej set popis='" + SqlText(XSharp.Core.Functions.AllTrim((string)oDCpopis.Value));
    cStmt = (string)(cStmt + "' where tmst='" + SqlText((string)Functions.IVarGet(XSharp.__Usual.ToObject(Functions.IVarGet(oAktBrowser, "Server")), "tmst")) + "'");
    if (!((bool)Functions.__InternalSend(base.Owner, "StmtExec", cStmt)))
    {
        Functions.__InternalSend(base.Owner, "Rollback");
        return XSharp.__Usual._NIL;
    }
    Functions.__InternalSend(base.Owner, "Commit");
    BolaZmena = false;
    return XSharp.__Usual._NIL;
}

/// <summary>
/// Builds the column and controls and sets the list caption, then passes the same arguments to
/// PostInit. PostInit may switch the window to the editor role and caption.
/// </summary>
[XSharp.Internal.ClipperCallingConvention(new string[] { "oOwner", "oSource", "nResourceID", "uExtra" })]
public CisVerej(params __Usual[] args) : base(args)
{
    oDBPOPIS = new VO.DataColumn(this, "POPIS", "POPIS");
    oDCFixedText1 = new VO.FixedText(this, "FixedText1", "Popis:");
    oDCpopis = new VO.SingleLineEdit(this, "popis");
    Caption = "[[CisVerej]";
    PostInit(args);
}
}
