/*
 * Edits rows of the CisVeduci SQL table. The window acts as a browse window, or as a form bound to
 * another browser's current row when that browser arrives as the fourth constructor argument. In
 * form mode, NaplnOkno copies the browser server's row into the controls. PreValidate then raises
 * BolaZmena, and navigation, OK and leaving all check that flag before they move or close.
 * TableInsert, TableUpdate and TableDelete build SQL text with quotes doubled by EscapeSql, run it
 * through the owner's StmtExec, and then call the owner's Commit or Rollback. Rows are identified
 * only by their tmst column, which also repositions browsers after a change.
 */
using XSharp;
using System;
using RT = XSharp.RT.Functions;
using Core = XSharp.Core.Functions;

#pragma warning disable 1591
public partial class W_CisVeduci : DataWindow_Extended
{
    /// <summary>
    /// These are the Win32 MessageBox values. MB_YESNO + MB_ICONQUESTION = 36 asks for Yes/No
    /// buttons with a question icon, and Show returns 6 when Yes is pressed.
    /// </summary>
    private const int MB_YESNO = 4;
    private const int MB_ICONQUESTION = 32;
    private const int IDYES = 6;

    /// <summary>
    /// Target table for every generated statement. It is set in PostInit, so the SQL methods need
    /// PostInit to have run.
    /// </summary>
    protected string NazovTabulky;
    /// <summary>
    /// Browser whose server row is being edited. It is set only in form mode. NaplnOkno,
    /// TableUpdate, OK and both navigation methods dereference it, so they assume form mode.
    /// </summary>
    protected object oAktBrowser;
    /// <summary>
    /// Marks possible unsaved edits in form mode. Only PreValidate sets it, and only a successful
    /// TableUpdate clears it.
    /// </summary>
    protected bool BolaZmena;

    public override __Usual PostInit(params __Usual[] args)
    {
        // uExtra is the fourth constructor argument. When fewer than four are passed it is NIL,
        // which selects browse mode. Rôzne_Oprava passes the browse window here, which selects
        // form mode.
        __Usual uExtra = (args != null && args.Length >= 4) ? args[3] : __Usual._NIL;

        NazovTabulky = "CisVeduci";

        if (__Usual.__InexactEquals(uExtra, __Usual._NIL))    //kladie otazku a predvela Browse
        {
            this.Menu = new Z_UPDATEMENU();
            RT.Send(this.Browser, "SetStandardStyle", 0);
        }
        else                  //prikaze Edit
        {
            // The browser must be stored before NaplnOkno, because NaplnOkno reads its row through
            // oAktBrowser.
            oAktBrowser = __Usual.ToObject(uExtra);
            this.ViewAs(new __Symbol("FORMVIEW"));
            this.Menu = new UHRMENU();
            // PreValidate compares against this exact caption text, so changing it here silently
            // stops change tracking.
            this.Caption = "[[Číselník-Vedúci-oprava]";
            NaplnOkno();
        }

        return __Usual._NIL;
    }

    public override __Usual PreValidate(params __Usual[] args)
    {
        // Any validation in form mode marks the row dirty, even if the value did not actually
        // change.
        base.PreValidate();
        if (__Usual.__InexactEquals(this.Caption, "[[Číselník-Vedúci-oprava]"))
        {
            BolaZmena = true;
        }
        return __Usual._NIL;
    }

    public virtual __Usual _Dopredu(params __Usual[] args)
    {
        RT.Send(KODYGlobal.Functions.oHodinyOkno, "Info", "     >>", " ");
        if (BolaZmena)
        {
            // The row is saved before moving. TableUpdate clears BolaZmena only when the statement
            // succeeds, so the second check below detects a failed save.
            TableUpdate();
            RT.Send(this.Menu, "DisableItem", 191);
            RT.Send(this.Owner, "commit");
        }
        if (BolaZmena)  // zmena sa nezapisala: ostava na vete
        {
            RT.Send(KODYGlobal.Functions.oHodinyOkno, "Hide");
            return __Usual._NIL;
        }
        // Moves the browser's server forward one row. EOF means it has stepped past the last row.
        RT.Send(RT.IVarGet(oAktBrowser, "server"), "skip");
        RT.Send(KODYGlobal.Functions.oHodinyOkno, "Hide");
        if ((bool)RT.IVarGet(__Usual.ToObject(RT.IVarGet(oAktBrowser, "server")), "EOF"))
        {
            RT.Tone(100, 3);
            // Steps back onto the last row, so the server sits on the record the form still shows.
            RT.Send(RT.IVarGet(oAktBrowser, "server"), "skip", -1);
        }
        else
        {
            NaplnOkno();
            this.StavRiadok(oAktBrowser);
        }
        return __Usual._NIL;
    }

