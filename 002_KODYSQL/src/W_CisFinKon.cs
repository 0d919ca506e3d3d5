/*
 * Window over the CisFinKon table that runs in one of two modes, chosen by the fourth constructor
 * argument. Without that argument it is a browser with an update menu. Given a browser window, it
 * becomes a form that edits that browser's current row. The form copies the row into six edit
 * controls, records a pending change once validation runs under the edit caption, and writes edits
 * back as SQL UPDATE, INSERT or DELETE statements sent through the owner's StmtExec, each followed
 * by Commit or Rollback. Rows are identified by their tmst string, which is also passed to ReOpen
 * to reposition the browser after a change. Navigation and OK check the pending-change flag, which
 * only a successful TableUpdate clears, so a failed write keeps the user on the same row.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using XSharp;
using VO;

[DebuggerDisplay("W_CisFinKon", Type = "Window")]
public partial class W_CisFinKon : DataWindow_Extended
{
	/// <summary>
	/// Win32 MessageBox values: yes/no buttons plus question icon, summed to 36 for TextBox.Type,
	/// and the Yes result that Show() is compared against.
	/// </summary>
	private const int MB_YESNO = 4;
	private const int MB_ICONQUESTION = 32;
	private const int IDYES = 6;

	protected VO.DataColumn oDBKS;
	protected VO.DataColumn oDBRozdel;
	protected VO.DataColumn oDBMeno;
	protected VO.DataColumn oDBFunkcia;
	protected VO.DataColumn oDBDatPlatOd;
	protected VO.DataColumn oDBDatPlatDo;
	protected VO.FixedText oDCTXT_Funkcia;
	protected VO.FixedText oDCTXT_Meno;
	protected VO.SingleLineEdit oDCKS;
	protected VO.SingleLineEdit oDCRozdel;
	protected VO.SingleLineEdit oDCMeno;
	protected VO.SingleLineEdit oDCFunkcia;
	protected VO.SingleLineEdit oDCDatPlatOd;
	protected VO.SingleLineEdit oDCDatPlatDo;
	protected VO.FixedText oDCTXT_Rozdel;
	protected VO.FixedText oDCTXT_KS;
	protected VO.FixedText oDCTXT_DatPlatDo;
	protected VO.FixedText oDCTXT_DatPlatOd;
	// User Declarations 
	protected string NazovTabulky;
	/// <summary>
	/// Browser window passed as the fourth constructor argument; its server supplies the row that
	/// NaplnOkno shows and TableUpdate targets. It stays null when the window opens as a browser
	/// itself.
	/// </summary>
	protected object oAktBrowser;
	/// <summary>
	/// Set by PreValidate in edit mode and cleared only when TableUpdate's statement succeeds, so a
	/// value still true after TableUpdate means the write failed.
	/// </summary>
	protected bool BolaZmena;

	/// <summary>
	/// Each property below reads or writes the like-named field of the attached server through
	/// FIELDGET/FIELDPUT; TEXT and CISLO have no edit control in this window.
	/// </summary>
	public virtual __Usual DatPlatDo
	{
		get { return this.FIELDGET(new __Usual[] { new __Symbol("DATPLATDO") }); }
		set { this.FIELDPUT(new __Usual[] { new __Symbol("DATPLATDO"), value }); }
	}
	public virtual __Usual DatPlatOd
	{
		get { return this.FIELDGET(new __Usual[] { new __Symbol("DATPLATOD") }); }
		set { this.FIELDPUT(new __Usual[] { new __Symbol("DATPLATOD"), value }); }
	}
	public virtual __Usual Text
	{
		get { return this.FIELDGET(new __Usual[] { new __Symbol("TEXT") }); }
		set { this.FIELDPUT(new __Usual[] { new __Symbol("TEXT"), value }); }
	}
	public virtual __Usual Cislo
	{
		get { return this.FIELDGET(new __Usual[] { new __Symbol("CISLO") }); }
		set { this.FIELDPUT(new __Usual[] { new __Symbol("CISLO"), value }); }
	}
	public virtual __Usual Rozdel
	{
		get { return this.FIELDGET(new __Usual[] { new __Symbol("ROZDEL") }); }
		set { this.FIELDPUT(new __Usual[] { new __Symbol("ROZDEL"), value }); }
	}
	public virtual __Usual KS
	{
		get { return this.FIELDGET(new __Usual[] { new __Symbol("KS") }); }
		set { this.FIELDPUT(new __Usual[] { new __Symbol("KS"), value }); }
	}
	public virtual __Usual Funkcia
	{
		get { return this.FIELDGET(new __Usual[] { new __Symbol("FUNKCIA") }); }
		set { this.FIELDPUT(new __Usual[] { new __Symbol("FUNKCIA"), value }); }
	}
	public virtual __Usual Meno
	{
		get { return this.FIELDGET(new __Usual[] { new __Symbol("MENO") }); }
		set { this.FIELDPUT(new __Usual[] { new __Symbol("MENO"), value }); }
	}

	/// <summary>
	/// Escapes text for a single-quoted SQL literal by doubling quotes, e.g. a'b becomes a''b; null
	/// becomes an empty string, giving ''.
	/// </summary>
	private static string SqlText(string value)
	{
		return value == null ? "" : value.Replace("'", "''");
	}

	/// <summary>
	/// Passes a value through unchanged only when it parses as a plain decimal with an optional
	/// sign and a dot, in invariant culture: "-12.5" stays, while "12,5", "1e3", " 5" or null come
	/// back as the unquoted SQL NULL. The "NULL" placeholder that callers set for an empty Rozdel
	/// also fails parsing, so it comes back as NULL.
	/// </summary>
	private static string SqlNumber(string value)
	{
		decimal number;
		if (decimal.TryParse(value, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out number))
		{
			return value;
		}
		return "NULL";
	}

	[XSharp.Internal.ClipperCallingConvention(new string[] { "oWindow", "iCtlID", "oServer", "uExtra" })]
	public override __Usual PostInit(params __Usual[] args)
	{
		// The constructor forwards its args unchanged, so index 3 is uExtra; fewer than four args
		// count as NIL.
		__Usual uExtra = (args != null && args.Length >= 4) ? args[3] : __Usual._NIL;
		// Table name used by every SQL statement built in this class.
		NazovTabulky = "CisFinKon";
		// No extra argument means browse mode: update menu and standard browser style, with
		// oAktBrowser left unset.
		if (__Usual.__InexactEquals(uExtra, __Usual._NIL))
		{
			this.Menu = new __Usual((object)new Z_UPDATEMENU());
			XSharp.RT.Functions.__InternalSend(this.Browser, "SetStandardStyle", 0);
		}
		else
		{
			// Edit mode. PreValidate tests for the caption set here, so both strings must stay
			// identical.
			oAktBrowser = __Usual.ToObject(uExtra);
			this.ViewAs(new __Symbol("FORMVIEW"));
			this.Menu = new __Usual((object)new UHRMENU());
			this.Caption = "[[Číselník-VZN-oprava]";
			this.NaplnOkno();
		}
		return __Usual._NIL;
	}

	[XSharp.Internal.ClipperCallingConvention(new string[] { })]
	public override __Usual PreValidate(params __Usual[] args)
	{
		base.PreValidate();

		// Only the edit form, recognised by its caption, records a pending change; the browse
		// window keeps the constructor's caption and never does.
		if (__Usual.__InexactEquals(this.Caption, "[[Číselník-VZN-oprava]"))
		{
			BolaZmena = true;
		}

		return __Usual._NIL;
	}
	/////////////////////////////////////////////////////////////////////////////////////////////
	[XSharp.Internal.ClipperCallingConvention(new string[] { })]
	public virtual __Usual _Dopredu(params __Usual[] args)
	{
		// Shows a progress note in the global oHodinyOkno window; every exit path below hides it
		// again.
		XSharp.RT.Functions.__InternalSend(new __Usual((object)KODYGlobal.Functions.oHodinyOkno), "Info", "     >>", " ");

		// Pending edits are written first; TableUpdate clears BolaZmena only when its statement
		// succeeds.
		if (BolaZmena)
		{
			this.TableUpdate();
			XSharp.RT.Functions.__InternalSend(this.Menu, "DisableItem", 191);
			XSharp.RT.Functions.__InternalSend(this.Owner, "Commit");
		}
		if (BolaZmena)  // zmena sa nezapisala: ostava na vete
		{
			XSharp.RT.Functions.__InternalSend(new __Usual((object)KODYGlobal.Functions.oHodinyOkno), "Hide");
			return __Usual._NIL;
		}

		// Moves the browser's server, not this window's, so the browser follows the row shown in
		// the form.
		__Usual oServer = XSharp.RT.Functions.IVarGet(oAktBrowser, "server");
		XSharp.RT.Functions.__InternalSend(oServer, "skip");
		XSharp.RT.Functions.__InternalSend(new __Usual((object)KODYGlobal.Functions.oHodinyOkno), "Hide");
		// Skipping past the last row gives EOF. The code beeps and steps back so the server sits
		// on the last row again, and the form keeps its content.
		if ((bool)XSharp.RT.Functions.IVarGet(__Usual.ToObject(oServer), "EOF"))
		{
			XSharp.RT.Functions.Tone(100u, 3u);
			XSharp.RT.Functions.__InternalSend(oServer, "skip", -1);
			return __Usual._NIL;
		}
		else
		{
			this.NaplnOkno();
			this.StavRiadok(new __Usual((object)oAktBrowser));
			return __Usual._NIL;
		}
	}
	/////////////////////////////////////////////////////////////////////////////////////////////
	[XSharp.Internal.ClipperCallingConvention(new string[] { })]
	public override __Usual _Návrat(params __Usual[] args)
	{
		// Resets two global values shared with other windows to empty before closing.
		KODYGlobal.Functions.SQL_BYORDER = "";
		KODYGlobal.Functions.UnicavoFilter = "";
		this.EndWindow();
		return __Usual._NIL;
	}
	/////////////////////////////////////////////////////////////////////////////////////////////
	[XSharp.Internal.ClipperCallingConvention(new string[] { })]
	public virtual __Usual _Späť(params __Usual[] args)
	{
		// Same flow as _Dopredu, moving one row backwards.
		XSharp.RT.Functions.__InternalSend(new __Usual((object)KODYGlobal.Functions.oHodinyOkno), "Info", "     <<", " ");

		if (BolaZmena)
		{
			this.TableUpdate();
			XSharp.RT.Functions.__InternalSend(this.Menu, "DisableItem", 192);
			XSharp.RT.Functions.__InternalSend(this.Owner, "Commit");
		}
		if (BolaZmena)  // zmena sa nezapisala: ostava na vete
		{
			XSharp.RT.Functions.__InternalSend(new __Usual((object)KODYGlobal.Functions.oHodinyOkno), "Hide");
			return __Usual._NIL;
		}

		__Usual oServer = XSharp.RT.Functions.IVarGet(oAktBrowser, "server");
		XSharp.RT.Functions.__InternalSend(oServer, "skip", -1);
		XSharp.RT.Functions.__InternalSend(new __Usual((object)KODYGlobal.Functions.oHodinyOkno), "Hide");
		// At BOF there is no step back to a valid row, unlike the EOF case in _Dopredu; the form
		// keeps showing its previous content.
		if ((bool)XSharp.RT.Functions.IVarGet(__Usual.ToObject(oServer), "BOF"))
		{
			XSharp.RT.Functions.Tone(100u, 3u);
			return __Usual._NIL;
		}
		else
		{
			this.NaplnOkno();
			this.StavRiadok(new __Usual((object)oAktBrowser));
			return __Usual._NIL;
		}
	}
	/////////////////////////////////////////////////////////////////////////////////////////////
	[XSharp.Internal.ClipperCallingConvention(new string[] { })]
	public override __Usual OK(params __Usual[] args)
	{
		object oServer = __Usual.ToObject(XSharp.RT.Functions.IVarGet(oAktBrowser, "server"));
		// The current row's stamp is taken before the update so the browser can be reopened
		// positioned on that row.
		__Usual oldStamp = XSharp.RT.Functions.IVarGet(oServer, "tmst");

		XSharp.RT.Functions.__InternalSend(new __Usual((object)KODYGlobal.Functions.oHodinyOkno), "Info", "OK", XSharp.RT.Functions.IVarGet(oServer, "Name"));

		// TableUpdate runs even when BolaZmena is false, rewriting the row from the controls'
		// text.
		this.TableUpdate();
		XSharp.RT.Functions.__InternalSend(this.Owner, "Commit");
		XSharp.RT.Functions.__InternalSend(new __Usual((object)KODYGlobal.Functions.oHodinyOkno), "Hide");
		if (BolaZmena)  // zmena sa nezapisala: okno ostava otvorene
		{
			return __Usual._NIL;
		}
		this.EndWindow(true);
		// The browser's ReOpen receives NIL and the saved stamp, the same argument pattern used in
		// Rôzne_Nová_veta and TableDelete.
		XSharp.RT.Functions.__InternalSend(new __Usual((object)oAktBrowser), "ReOpen", __Usual._NIL, oldStamp);
		return __Usual._NIL;
	}
	/////////////////////////////////////////////////////////////////////////////////////////////
	[XSharp.Internal.ClipperCallingConvention(new string[] { })]
	public virtual __Usual Opustiť(params __Usual[] args)
	{
		// With a pending change the user must confirm: answering No keeps the window open, and Yes
		// rolls back the owner's transaction before closing.
		if (BolaZmena)
		{
			VO.TextBox o = new VO.TextBox(this.Owner, "Varovanie", "Chceš skutočne návrat bez zápisu ?");
			o.Type = MB_YESNO + MB_ICONQUESTION;
			if (o.Show() == IDYES)
			{
				XSharp.RT.Functions.__InternalSend(this.Owner, "Rollback");
			}
			else
			{
				return __Usual._NIL;
			}
		}

		// refresh v okne odkial volam toto
		this.EndWindow();
		XSharp.RT.Functions.__InternalSend(new __Usual((object)oAktBrowser), "show");
		return new __Usual((object)this);
	}
	/////////////////////////////////////////////////////////////////////////////////////////////
	[XSharp.Internal.ClipperCallingConvention(new string[] { })]
	public virtual __Usual Rôzne_Nová_veta(params __Usual[] args)
	{
		string oldStamp = "";

		// TableInsert returns the new row's stamp, or an empty string when its statement failed.
		oldStamp = (string)this.TableInsert();

		if (XSharp.RT.Functions.Len(oldStamp) == 0)
		{
			XSharp.RT.Functions.__InternalSend(this.Owner, "Rollback");
			return __Usual._NIL;
		}
		else
		{
			XSharp.RT.Functions.__InternalSend(this.Owner, "Commit");
		}

		// Reopens this browser positioned on the inserted row's stamp, so the edit form opened
		// next shows the new row.
		this.ReOpen(__Usual._NIL, oldStamp);

		this.Rôzne_Oprava();
		return new __Usual((object)this);
	}
	/////////////////////////////////////////////////////////////////////////////////////////////
	[XSharp.Internal.ClipperCallingConvention(new string[] { })]
	public virtual __Usual Rôzne_Oprava(params __Usual[] args)
	{
		// BOF and EOF together mean the server has no rows, so no edit form is opened.
		object oServer = __Usual.ToObject(this.Server);
		if ((bool)XSharp.RT.Functions.IVarGet(oServer, "BOF") && (bool)XSharp.RT.Functions.IVarGet(oServer, "EOF"))
		{
			TELNEREL.Functions.OZT("Oznam", "Prázdny výber");
			return __Usual._NIL;
		}
		// Passing this as the fourth argument puts the new window in edit mode with this browser
		// as its oAktBrowser.
		__Usual oOkno = new __Usual((object)new W_CisFinKon(this.Owner, __Usual._NIL, __Usual._NIL, new __Usual((object)this)));
		KODYGlobal.Functions.oAktualneOkno = __Usual.ToObject(oOkno);

		// Size and position come from global values, so every edit form opens with the same
		// geometry.
		XSharp.RT.Functions.IVarPut(__Usual.ToObject(oOkno), "Size", new __Usual((object)KODYGlobal.Functions.G_POPL_SIZE));

		XSharp.RT.Functions.IVarPut(__Usual.ToObject(oOkno), "Origin", new __Usual((object)KODYGlobal.Functions.G_POPL_POINT));

		// The new form's controls are made editable only after construction.
		XSharp.RT.Functions.__InternalSend(oOkno, "EnableControls");
		XSharp.RT.Functions.__InternalSend(oOkno, "show");

		return new __Usual((object)this);
	}
	/////////////////////////////////////////////////////////////////////////////////////////////
	[XSharp.Internal.ClipperCallingConvention(new string[] { })]
	public virtual __Usual Rôzne_Vymaž_vetu(params __Usual[] args)
	{
		this.TableDelete();
		return __Usual._NIL;
	}
	/////////////////////////////////////////////////////////////////////////////////////////////
	[XSharp.Internal.ClipperCallingConvention(new string[] { })]
	public virtual __Usual NaplnOkno(params __Usual[] args)
	{
		// Copies the browser server's current row into the edit controls, trimming each value. A
		// NIL Rozdel shows as empty; otherwise Str formats the number and AllTrim strips the
		// padding Str adds.
		object oServer = __Usual.ToObject(XSharp.RT.Functions.IVarGet(oAktBrowser, "server"));
		__Usual uRozdel = XSharp.RT.Functions.IVarGet(oServer, "Rozdel");

		oDCKS.Value = XSharp.Core.Functions.AllTrim((string)XSharp.RT.Functions.IVarGet(oServer, "KS"));
		oDCRozdel.Value = __Usual.__InexactEquals(uRozdel, __Usual._NIL) ? "" : XSharp.Core.Functions.AllTrim(XSharp.RT.Functions.Str(uRozdel));
		oDCMeno.Value = XSharp.Core.Functions.AllTrim((string)XSharp.RT.Functions.IVarGet(oServer, "Meno"));
		oDCFunkcia.Value = XSharp.Core.Functions.AllTrim((string)XSharp.RT.Functions.IVarGet(oServer, "Funkcia"));
		oDCDatPlatOd.Value = XSharp.Core.Functions.AllTrim((string)XSharp.RT.Functions.IVarGet(oServer, "DatPlatOd"));
		oDCDatPlatDo.Value = XSharp.Core.Functions.AllTrim((string)XSharp.RT.Functions.IVarGet(oServer, "DatPlatDo"));

		return __Usual._NIL;
	}
	/////////////////////////////////////////////////////////////////////////////////////////////
	[XSharp.Internal.ClipperCallingConvention(new string[] { })]
	public virtual __Usual TableInsert(params __Usual[] args)
	{
		string cStamp = "";
		bool lSuccess;
		string cString = "";

		// Values come from the current row of this window's own server, not from the edit
		// controls.
		object oServer = __Usual.ToObject(this.Server);
		string cKS = XSharp.Core.Functions.AllTrim((string)XSharp.RT.Functions.IVarGet(oServer, "KS"));
		__Usual uRozdel = XSharp.RT.Functions.IVarGet(oServer, "Rozdel");
		string cRozdel = __Usual.__InexactEquals(uRozdel, __Usual._NIL) ? "" : XSharp.Core.Functions.AllTrim(XSharp.RT.Functions.Str(uRozdel));
		string cMeno = XSharp.Core.Functions.AllTrim((string)XSharp.RT.Functions.IVarGet(oServer, "Meno"));
		string cFunkcia = XSharp.Core.Functions.AllTrim((string)XSharp.RT.Functions.IVarGet(oServer, "Funkcia"));
		// A new row's DatPlatOd is today's date as two-digit day, two-digit month and four-digit
		// year joined by dots, and DatPlatDo is empty.
		string cDatPlatOd = XSharp.RT.Functions.Date().ToString("dd.MM.yyyy");
		string cDatPlatDo = "";

		// An empty Rozdel becomes the "NULL" placeholder, which SqlNumber turns into SQL NULL.
		if (XSharp.RT.Functions.Len(cRozdel) == 0)
		{
			cRozdel = "NULL";
		}

		// The owner supplies the stamp that identifies the new row.
		cStamp = (string)XSharp.RT.Functions.__InternalSend(this.Owner, "ZistiTimeStamp");

		// There is no column list: values go in as stamp, KS, Rozdel, Meno, Funkcia, DatPlatOd,
		// DatPlatDo, and SQL assigns them to the table's columns by position.
		cString = "INSERT into " + NazovTabulky + " Values (";
		if (XSharp.RT.Functions.Len(cStamp) != 0)
		{
			cString += "'" + SqlText(cStamp) + "',";
		}
		else
		{
			// Without a stamp from the owner, the database's current timestamp, converted to a
			// 24-character string, fills the first value.
			cString += "Convert(Char(24),current_timestamp,113),";
		}
		cString += "'" + SqlText(cKS) + "'," + SqlNumber(cRozdel) + ",'" + SqlText(cMeno) + "','" +
			SqlText(cFunkcia) + "','" + cDatPlatOd + "','" + cDatPlatDo + "'";
		cString += ")";

		lSuccess = (bool)XSharp.RT.Functions.__InternalSend(this.Owner, "StmtExec", cString);

		// On failure the owner's transaction is rolled back and an empty string is returned, which
		// Rôzne_Nová_veta treats as failure.
		if (!lSuccess)
		{
			XSharp.RT.Functions.__InternalSend(this.Owner, "Rollback");
			return "";
		}
		else
		{
			return cStamp;
		}
	}
	/////////////////////////////////////////////////////////////////////////////////////////////
	[XSharp.Internal.ClipperCallingConvention(new string[] { })]
	public virtual __Usual TableUpdate(params __Usual[] args)
	{
		bool lSuccess;
		string cString;
		string cKS = "";
		string cRozdel = "";
		string cMeno = "";
		string cFunkcia = "";
		string cDatPlatOd = "";
		string cDatPlatDo = "";

		// Unlike TableInsert, values come from the text currently in the edit controls; the two
		// dates are not trimmed.
		cKS = XSharp.Core.Functions.AllTrim((string)oDCKS.CurrentText);
		cRozdel = XSharp.Core.Functions.AllTrim((string)oDCRozdel.CurrentText);
		cMeno = XSharp.Core.Functions.AllTrim((string)oDCMeno.CurrentText);
		cFunkcia = XSharp.Core.Functions.AllTrim((string)oDCFunkcia.CurrentText);
		cDatPlatOd = (string)oDCDatPlatOd.CurrentText;
		cDatPlatDo = (string)oDCDatPlatDo.CurrentText;

		if (XSharp.RT.Functions.Len(cRozdel) == 0)
		{
			cRozdel = "NULL";
		}
		// An untouched date control gives the blank mask text, which is stored as an empty string.
		if (XSharp.RT.Functions.__StringEquals(cDatPlatOd, "  .  .    "))
		{
			cDatPlatOd = "";
		}
		if (XSharp.RT.Functions.__StringEquals(cDatPlatDo, "  .  .    "))
		{
			cDatPlatDo = "";
		}

		// The row to change is found by the stamp of the browser's current row, the same row
		// NaplnOkno loaded.
		string cStamp = (string)XSharp.RT.Functions.IVarGet(__Usual.ToObject(XSharp.RT.Functions.IVarGet(oAktBrowser, "Server")), "tmst");

		cString = "UPDATE " + NazovTabulky + " SET";
		cString += " KS='" + SqlText(cKS) + "'";
		cString += ",Rozdel=" + SqlNumber(cRozdel);
		cString += ",Meno='" + SqlText(cMeno) + "'";
		cString += ",Funkcia='" + SqlText(cFunkcia) + "'";
		cString += ",DatPlatOd='" + SqlText(cDatPlatOd) + "'";
		cString += ",DatPlatDo='" + SqlText(cDatPlatDo) + "'";
		cString += " WHERE tmst='" + SqlText(cStamp) + "'";

		lSuccess = (bool)XSharp.RT.Functions.__InternalSend(this.Owner, "StmtExec", cString);

		// On failure BolaZmena stays set, which keeps _Dopredu, _Späť and OK on the current row.
		if (!lSuccess)
		{
			XSharp.RT.Functions.__InternalSend(this.Owner, "Rollback");
		}
		else
		{
			XSharp.RT.Functions.__InternalSend(this.Owner, "Commit");
			BolaZmena = false;
		}

		return __Usual._NIL;
	}
	/////////////////////////////////////////////////////////////////////////////////////////////
	[XSharp.Internal.ClipperCallingConvention(new string[] { })]
	public virtual __Usual TableDelete(params __Usual[] args)
	{
		string cString = "";
		string Stamp = "";
		string StampNext = "";
		bool lSuccess;

		VO.TextBox oBox = new VO.TextBox(this.Owner, "Vymazanie", "Skutocne chceš vymazať ?");
		oBox.Type = MB_YESNO + MB_ICONQUESTION;
		// Nothing is deleted unless the user answers Yes.
		if (__Usual.__InexactNotEquals(oBox.Show(), IDYES))
		{
			return __Usual._NIL;
		}

		// The stamp of the row to delete is read before the server moves.
		Stamp = (string)XSharp.RT.Functions.IVarGet(__Usual.ToObject(this.Server), "tmst");
		// prejit aby "stal" na dalsi zanam
		XSharp.RT.Functions.__InternalSend(this.Server, "skip");
		// If a next row exists, its stamp is kept and the server steps back. After the last row,
		// the literal "EOF" is passed to ReOpen as the position instead.
		if (!(bool)XSharp.RT.Functions.IVarGet(__Usual.ToObject(this.Server), "EOF"))
		{
			StampNext = (string)XSharp.RT.Functions.IVarGet(__Usual.ToObject(this.Server), "tmst");
			XSharp.RT.Functions.__InternalSend(this.Server, "skip", -1);
		}
		else
		{
			StampNext = "EOF";
		}

		cString = "DELETE from " + NazovTabulky + " where tmst='";

		cString += SqlText(Stamp) + "'";

		lSuccess = (bool)XSharp.RT.Functions.__InternalSend(this.Owner, "StmtExec", cString);
		if (!lSuccess)
		{
			XSharp.RT.Functions.__InternalSend(this.Owner, "Rollback");
			return __Usual._NIL;
		}
		else
		{
			XSharp.RT.Functions.__InternalSend(this.Owner, "Commit");

			// When the server reports zero rows, nothing is reopened and the window closes through
			// _Návrat instead.
			if (__Usual.__InexactEquals(XSharp.RT.Functions.IVarGet(__Usual.ToObject(this.Server), "RecCount"), 0))
			{
				this._Návrat();
				return __Usual._NIL;
			}
			this.ReOpen(__Usual._NIL, StampNext);
			return __Usual._NIL;
		}
	}
	/////////////////////////////////////////////////////////////////////////////////////////////
	[XSharp.Internal.ClipperCallingConvention(new string[] { })]
	public virtual __Usual EnableControls(params __Usual[] args)
	{
		// Called by Rôzne_Oprava on a new edit form; it clears ReadOnly on all six edit controls.
		oDCKS.ReadOnly = false;
		oDCRozdel.ReadOnly = false;
		oDCMeno.ReadOnly = false;
		oDCFunkcia.ReadOnly = false;
		oDCDatPlatOd.ReadOnly = false;
		oDCDatPlatDo.ReadOnly = false;

		return __Usual._NIL;
	}

	[XSharp.Internal.ClipperCallingConvention(new string[] { "oOwner", "oSource", "nResourceID", "uExtra" })]
	public W_CisFinKon(params __Usual[] args) : base(args)
	{
		// Binds six data columns and their labelled edit controls by name, sets the browse
		// caption, then passes the same args to PostInit, which decides the mode.
		oDBKS = new VO.DataColumn(this, "KS", "KS");
		oDBRozdel = new VO.DataColumn(this, "Rozdel", "Rozdel");
		oDBMeno = new VO.DataColumn(this, "Meno", "Meno");
		oDBFunkcia = new VO.DataColumn(this, "Funkcia", "Funkcia");
		oDBDatPlatOd = new VO.DataColumn(this, "DatPlatOd", "DatPlatOd");
		oDBDatPlatDo = new VO.DataColumn(this, "DatPlatDo", "DatPlatDo");
		oDCTXT_KS = new VO.FixedText(this, "TXT_KS", "KS:");
		oDCKS = new VO.SingleLineEdit(this, "KS");
		oDCTXT_Rozdel = new VO.FixedText(this, "TXT_Rozdel", "Rozdel:");
		oDCRozdel = new VO.SingleLineEdit(this, "Rozdel");
		oDCTXT_Meno = new VO.FixedText(this, "TXT_Meno", "Meno:");
		oDCMeno = new VO.SingleLineEdit(this, "Meno");
		oDCTXT_Funkcia = new VO.FixedText(this, "TXT_Funkcia", "Funkcia:");
		oDCFunkcia = new VO.SingleLineEdit(this, "Funkcia");
		oDCTXT_DatPlatOd = new VO.FixedText(this, "TXT_DatPlatOd", "DatPlatOd:");
		oDCDatPlatOd = new VO.SingleLineEdit(this, "DatPlatOd");
		oDCTXT_DatPlatDo = new VO.FixedText(this, "TXT_DatPlatDo", "DatPlatDo:");
		oDCDatPlatDo = new VO.SingleLineEdit(this, "DatPlatDo");
		Caption = "[[Číselník-VZN]";
		PostInit(args);
	}
}