    public override __Usual _Návrat(params __Usual[] args)
    {
        // Clears the shared sort and filter strings before closing, so other windows do not
        // inherit them.
        KODYGlobal.Functions.SQL_BYORDER = "";
        KODYGlobal.Functions.UnicavoFilter = "";
        this.EndWindow();
        return __Usual._NIL;
    }

    public virtual __Usual _Späť(params __Usual[] args)
    {
        RT.Send(KODYGlobal.Functions.oHodinyOkno, "Info", "     <<", " ");
        if (BolaZmena)
        {
            TableUpdate();
            RT.Send(this.Menu, "DisableItem", 192);
            RT.Send(this.Owner, "commit");
        }
        if (BolaZmena)  // zmena sa nezapisala: ostava na vete
        {
            RT.Send(KODYGlobal.Functions.oHodinyOkno, "Hide");
            return __Usual._NIL;
        }
        // Unlike the forward case, no step is taken back at BOF. The controls keep showing the row
        // that was current before the move.
        RT.Send(RT.IVarGet(oAktBrowser, "server"), "skip", -1);
        RT.Send(KODYGlobal.Functions.oHodinyOkno, "Hide");
        if ((bool)RT.IVarGet(__Usual.ToObject(RT.IVarGet(oAktBrowser, "server")), "BOF"))
        {
            RT.Tone(100, 3);
        }
        else
        {
            NaplnOkno();
            this.StavRiadok(oAktBrowser);
        }
        return __Usual._NIL;
    }

    public override __Usual OK(params __Usual[] args)
    {
        __Usual cRecNum;

        // The row's tmst is captured before saving and closing, so the browser can be reopened on
        // the same row. The UPDATE never changes tmst.
        cRecNum = RT.IVarGet(__Usual.ToObject(RT.IVarGet(oAktBrowser, "server")), "tmst");
        RT.Send(KODYGlobal.Functions.oHodinyOkno, "Info", "OK", RT.IVarGet(__Usual.ToObject(RT.IVarGet(oAktBrowser, "server")), "Name"));
        // TableUpdate runs whether or not BolaZmena is set. It commits on success, and the owner's
        // Commit follows regardless.
        TableUpdate();
        RT.Send(this.Owner, "Commit");
        RT.Send(KODYGlobal.Functions.oHodinyOkno, "Hide");
        if (BolaZmena)  // zmena sa nezapisala: okno ostava otvorene
        {
            return __Usual._NIL;
        }
        this.EndWindow(true);
        // Hands the saved tmst to the browser's ReOpen, the same call Rôzne_Nová_veta and
        // TableDelete use to reposition.
        RT.Send(oAktBrowser, "ReOpen", __Usual._NIL, cRecNum);
        return __Usual._NIL;
    }

    public virtual __Usual Opustiť(params __Usual[] args)
    {
        // Confirmation is asked only when edits are flagged. Yes rolls back the owner's
        // transaction and closes the window. No returns and keeps the window open.
        if (BolaZmena)
        {
            VO.TextBox oYesNo;
            oYesNo = new VO.TextBox(this.Owner, "Varovanie", "Chceš skutočne návrat bez zápisu ?");
            oYesNo.Type = MB_YESNO + MB_ICONQUESTION;
            if (oYesNo.Show() == IDYES)
            {
                RT.Send(this.Owner, "Rollback");
            }
            else
            {
                return __Usual._NIL;
            }
        }
        this.EndWindow();
        RT.Send(oAktBrowser, "show");
        return this;
    }

    public virtual __Usual Rôzne_Nová_veta(params __Usual[] args)
    {
        string cMaxTmst;

        // An empty result means the INSERT failed. Otherwise the result is the tmst text used to
        // reposition the browse.
        cMaxTmst = (string)TableInsert();

        if (RT.Len(cMaxTmst) == 0)  //vlozenie nepovedenek
        {
            RT.Send(this.Owner, "Rollback");
            return __Usual._NIL;
        }
        else
        {
            RT.Send(this.Owner, "Commit");
            // ReOpen must come before Rôzne_Oprava. The new form reads its row from this window's
            // server, so the server has to be on the inserted row first.
            this.ReOpen(__Usual._NIL, cMaxTmst);
            Rôzne_Oprava();
        }
        return this;
    }

    public virtual __Usual Rôzne_Oprava(params __Usual[] args)
    {
        // BOF and EOF together mean the selection holds no rows, so no form is opened.
        if ((bool)RT.IVarGet(__Usual.ToObject(this.Server), "BOF") && (bool)RT.IVarGet(__Usual.ToObject(this.Server), "EOF"))
        {
            TELNEREL.Functions.OZT("Oznam", "Prázdny výber");
            return __Usual._NIL;
        }

        W_CisVeduci oWin;

        // Passing this as the fourth argument makes the new window open in form mode, with this
        // window as its browser.
        oWin = new W_CisVeduci(this.Owner, __Usual._NIL, __Usual._NIL, this);
        KODYGlobal.Functions.oAktualneOkno = oWin;

        //for windows 2000,XP rendering font depence on setting windows (normal font - 8 pt)
        RT.IVarPut(oWin, "Size", KODYGlobal.Functions.G_POPL_SIZE);
        RT.IVarPut(oWin, "Origin", KODYGlobal.Functions.G_POPL_POINT);

        // Clears ReadOnly on the editable controls. ID is not among them.
        oWin.EnableControls();
        oWin.Show();

        return this;
    }

    public virtual __Usual Rôzne_Vymaž_vetu(params __Usual[] args)
    {
        TableDelete();
        return __Usual._NIL;
    }

    public virtual __Usual NaplnOkno(params __Usual[] args)
    {
        // Values come from the browser's server, not from this window's own server.
        object oServer = __Usual.ToObject(RT.IVarGet(oAktBrowser, "server"));

        oDCID.Value = RT.IVarGet(oServer, "ID");
        // The five code fields treat a null column as "" and trim otherwise: "  A1 " becomes "A1".
        // The fields from Meno onward are cast and trimmed without that check.
        oDCKS.Value = !__Usual.__InexactEquals(RT.IVarGet(oServer, "KS"), (__Usual)(object)null) ? Core.AllTrim((string)RT.IVarGet(oServer, "KS")) : "";
        oDCRozdel.Value = !__Usual.__InexactEquals(RT.IVarGet(oServer, "Rozdel"), (__Usual)(object)null) ? Core.AllTrim((string)RT.IVarGet(oServer, "Rozdel")) : "";
        oDCKod.Value = !__Usual.__InexactEquals(RT.IVarGet(oServer, "Kod"), (__Usual)(object)null) ? Core.AllTrim((string)RT.IVarGet(oServer, "Kod")) : "";
        oDCOsobaPrav.Value = !__Usual.__InexactEquals(RT.IVarGet(oServer, "OsobaPrav"), (__Usual)(object)null) ? Core.AllTrim((string)RT.IVarGet(oServer, "OsobaPrav")) : "";
        oDCDruhDokladu.Value = !__Usual.__InexactEquals(RT.IVarGet(oServer, "DruhDokladu"), (__Usual)(object)null) ? Core.AllTrim((string)RT.IVarGet(oServer, "DruhDokladu")) : "";
        oDCMeno.Value = Core.AllTrim((string)RT.IVarGet(oServer, "Meno"));
        oDCFunkcia.Value = Core.AllTrim((string)RT.IVarGet(oServer, "Funkcia"));
        oDCDatPlatOd.Value = Core.AllTrim((string)RT.IVarGet(oServer, "DatPlatOd"));
        oDCDatPlatDo.Value = Core.AllTrim((string)RT.IVarGet(oServer, "DatPlatDo"));
        oDCObrPodp.Value = Core.AllTrim((string)RT.IVarGet(oServer, "ObrPodp"));
        oDCObrPecat.Value = Core.AllTrim((string)RT.IVarGet(oServer, "ObrPecat"));

        return __Usual._NIL;
    }

    public virtual __Usual TableInsert(params __Usual[] args)
    {
        string cQuery = "";
        string cTmpTmst = "";
        bool lResult;
        string cKS;
        string cRozdel;
        string cKod;
        string cOsobaPrav;
        string cDruhDokladu;
        string cMeno;
        string cFunkcia;
        string cDatPlatOd;
        string cDatPlatDo;
        string cObrPodp;
        string cObrPecat;
        // Unlike TableUpdate, the INSERT takes its values from this window's server row, not from
        // the controls.
        object oServer = __Usual.ToObject(this.Server);

        cKS = EscapeSql(Core.AllTrim((string)RT.IVarGet(oServer, "KS")));
        cRozdel = EscapeSql(Core.AllTrim((string)RT.IVarGet(oServer, "Rozdel")));
        cKod = EscapeSql(Core.AllTrim((string)RT.IVarGet(oServer, "Kod")));
        cOsobaPrav = EscapeSql(Core.AllTrim((string)RT.IVarGet(oServer, "OsobaPrav")));
        cDruhDokladu = EscapeSql(Core.AllTrim((string)RT.IVarGet(oServer, "DruhDokladu")));
        cMeno = EscapeSql(Core.AllTrim((string)RT.IVarGet(oServer, "Meno")));
        cFunkcia = EscapeSql(Core.AllTrim((string)RT.IVarGet(oServer, "Funkcia")));
        // The start date is always today in dd.MM.yyyy format, and the end date is always empty,
        // whatever the row holds.
        cDatPlatOd = RT.Date().ToString("dd.MM.yyyy");
        cDatPlatDo = "";
        cObrPodp = EscapeSql(Core.AllTrim((string)RT.IVarGet(oServer, "ObrPodp")));
        cObrPecat = EscapeSql(Core.AllTrim((string)RT.IVarGet(oServer, "ObrPecat")));

        // An empty code field becomes unquoted NULL, and a non-empty one is quoted: "" becomes
        // NULL and A1 becomes 'A1'. Meno, Funkcia, the dates and the image fields are always
        // quoted, so an empty value stores ''.
        if (RT.Len(cKS) == 0)
        {
            cKS = "NULL";
        }
        else
        {
            cKS = "'" + cKS + "'";
        }

        if (RT.Len(cRozdel) == 0)
        {
            cRozdel = "NULL";
        }
        else
        {
            cRozdel = "'" + cRozdel + "'";
        }

        if (RT.Len(cKod) == 0)
        {
            cKod = "NULL";
        }
        else
        {
            cKod = "'" + cKod + "'";
        }

        if (RT.Len(cOsobaPrav) == 0)
        {
            cOsobaPrav = "NULL";
        }
        else
        {
            cOsobaPrav = "'" + cOsobaPrav + "'";
        }

        if (RT.Len(cDruhDokladu) == 0)
        {
            cDruhDokladu = "NULL";
        }
        else
        {
            cDruhDokladu = "'" + cDruhDokladu + "'";
        }

        // The owner supplies the timestamp that fills the first column and identifies the new row.
        cTmpTmst = (string)RT.Send(this.Owner, "ZistiTimeStamp");

        // There is no column list, so the values must follow the table's column order: timestamp,
        // KS, Rozdel, Kod, OsobaPrav, DruhDokladu, Meno, Funkcia, DatPlatOd, DatPlatDo, ObrPodp,
        // ObrPecat.
        cQuery = "INSERT into " + NazovTabulky + " Values (";
        if (RT.Len(cTmpTmst) != 0)
        {
            cQuery = cQuery + "'" + cTmpTmst + "',";
        }
        else
        {
            cQuery = cQuery + "Convert(Char(24),current_timestamp,113),";    //nahodi aj msec ak treba
        }

        cQuery = cQuery + cKS + "," + cRozdel + "," + cKod + "," + cOsobaPrav + "," + cDruhDokladu + ",'" + cMeno + "','" + cFunkcia + "','" + cDatPlatOd + "','" +
            cDatPlatDo + "','" + cObrPodp + "','" + cObrPecat + "'" + ")";

        // On failure the owner is rolled back here and "" is returned, and Rôzne_Nová_veta then
        // issues a second Rollback.
        lResult = (bool)RT.Send(this.Owner, "StmtExec", cQuery);
        if (!lResult)
        {
            RT.Send(this.Owner, "Rollback");
            return "";
        }
        return cTmpTmst;
    }

    public virtual __Usual TableUpdate(params __Usual[] args)
    {
        string cQuery = "";
        bool lResult;

        // Reads CurrentText, the text as typed, so unconfirmed edits in a control are saved too.
        string cKS = EscapeSql(Core.AllTrim((string)oDCKS.CurrentText));
        string cRozdel = EscapeSql(Core.AllTrim((string)oDCRozdel.CurrentText));
        string cKod = EscapeSql(Core.AllTrim((string)oDCKod.CurrentText));
        string cOsobaPrav = EscapeSql(Core.AllTrim((string)oDCOsobaPrav.CurrentText));
        string cDruhDokladu = EscapeSql(Core.AllTrim((string)oDCDruhDokladu.CurrentText));
        string cMeno = EscapeSql(Core.AllTrim((string)oDCMeno.CurrentText));
        string cFunkcia = EscapeSql(Core.AllTrim((string)oDCFunkcia.CurrentText));
        // The dates are not trimmed, so a blank masked field keeps its exact pattern for the
        // comparison below.
        string cDatPlatOd = EscapeSql((string)oDCDatPlatOd.CurrentText);
        string cDatPlatDo = EscapeSql((string)oDCDatPlatDo.CurrentText);
        string cObrPodp = EscapeSql(Core.AllTrim((string)oDCObrPodp.CurrentText));
        string cObrPecat = EscapeSql(Core.AllTrim((string)oDCObrPecat.CurrentText));

        if (RT.Len(cKS) == 0)
        {
            cKS = "NULL";
        }
        else
        {
            cKS = "'" + cKS + "'";
        }

        if (RT.Len(cRozdel) == 0)
        {
            cRozdel = "NULL";
        }
        else
        {
            cRozdel = "'" + cRozdel + "'";
        }

        if (RT.Len(cKod) == 0)
        {
            cKod = "NULL";
        }
        else
        {
            cKod = "'" + cKod + "'";
        }

        if (RT.Len(cOsobaPrav) == 0)
        {
            cOsobaPrav = "NULL";
        }
        else
        {
            cOsobaPrav = "'" + cOsobaPrav + "'";
        }

        if (RT.Len(cDruhDokladu) == 0)
        {
            cDruhDokladu = "NULL";
        }
        else
        {
            cDruhDokladu = "'" + cDruhDokladu + "'";
        }

        //zariadujem TojeDatum
        if (__Usual.__InexactEquals(cDatPlatOd, "  .  .    "))
        {
            cDatPlatOd = "";
        }

        if (__Usual.__InexactEquals(cDatPlatDo, "  .  .    "))
        {
            cDatPlatDo = "";
        }

        // Every editable column is rewritten on each save, including the ones left unchanged.
        cQuery = "UPDATE " + NazovTabulky + " SET";
        cQuery = cQuery + " KS=" + cKS;
        cQuery = cQuery + ",Rozdel=" + cRozdel;
        cQuery = cQuery + ",Kod=" + cKod;
        cQuery = cQuery + ",OsobaPrav=" + cOsobaPrav;
        cQuery = cQuery + ",DruhDokladu=" + cDruhDokladu;
        cQuery = cQuery + ",Meno='" + cMeno + "'";
        cQuery = cQuery + ",Funkcia='" + cFunkcia + "'";
        cQuery = cQuery + ",DatPlatOd='" + cDatPlatOd + "'";
        cQuery = cQuery + ",DatPlatDo='" + cDatPlatDo + "'";
        cQuery = cQuery + ",ObrPodp='" + cObrPodp + "'";
        cQuery = cQuery + ",ObrPecat='" + cObrPecat + "'";

        // The row is matched only by the browser server's tmst, escaped the same way as the
        // values.
        cQuery = cQuery + " WHERE tmst='" + EscapeSql((string)RT.IVarGet(__Usual.ToObject(RT.IVarGet(oAktBrowser, "Server")), "tmst")) + "'";
        lResult = (bool)RT.Send(this.Owner, "StmtExec", cQuery);
        if (!lResult)
        {
            RT.Send(this.Owner, "Rollback");
            return __Usual._NIL;
        }
        else
        {
            // Clearing the flag is what tells _Dopredu, _Späť and OK that the save succeeded.
            RT.Send(this.Owner, "Commit");
            BolaZmena = false;
        }
        return __Usual._NIL;
    }

    public virtual __Usual TableDelete(params __Usual[] args)
    {
        string cQuery = "";
        string cPovodnyTmst = "";
        string cNovyTmst = "";
        bool lOK;

        VO.TextBox oYesNo;

        oYesNo = new VO.TextBox(this.Owner, "Vymazanie", "Skutocne chceš vymazať ?");
        oYesNo.Type = MB_YESNO + MB_ICONQUESTION;

        if (oYesNo.Show() != IDYES)
        {
            return __Usual._NIL;
        }

        // The doomed row's tmst is kept before the server moves.
        cPovodnyTmst = (string)RT.IVarGet(__Usual.ToObject(this.Server), "tmst");
        //posunieme sa o riadok dole, lebo ten pod nim daco chce ))
        RT.Send(this.Server, "skip");
        // If a row exists below, its tmst becomes the repositioning target and the server steps
        // back. At the end, the literal "EOF" is passed to ReOpen instead.
        if (!(bool)RT.IVarGet(__Usual.ToObject(this.Server), "EOF"))
        {
            cNovyTmst = (string)RT.IVarGet(__Usual.ToObject(this.Server), "tmst");
            RT.Send(this.Server, "skip", -1);
        }
        else
        {
            cNovyTmst = "EOF";
        }

        cQuery = "DELETE from " + NazovTabulky + " where tmst='" + EscapeSql(cPovodnyTmst) + "'";
        lOK = (bool)RT.Send(this.Owner, "StmtExec", cQuery);
        if (!lOK)
        {
            RT.Send(this.Owner, "Rollback");
            return __Usual._NIL;
        }
        else
        {
            RT.Send(this.Owner, "Commit");
        }

        // With no rows left, the window closes through _Návrat, which also clears the shared sort
        // and filter.
        if (RT.IVarGet(__Usual.ToObject(this.Server), "RecCount") == 0)
        {
            _Návrat();
            return __Usual._NIL;
        }
        else
        {
            //budem robit refresh okna
            this.ReOpen(__Usual._NIL, cNovyTmst); //nastavim NovyTmst - nebude v buquery nikdy, pouzije ako aktualny
        }
        return (__Usual)(object)null;
    }

    public virtual __Usual EnableControls(params __Usual[] args)
    {
        oDCKS.ReadOnly                 = false;
        oDCRozdel.ReadOnly             = false;
        oDCKod.ReadOnly                = false;
        oDCOsobaPrav.ReadOnly          = false;
        oDCDruhDokladu.ReadOnly        = false;
        oDCMeno.ReadOnly               = false;
        oDCFunkcia.ReadOnly            = false;
        oDCDatPlatOd.ReadOnly          = false;
        oDCDatPlatDo.ReadOnly          = false;
        oDCObrPodp.ReadOnly            = false;
        oDCObrPecat.ReadOnly           = false;
        return __Usual._NIL;
    }

    private static string EscapeSql(string cValue)
    {
        // Doubles each single quote, so O'Neil becomes O''Neil. Null is returned unchanged.
        return cValue == null ? cValue : cValue.Replace("'", "''");
    }

    /// <summary>
    /// Names the positional arguments: args[3] is uExtra, which PostInit uses to choose the mode.
    /// </summary>
    [XSharp.Internal.ClipperCallingConvention(new string[] { "oOwner", "oSource", "nResourceID", "uExtra" })]
    public W_CisVeduci(params __Usual[] args) : base(args)
    {
        // Each column is created with the table field name as both its name and its caption.
        oDBID = new VO.DataColumn(this, "ID", "ID");
        oDBKS = new VO.DataColumn(this, "KS", "KS");
        oDBRozdel = new VO.DataColumn(this, "Rozdel", "Rozdel");
        oDBKod = new VO.DataColumn(this, "Kod", "Kod");
        oDBOsobaPrav = new VO.DataColumn(this, "OsobaPrav", "OsobaPrav");
        oDBDruhDokladu = new VO.DataColumn(this, "DruhDokladu", "DruhDokladu");
        oDBMeno = new VO.DataColumn(this, "Meno", "Meno");
        oDBFunkcia = new VO.DataColumn(this, "Funkcia", "Funkcia");
        oDBDatPlatOd = new VO.DataColumn(this, "DatPlatOd", "DatPlatOd");
        oDBDatPlatDo = new VO.DataColumn(this, "DatPlatDo", "DatPlatDo");
        oDBObrPodp = new VO.DataColumn(this, "ObrPodp", "ObrPodp");
        oDBObrPecat = new VO.DataColumn(this, "ObrPecat", "ObrPecat");
        oDCTxt_ID = new VO.FixedText(this, "Txt_ID", "ID:");
        oDCID = new VO.SingleLineEdit(this, "ID");
        oDCTXT_KS = new VO.FixedText(this, "TXT_KS", "KS:");
        oDCKS = new VO.SingleLineEdit(this, "KS");
        oDCTXT_Rozdel = new VO.FixedText(this, "TXT_Rozdel", "Rozdel:");
        oDCRozdel = new VO.SingleLineEdit(this, "Rozdel");
        oDCTXT_Kod = new VO.FixedText(this, "TXT_Kod", "Kod:");
        oDCKod = new VO.SingleLineEdit(this, "Kod");
        oDCTXT_OsobaPrav = new VO.FixedText(this, "TXT_OsobaPrav", "OsobaPrav:");
        oDCOsobaPrav = new VO.SingleLineEdit(this, "OsobaPrav");
        oDCTXT_DruhDokladu = new VO.FixedText(this, "TXT_DruhDokladu", "DruhDokladu:");
        oDCDruhDokladu = new VO.SingleLineEdit(this, "DruhDokladu");
        oDCTXT_DatPlatDo = new VO.FixedText(this, "TXT_DatPlatDo", "DatPlatDo:");
        oDCDatPlatDo = new VO.SingleLineEdit(this, "DatPlatDo");
        oDCTXT_DatPlatOd = new VO.FixedText(this, "TXT_DatPlatOd", "DatPlatOd:");
        oDCDatPlatOd = new VO.SingleLineEdit(this, "DatPlatOd");
        oDCTXT_ObrPodpis = new VO.FixedText(this, "TXT_ObrPodpis", "ObrPodpis:");
        oDCObrPodp = new VO.SingleLineEdit(this, "ObrPodp");
        oDCTXT_ObrPecat = new VO.FixedText(this, "TXT_ObrPecat", "ObrPecat:");
        oDCObrPecat = new VO.SingleLineEdit(this, "ObrPecat");
        oDCTXT_Meno = new VO.FixedText(this, "TXT_Meno", "Meno:");
        oDCMeno = new VO.MultiLineEdit(this, "Meno");
        oDCTXT_Funkcia = new VO.FixedText(this, "TXT_Funkcia", "Funkcia:");
        oDCFunkcia = new VO.MultiLineEdit(this, "Funkcia");
        // The browse caption is set first. PostInit replaces it in form mode.
        Caption = "[[Číselník-Vedúci]";
        // PostInit runs last because form mode calls NaplnOkno, which needs the controls created
        // above.
        PostInit(args);
    }
}
#pragma warning restore 1591
