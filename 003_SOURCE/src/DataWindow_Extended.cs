/*
 * Adds menu actions to a data window that work on the column or edit control that has focus:
 * filtering, ordering, searching, summing, bulk filling, record navigation, printing and returning
 * to the main list. Most actions take the field name from the browser's current column in browse
 * view, or from pFokusMenoDBFPrem, which EditFocusChange keeps current. They preset G_BUTTON to
 * "END", show a dialog, and read G_BUTTON and the condition globals after show returns. The result
 * is stored as SQL text in shared globals such as UnicavoFilter, EvidFilter, VymercFilter or
 * SQL_BYORDER, and the window is usually closed and reopened through the owner, with the caption
 * choosing the reopen path. StavRiadok rebuilds the caption from its bracketed prefix, and ReOpen
 * re-runs the server's SQL and moves to a record.
 */
using System;
using XSharp;
using TELNEREL;
using static KODYGlobal.Functions;
using RT = XSharp.RT.Functions;
using Core = XSharp.Core.Functions;

/// <summary>
/// Nearly every call to collaborators goes through late-bound Send, Get and IVarGet, so a
/// misspelled method or member name fails only at run time.
/// </summary>
public class DataWindow_Extended : VO.DataWindow
{
	/// <summary>
	/// Info codes for the server's FIELDInfo: code 2 returns the field's type letter (compared with
	/// "C", "N", "L") and code 3 returns its length.
	/// </summary>
	private const int DBS_TYPE = 2;
	private const int DBS_LEN = 3;
	/// <summary>
	/// Message box style flags added together (0x4 + 0x20 = 0x24) for the Vyplň confirmation; IDYES
	/// is the value show returns for the Yes button.
	/// </summary>
	private const int MB_YESNO = 0x4;
	private const int MB_ICONQUESTION = 0x20;
	private const int IDYES = 6;

	/// <summary>
	/// Shared NIL value used both as the default for missing arguments and as the "nothing" return
	/// of the actions.
	/// </summary>
	private static readonly __Usual NIL = __Usual._NIL;
	/// <summary>
	/// Symbols compared with CurrentView and passed to ViewAs to switch between browse and form
	/// view.
	/// </summary>
	private static readonly __Symbol symBrowseView = new __Symbol("BROWSEVIEW");
	private static readonly __Symbol symFormView = new __Symbol("FORMVIEW");
	/// <summary>
	/// Column symbol used by _Návrat to read the current record's key.
	/// </summary>
	private static readonly __Symbol symRodcis = new __Symbol("RODCIS");

	/// <summary>
	/// Passes every Clipper-style argument unchanged to the base data window.
	/// </summary>
	[XSharp.Internal.ClipperCallingConvention(new string[] { "oOwner", "oSource", "nResourceID", "nDialogStyle" })]
	public DataWindow_Extended(params __Usual[] h) : base(h)
	{
	}

	/// <summary>
	/// CurrentView is cast to a symbol, so a view that is neither symbol makes both IsBrowseView
	/// and IsFormView false.
	/// </summary>
	private bool IsBrowseView => (__Symbol)CurrentView == symBrowseView;

	private bool IsFormView => (__Symbol)CurrentView == symFormView;

	/// <summary>
	/// Lets callers omit trailing arguments: a null array or an index past the end yields NIL. For
	/// example, PridajColumn called with four values gets NIL for right.
	/// </summary>
	private static __Usual Arg(__Usual[] h, int index) => h != null && h.Length > index ? h[index] : NIL;

	private static __Usual Obj(object o) => new __Usual(o);

	private static __Usual Send(__Usual target, string method, params __Usual[] args) => RT.Send(target, method, args);

	private static __Usual Get(__Usual target, string name) => RT.IVarGet(__Usual.ToObject(target), name);

	/// <summary>
	/// Uses the runtime's Clipper-style (=) comparison instead of exact equality. Every caption and
	/// value test in this class goes through it.
	/// </summary>
	private static bool Eq(__Usual left, __Usual right) => __Usual.__InexactEquals(left, right);

	/// <summary>
	/// Example: "[Evid. poplatníkov]" with length 5 gives "[EVID", which is the form the caption
	/// prefix tests compare against.
	/// </summary>
	private static string UpperPrefix(__Usual text, int length) => Core.Upper(RT.SubStr(text, 1, length));

	/// <summary>
	/// A blank or whitespace-only current filter is replaced; otherwise the condition is ANDed on.
	/// For example, "a=1" and "b=2" give "a=1 and b=2".
	/// </summary>
	private static string JoinFilter(string current, string condition)
		=> string.IsNullOrEmpty(Core.AllTrim(current)) ? condition : current + " and " + condition;

	/// <summary>
	/// Any view other than browse falls back to the name of the last focused edit control.
	/// </summary>
	private __Usual FieldName()
		=> IsBrowseView ? Get(Get(Browser, "CurrentColumn"), "Name") : (__Usual)pFokusMenoDBFPrem;

	// otvori znova okno dolocene podmienkou, alebo cele
	private void ReopenPoplatok(bool isBrowse)
	{
		// If the shell recognizes the lowercased first G_FORMAT entry, the window is reopened
		// through OpenObjekt; otherwise through OpenPoplatokOkno. In both cases isBrowse keeps the
		// view mode the user had.
		if ((bool)Send(Obj(oShellOkno), "JeObjekt", Core.Lower((string)G_FORMAT[0])))  // ROZPOCET
			Send(Owner, "OpenObjekt", NIL, NIL, true, NIL, isBrowse);
		else
			Send(Owner, "OpenPoplatokOkno", NIL, NIL, true, NIL, isBrowse);
	}

	/// <summary>
	/// Sends the status-line refresh to the window that owns the server's table: EVIDPOPL goes to
	/// oEvidOkno, the uppercased G_VYMERC name goes to oVymerOkno, and anything else refreshes this
	/// window's own caption.
	/// </summary>
	private void AktualizujStav()
	{
		if (Eq(Get(Server, "name"), "EVIDPOPL"))
			Send(Obj(oEvidOkno), "StavRiadok");
		else if (Eq(Get(Server, "name"), Core.Upper(G_VYMERC)))
			Send(Obj(oVymerOkno), "StavRiadok");
		else
			StavRiadok();
	}

	/*
		Aktivacia gridu pre jeden stlpec
		plist   - listview
		symname - symbol - specificka HyperLabel, napr.#MENO
		dlzka   - cislo, sirka stlpca
		caption - text hlavicky
		right   - zarovnanie vpravo
	*/
	[XSharp.Internal.ClipperCallingConvention(new string[] { "plist", "symname", "dlzka", "caption", "right" })]
	public virtual __Usual PridajColumn(params __Usual[] h)
	{
		// Any argument left out arrives as NIL through Arg.
		__Usual plist = Arg(h, 0);
		__Usual symname = Arg(h, 1);
		__Usual dlzka = Arg(h, 2);
		__Usual caption = Arg(h, 3);
		__Usual right = Arg(h, 4);
		// A missing right flag becomes false so the bool cast below doesn't fail on NIL.
		if (Eq(right, NIL)) { right = false; }
		VO.ListViewColumn column = new VO.ListViewColumn();
		column.NameSym = symname;
		column.Width = dlzka;
		column.Caption = caption;
		if ((bool)right)
		{
			// Alignment 1 right-aligns the column; otherwise the column keeps the ListViewColumn
			// default.
			column.Alignment = 1;
		}
		Send(plist, "addColumn", Obj(column));

		// Returns this window, so several columns can be added one after another on the same
		// caller.
		return Obj(this);
	}

	[XSharp.Internal.ClipperCallingConvention(new string[] { "p_caption" })]
	public virtual __Usual _Filter(params __Usual[] h)
	{
		// With no caption argument the window's own caption is used, and that caption decides
		// which reopen branch runs below.
		__Usual pCaption = Arg(h, 0);
		__Usual ok = true;
		// Captured before any EndWindow so the reopened window keeps browse or form view.
		bool lIsBrowse = IsBrowseView;
		__Usual cCaption = !Eq(pCaption, NIL) ? pCaption : (__Usual)Caption;

		// PodmFilter starts as the bare field name. After the dialog it is compared with the
		// marker "_Zrus_filter", otherwise it is used as the SQL condition.
		PodmFilter = (string)FieldName();
		// Preset so that closing the dialog without a choice leaves "END" and the method returns
		// false.
		G_BUTTON = "END";
		oFilterOkno = new FilterOkno(Owner, cCaption);
		SG_TYPE = (string)Send(Server, "FIELDInfo", DBS_TYPE, PodmFilter);
		SG_LEN = (uint)Send(Server, "FIELDInfo", DBS_LEN, PodmFilter);
		// Kept as a usual, separate from SG_LEN, so it can be set to 0 for a NIL value and skip
		// the date test.
		__Usual fieldLen = Send(Server, "FIELDInfo", DBS_LEN, PodmFilter);

		__Usual lp_value = Send(Server, "FIELDGET", PodmFilter);
		// A NIL field value is treated as an empty character field of length 0, so the dialog gets
		// "" and the date branch can't match.
		if (Eq(lp_value, NIL))
		{
			lp_value = "";
			SG_TYPE = "C";
			fieldLen = 0;
		}
		// A 10-character text field whose current value converts to a non-empty date with CToD is
		// filtered as a date: SQL Server style 103 reads day/month/year text.
		if (SG_TYPE == "C" && Eq(fieldLen, 10) && !RT.Empty(RT.CToD((string)lp_value)))
		{
			SG_TYPE = "D";
			PodmFilter = " convert(datetime," + PodmFilter + ",103)";
			Send(Obj(oFilterOkno), "SetText", lp_value);
		}
		else if (SG_TYPE == "C")
		{
			Send(Obj(oFilterOkno), "SetText", lp_value);
		}
		else if (SG_TYPE == "N")
		{
			Send(Obj(oFilterOkno), "SetText", RT.Str(lp_value));
		}
		else if (SG_TYPE == "L")
		{
			// Logical fields are wrapped in LTOC(...), and the dialog is seeded with the LTOC text
			// of the current value.
			PodmFilter = "LTOC(" + PodmFilter + ")";
			Send(Obj(oFilterOkno), "SetText", Core.LTOC((bool)lp_value));
		}
		else
		{
			// Any type letter other than C, N or L stops here with false before the dialog opens.
			Send(Owner, "WarningMessage", SG_TYPE, "Neplatný typ poľa");
			return false;
		}
		Send(Obj(oFilterOkno), "show");

		// A statement left in UpdateFilter after the dialog is run through the shell first. On
		// failure it is rolled back and the method returns NIL; on success it is committed.
		// UpdateFilter is cleared either way.
		if (RT.Len(UpdateFilter) != 0)
		{
			ok = Send(Obj(oShellOkno), "StmtExec", UpdateFilter);
			if (!(bool)ok)
			{
				UpdateFilter = "";
				Send(Obj(oShellOkno), "Rollback");
				return NIL;
			}
			Send(Obj(oShellOkno), "Commit");
			UpdateFilter = "";
		}

		if (G_BUTTON == "END")
		{
			return false;
		}

		// The same caption dispatch runs in three blocks: clear, append and replace. Journal
		// captions reopen through oEvidOkno and return NIL. [EVID and [CELK only set their own
		// filter and clear the other, without closing. Auxiliary windows (JePomocna not empty)
		// reopen in place. "[[" captions close and reopen through OpenPomSQL. Anything else closes
		// and goes through ReopenPoplatok.
		if (PodmFilter == "_Zrus_filter")
		{
			if (Eq(cCaption, "[Žurnál adries]"))
			{
				Send(Obj(oHodinyOkno), "Info", "Index", PodmFilter);
				EndWindow(true);
				UnicavoFilter = "";
				Send(Obj(oEvidOkno), "Rôzne_Žurnál_adries");
				Send(Obj(oHodinyOkno), "hide");
				return NIL;
			}
			if (Eq(cCaption, "[Žurnál práce]"))
			{
				Send(Obj(oHodinyOkno), "Info", "Index", PodmFilter);
				EndWindow(true);
				UnicavoFilter = "";
				Send(Obj(oEvidOkno), "Rôzne_Žurnál_práce");
				Send(Obj(oHodinyOkno), "hide");
				return NIL;
			}
			if (RT.__StringEquals(UpperPrefix(cCaption, 5), "[EVID"))
			{
				EvidFilter = "";
				VymercFilter = "";
				return true;
			}
			if (RT.__StringEquals(UpperPrefix(cCaption, 5), "[CELK"))
			{
				VymercFilter = "";
				EvidFilter = "";
				return true;
			}
			// JePomocna is tested before the "[[" prefix, so an auxiliary window whose caption
			// starts with "[[" reopens in place instead of through OpenPomSQL.
			if (!RT.Empty(Send(Owner, "JePomocna", cCaption)))
			{
				UnicavoFilter = "";
				Send(Obj(oHodinyOkno), "Info", "Zruš", "filter");
				Send(Owner, "ReopenOkno", Obj(this), Get(Server, "rodcis"));
				Send(Obj(oHodinyOkno), "hide");
				return true;
			}
			if (RT.__StringEquals(UpperPrefix(cCaption, 2), "[["))
			{
				UnicavoFilter = "";
				Send(Obj(oHodinyOkno), "Info", "Zruš", "filter");
				EndWindow(true);           		   // windows je robene nad UHRADY
				Send(Owner, "OpenPomSQL", FORMATNAME);
				Send(Obj(oHodinyOkno), "hide");
				return true;
			}
			UnicavoFilter = "";
			Send(Obj(oHodinyOkno), "Info", "Zruš", "filter");
			EndWindow(true);
			ReopenPoplatok(lIsBrowse);
			Send(Obj(oHodinyOkno), "hide");
			return true;
		}

		// The append branch combines the new condition with the existing one through JoinFilter;
		// the block after it replaces the filter.
		if (G_BUTTON == "_Pridaj_filter")
		{
			if (Eq(cCaption, "[Žurnál adries]"))
			{
				Send(Obj(oHodinyOkno), "Info", "Index", PodmFilter);
				EndWindow(true);
				UnicavoFilter = JoinFilter(UnicavoFilter, PodmFilter);
				Send(Obj(oEvidOkno), "Rôzne_Žurnál_adries");
				Send(Obj(oHodinyOkno), "hide");
				return NIL;
			}
			if (Eq(cCaption, "[Žurnál práce]"))
			{
				Send(Obj(oHodinyOkno), "Info", "Index", PodmFilter);
				EndWindow(true);
				UnicavoFilter = JoinFilter(UnicavoFilter, PodmFilter);
				Send(Obj(oEvidOkno), "Rôzne_Žurnál_práce");
				Send(Obj(oHodinyOkno), "hide");
				return NIL;
			}
			if (RT.__StringEquals(UpperPrefix(cCaption, 5), "[EVID"))
			{
				// Only the EVID and CELK filters are trimmed before joining; UnicavoFilter takes
				// PodmFilter as it is.
				EvidFilter = JoinFilter(EvidFilter, Core.AllTrim(PodmFilter));
				VymercFilter = "";
				return true;
			}
			if (RT.__StringEquals(UpperPrefix(cCaption, 5), "[CELK"))
			{
				VymercFilter = JoinFilter(VymercFilter, Core.AllTrim(PodmFilter));
				EvidFilter = "";
				return true;
			}
			if (!RT.Empty(Send(Owner, "JePomocna", cCaption)))
			{
				Send(Obj(oHodinyOkno), "Info", "Filter", " ");
				UnicavoFilter = JoinFilter(UnicavoFilter, PodmFilter);
				Send(Owner, "ReopenOkno", Obj(this), Get(Server, "rodcis"));
				Send(Obj(oHodinyOkno), "hide");
				return true;
			}
			if (RT.__StringEquals(UpperPrefix(cCaption, 2), "[["))
			{
				UnicavoFilter = JoinFilter(UnicavoFilter, PodmFilter);
				Send(Obj(oHodinyOkno), "Info", "Filter", " ");
				EndWindow(true);           		   // windows je robene nad UHRADY
				Send(Owner, "OpenPomSQL", FORMATNAME);
				Send(Obj(oHodinyOkno), "hide");
				return true;
			}
			UnicavoFilter = JoinFilter(UnicavoFilter, PodmFilter);
			Send(Obj(oHodinyOkno), "Info", "Filter", " ");
			EndWindow(true);
			ReopenPoplatok(lIsBrowse);
			Send(Obj(oHodinyOkno), "hide");
			return true;
		}

		// Neither clear nor append was chosen, so the dialog's condition replaces the existing
		// filter outright.
		if (Eq(cCaption, "[Žurnál adries]"))
		{
			Send(Obj(oHodinyOkno), "Info", "Index", PodmFilter);
			EndWindow(true);
			UnicavoFilter = PodmFilter;
			Send(Obj(oEvidOkno), "Rôzne_Žurnál_adries");
			Send(Obj(oHodinyOkno), "hide");
			return NIL;
		}
		if (Eq(cCaption, "[Žurnál práce]"))
		{
			Send(Obj(oHodinyOkno), "Info", "Index", PodmFilter);
			EndWindow(true);
			UnicavoFilter = PodmFilter;
			Send(Obj(oEvidOkno), "Rôzne_Žurnál_práce");
			Send(Obj(oHodinyOkno), "hide");
			return NIL;
		}
		if (RT.__StringEquals(UpperPrefix(cCaption, 5), "[EVID"))
		{
			EvidFilter = Core.AllTrim(PodmFilter);
			VymercFilter = "";
			return true;
		}
		if (RT.__StringEquals(UpperPrefix(cCaption, 5), "[CELK"))
		{
			VymercFilter = Core.AllTrim(PodmFilter);
			EvidFilter = "";
			return true;
		}
		if (!RT.Empty(Send(Owner, "JePomocna", cCaption)))
		{
			Send(Obj(oHodinyOkno), "Info", "Filter", " ");
			UnicavoFilter = PodmFilter;
			Send(Owner, "ReopenOkno", Obj(this), Get(Server, "rodcis"));
			Send(Obj(oHodinyOkno), "hide");
			return true;
		}
		if (RT.__StringEquals(UpperPrefix(cCaption, 2), "[["))
		{
			UnicavoFilter = PodmFilter;
			Send(Obj(oHodinyOkno), "Info", "Filter", " ");
			EndWindow(true);           		   // windows je robene nad UHRADY
			Send(Owner, "OpenPomSQL", FORMATNAME);
			Send(Obj(oHodinyOkno), "hide");
			return true;
		}
		UnicavoFilter = PodmFilter;
		Send(Obj(oHodinyOkno), "Info", "Filter", " ");
		EndWindow(true);
		ReopenPoplatok(lIsBrowse);
		Send(Obj(oHodinyOkno), "hide");
		return true;
	}

	[XSharp.Internal.ClipperCallingConvention(new string[] { })]
	public virtual __Usual _Hľadaj(params __Usual[] h)
	{
		__Usual lValue = NIL;
		// Record number saved so the cursor can go back to it when nothing matches.
		__Usual toho = Get(Server, "RecNo");
		bool ok = true;

		if (IsBrowseView)
		{
			// If the view is neither browse nor form, PodmHladaj keeps the condition from the
			// previous search.
			PodmHladaj = (string)Get(Get(Browser, "CurrentColumn"), "Name");			// nazov atributu
		}
		else if (IsFormView)
		{
			PodmHladaj = pFokusMenoDBFPrem;
		}
		// PodmMeno keeps the bare field name before a logical field's condition is wrapped in LTOC
		// below. _Pokračuj relies on this name being part of PodmHladaj.
		PodmMeno = PodmHladaj;

		G_BUTTON = "END";
		oHladajOkno = new HladajOkno(Obj(this));
		SG_TYPE = (string)Send(Server, "FIELDInfo", DBS_TYPE, PodmHladaj);
		SG_LEN = (uint)Send(Server, "FIELDInfo", DBS_LEN, PodmHladaj);
		__Usual lp_value = Send(Server, "FIELDGET", PodmHladaj);
		if (SG_TYPE == "C")
		{
			Send(Obj(oHladajOkno), "SetText", lp_value);
		}
		else if (SG_TYPE == "N")
		{
			Send(Obj(oHladajOkno), "SetText", RT.Str(lp_value));
		}
		else if (SG_TYPE == "L")
		{
			PodmHladaj = "LTOC(" + PodmHladaj + ")";
			Send(Obj(oHladajOkno), "SetText", Core.LTOC((bool)lp_value));
		}
		else
		{
			WarningMessage(SG_TYPE, "Neplatný typ poľa");
			return NIL;
		}
		Send(Obj(oHladajOkno), "show");
		// "BAD" from the dialog means the condition was rejected there; "END" means the dialog was
		// closed.
		if (G_BUTTON == "BAD")
		{
			WarningMessage(PodmHladaj, "Chybná podmienka");
			return NIL;
		}
		if (G_BUTTON == "END")           // koniec cyklu hladania
		{
			return NIL;
		}
		try
		{
			// Creates a memory variable named after the field and holding the current value, so
			// the macro condition can refer to the field by name. Evaluating it once on the
			// current record checks that it compiles and returns a logical.
			RT.MAssign(PodmMeno, Send(Server, "FIELDGET", PodmMeno));
			lValue = RT.Evaluate(PodmHladaj);
		}
		catch (Exception)
		{
			ok = false;
			TELNEREL.Functions.OZT("Hľadaj", "Podmienka hľadania je chybne nastavená");
		}
		if (!ok)
		{
			return NIL;
		}
		if (RT.ValType(lValue) != "L")
		{
			TELNEREL.Functions.OZT("Hľadaj", "Podmienka hľadania je chybne nastavená");
			return NIL;
		}

		// With exactly one record there is no scan: only that record is tested and the cursor
		// stays put.
		if (Eq(Get(Server, "RecCount"), 1))
		{
			RT.MAssign(PodmMeno, Send(Server, "FIELDGET", PodmMeno));
			if (!(bool)RT.Evaluate(PodmHladaj))
			{
				WarningMessage(PodmHladaj, "Veta sa nenašla");
			}
			return NIL;
		}

		Send(Obj(oInfoOkno), "info", "Hľadaj", PodmHladaj);
		Send(Server, "GoTop");
		// Notifications are suspended during the scan and reset after it. The scan always starts
		// at GoTop and stops on the first record where the condition is true, or at EOF.
		Send(Server, "SuspendNotification");
		while (!(bool)Get(Server, "EOF"))
		{
			RT.MAssign(PodmMeno, Send(Server, "FIELDGET", PodmMeno));
			if ((bool)RT.Evaluate(PodmHladaj))
			{
				break;
			}
			Send(Server, "skip");
		}
		Send(Server, "ResetNotification");
		Send(Obj(oInfoOkno), "hide");
		if ((bool)Get(Server, "EOF"))
		{
			WarningMessage(PodmHladaj, "Veta sa nenašla");
			// Not found: the cursor goes back to the record that was current before the search.
			Send(Server, "GoTo", toho);						// spat na povodnu vetu
		}

		// Steps back one record and then forward one. If the step back hits BOF (the match is the
		// first record), it steps forward and then back instead.
		Send(Server, "skip", -1);

		if (!(bool)Get(Server, "BOF"))
		{
			Send(Server, "skip");
		}
		else
		{
			Send(Server, "skip");
			Send(Server, "skip", -1);
		}
		AktualizujStav();                // scroluje
		return NIL;
	}

	[XSharp.Internal.ClipperCallingConvention(new string[] { "p_caption" })]
	public virtual __Usual _Index(params __Usual[] h)
	{
		__Usual pCaption = Arg(h, 0);
		bool lIsBrowse = IsBrowseView;
		__Usual cCaption = !Eq(pCaption, NIL) ? pCaption : (__Usual)Caption;

		// Previous order kept so that "_Pridaj_index" can put the new column after it.
		__Usual lc_sort = PodmTried;
		if (lIsBrowse)
		{
			PodmTried = (string)Get(Get(Browser, "CurrentColumn"), "Name");
		}
		else
		{
			PodmTried = pFokusMenoDBFPrem;
		}

		SG_TYPE = (string)Send(Server, "FIELDInfo", DBS_TYPE, PodmTried);
		__Usual fieldLen = Send(Server, "FIELDInfo", DBS_LEN, PodmTried);
		__Usual lValue = Send(Server, "FIELDGET", PodmTried);

		// Same date detection as _Filter: 10-character text holding a date sorts through
		// convert(datetime, ..., 103).
		if (SG_TYPE == "C" && Eq(fieldLen, 10) && !RT.Empty(RT.CToD((string)lValue)))
		{
			// datum ulozeny ako character
			PodmTried = "convert(datetime," + PodmTried + ",103)";
			SG_TYPE = "D";
		}
		G_BUTTON = "END";
		oIndexOkno = new IndexOkno(Obj(oShellOkno));
		Send(Obj(oIndexOkno), "SetText");
		Send(Obj(oIndexOkno), "show");

		if (G_BUTTON == "END")            	// ukoncenie okna
		{
			return false;
		}

		// Clearing the order empties both SQL_BYORDER and PodmTried before the caption dispatch.
		// The journal branches therefore send an empty index text.
		if (PodmTried == "_Zrus_index")
		{
			SQL_BYORDER = "";
			PodmTried = "";
			if (Eq(cCaption, "[Žurnál adries]"))
			{
				Send(Obj(oHodinyOkno), "Info", "Index", PodmTried);
				EndWindow(true);
				Send(Obj(oEvidOkno), "Rôzne_Žurnál_adries");
				Send(Obj(oHodinyOkno), "hide");
				return NIL;
			}
			if (Eq(cCaption, "[Žurnál práce]"))
			{
				Send(Obj(oHodinyOkno), "Info", "Index", PodmTried);
				EndWindow(true);
				Send(Obj(oEvidOkno), "Rôzne_Žurnál_práce");
				Send(Obj(oHodinyOkno), "hide");
				return NIL;
			}
			// The EVID list needs no further action here; the method only reports true.
			if (Eq(cCaption, "[Evid. poplatníkov]"))
			{
				return true;
			}
			if (Eq(cCaption, "[Celkový výmer]"))
			{
				SQL_VYMERORDER = "";
				return true;
			}
			if (!RT.Empty(Send(Owner, "JePomocna", cCaption)))
			{
				Send(Obj(oHodinyOkno), "Info", "Index", "Zruš index");
				Send(Owner, "ReopenOkno", Obj(this), Get(Server, "rodcis"));
				Send(Obj(oHodinyOkno), "hide");
				return NIL;
			}
			if (Eq(cCaption, "[["))
			{
				Send(Obj(oHodinyOkno), "Info", "Index", PodmTried);
				EndWindow(true);           		   // windows je robene nad UHRADY
				Send(Owner, "OpenPomSQL", FORMATNAME);
				Send(Obj(oHodinyOkno), "hide");
				return NIL;
			}
			Send(Obj(oHodinyOkno), "Info", "Index", "Zruš index");
			EndWindow(true);
			ReopenPoplatok(lIsBrowse);
			Send(Obj(oHodinyOkno), "hide");
			return NIL;
		}

		if (RT.__StringEquals(Core.Upper(PodmTried), "ULICA"))
		{
			// Sorting by street uses the first word, then the trimmed name left-padded with dots
			// to 32 characters. For example, an 8-character street gets 24 dots in front.
			PodmTried = "substring(ulica,1,charindex(' ',ulica)),Replicate('.',32-Len(RTrim(ulica)))+RTrim(ulica)";
		}
		// Appends to the previous order, for example "priezvisko" then "mesto" gives
		// "priezvisko,mesto". Nothing is appended when there was no previous order, when it equals
		// the new one, or when the caption is the EVID list.
		if (G_BUTTON == "_Pridaj_index" && !Eq(cCaption, "[Evid. poplatníkov]"))
		{
			if (!RT.Empty(lc_sort) && !Eq(lc_sort, PodmTried))
			{
				PodmTried = (string)lc_sort + "," + PodmTried;
			}
		}

		SQL_BYORDER = PodmTried;			// nastavi order pre SQL

		if (Eq(cCaption, "[Žurnál adries]"))
		{
			Send(Obj(oHodinyOkno), "Info", "Index", PodmTried);
			EndWindow(true);
			Send(Obj(oEvidOkno), "Rôzne_Žurnál_adries");
			Send(Obj(oHodinyOkno), "hide");
			return NIL;
		}
		if (Eq(cCaption, "[Žurnál práce]"))
		{
			Send(Obj(oHodinyOkno), "Info", "Index", PodmTried);
			EndWindow(true);
			Send(Obj(oEvidOkno), "Rôzne_Žurnál_práce");
			Send(Obj(oHodinyOkno), "hide");
			return NIL;
		}
		// The EVID list keeps no order from this dialog; the Celkový výmer list moves it into
		// SQL_VYMERORDER and clears the general order.
		if (Eq(cCaption, "[Evid. poplatníkov]"))
		{
			SQL_BYORDER = "";
			PodmTried = "";
			return true;
		}
		if (Eq(cCaption, "[Celkový výmer]"))
		{
			SQL_BYORDER = "";
			SQL_VYMERORDER = PodmTried;
			PodmTried = "";
			return true;
		}
		if (!RT.Empty(Send(Owner, "JePomocna", cCaption)))
		{
			Send(Obj(oHodinyOkno), "Info", "Index", PodmTried);
			Send(Owner, "ReopenOkno", Obj(this), Get(Server, "rodcis"));
			Send(Obj(oHodinyOkno), "hide");
			return NIL;
		}
		if (Eq(cCaption, "[["))     // len pre Uhrady
		{
			Send(Obj(oHodinyOkno), "Info", "Index", PodmTried);
			EndWindow(true);           		   // windows je robene nad UHRADY
			Send(Owner, "OpenPomSQL", FORMATNAME);           // pre UHRADY !!!
			Send(Obj(oHodinyOkno), "hide");
			return NIL;
		}
		Send(Obj(oHodinyOkno), "Info", "Index", PodmTried);
		EndWindow(true);
		ReopenPoplatok(lIsBrowse);
		Send(Obj(oHodinyOkno), "hide");
		return NIL;
	}

	[XSharp.Internal.ClipperCallingConvention(new string[] { })]
	public virtual __Usual _Návrat(params __Usual[] h)
	{
		int rodcis;
		string cIsOkno = "";
		SQL_BYORDER = "";                               // pre pripad otvorenia okna EVIDPOPL
		oAktualneOkno = null;
		// Key of the current record, used below for the instalment update. A value of 0 falls back
		// to G_RODCIS.
		rodcis = (int)Send(Server, "FIELDGET", symRodcis);
		cIsOkno = (string)Send(Owner, "JePomocna", Caption);
		pFokusMenoDBFPrem = "RODCIS";
		// Auxiliary and journal windows return without the record count and instalment checks
		// below.
		if (!RT.Empty(cIsOkno) || Core.At("Žurnál", (string)Caption) != 0)
		{
			// Carries the filter over when PAR_PRENOS_FILTRA and CheckBox2 are set and a filter
			// exists. EvidFilter becomes a subquery over the source table: the JePomocna result,
			// or p_zurnal / e_zurnal for journals. For example, UnicavoFilter "obec='X'" gives "
			// rodcis in (select rodcis from p_zurnal where obec='X')".
			if (PAR_PRENOS_FILTRA && (bool)RT.IVarGet(oEvidOkno, "CheckBox2") && !RT.Empty(UnicavoFilter))
			{
				if (RT.Empty(cIsOkno))
				{
					if (Core.At("Žurnál práce", (string)Caption) != 0)
					{
						cIsOkno = "p_zurnal";
					}
					else
					{
						cIsOkno = "e_zurnal";
					}
				}
				EvidFilter = " rodcis in (select rodcis from " + cIsOkno + " where " + UnicavoFilter + ")";
				Send(Obj(oShellOkno), "OpenEvidOkno");
			}
			UnicavoFilter = "";
			PodmTried = "";
			FORMATNAME = "EVIDPOPL";
			EndWindow(true);
			// NastavPrav runs only for auxiliary windows, not for journals.
			if (Core.At("Žurnál", (string)Caption) == 0)
			{
				Send(Obj(oEvidOknoBr), "NastavPrav");
			}
			return NIL;
		}
		// For other windows with CheckBox2 set, the filter carry-over uses FORMATNAME as the
		// table, and no checks are made.
		if ((bool)RT.IVarGet(oEvidOkno, "CheckBox2"))
		{
			if (PAR_PRENOS_FILTRA && !RT.Empty(UnicavoFilter))
			{
				EvidFilter = " rodcis in (select rodcis from " + FORMATNAME + " where " + UnicavoFilter + ")";
				Send(Obj(oShellOkno), "OpenEvidOkno");
			}
			UnicavoFilter = "";
			PodmTried = "";
			FORMATNAME = "EVIDPOPL";
			G_SKRATKA = "";
			EndWindow(true);
			Send(Obj(oEvidOknoBr), "NastavPrav");
			return NIL;
		}

		if (rodcis == 0)
		{
			rodcis = G_RODCIS;
		}
		// While a filter is active the window is not closed; the user is told to clear the filter
		// first.
		if (RT.Len(UnicavoFilter) != 0)
		{
			TELNEREL.Functions.OZT("Oznam", "Zruš filter");
			return NIL;
		}
		// The checks are skipped in read-only mode, or when G_ROZDEL is 0, G_DANZNEHN is set and
		// both condition globals are empty.
		bool bezKontroly = G_IbaCitanie || (G_ROZDEL == 0 && G_DANZNEHN && RT.Empty(G_PODMIENKA) && RT.Empty(G_PODMIENKAP));
		if (!bezKontroly)
		{
			// If the window's record count differs from the count stored in the dbevidpopl field
			// named by G_SKRATKA, it is updated. -1 is stored when G_DANZNEHN is off and there are
			// no records.
			if (!Eq(Get(Server, "RecCount"), Send(Obj(dbevidpopl), "FIELDGET", G_SKRATKA)))
			{
				if (!G_DANZNEHN && Eq(Get(Server, "RecCount"), 0))
				{
					Send(Obj(oEvidOknoBr), "NastavSkratka", -1);
				}
				else
				{
					Send(Obj(oEvidOknoBr), "NastavSkratka", Get(Server, "RecCount"));
				}
			}

			if (G_DANZNEHN)
			{
				// The key is passed as trimmed text. If the update fails, the user is warned, the
				// transaction is rolled back and the window stays open.
				if (!(bool)Send(Owner, "AktPocetSplatok", Core.AllTrim(RT.Str(rodcis))))    // nastavi aj POCET
				{
					WarningMessage("Chyba pri aktualizácii splátok", "Je nutný prepočet splátok !");
					Send(Owner, "Rollback");
					return NIL;
				}
			}
		}
		UnicavoFilter = "";
		PodmTried = "";
		FORMATNAME = "EVIDPOPL";
		G_SKRATKA = "";
		EndWindow(true);
		Send(Obj(oEvidOknoBr), "NastavPrav");
		return Obj(this);							// aby sa objavilo korektne - NERUSIT !!!
	}

	[XSharp.Internal.ClipperCallingConvention(new string[] { })]
	public virtual __Usual _Pokračuj(params __Usual[] h)
	{
		__Usual val = NIL;
		__Usual toho = Get(Server, "RecNo");
		bool ok = true;

		// Needs an earlier _Hľadaj: the condition must not be blank and must mention the field
		// name that search stored in PodmMeno.
		if (RT.Len(Core.AllTrim(PodmHladaj)) == 0 || Core.At(PodmMeno, PodmHladaj) == 0) 		// nie je sucastou podmienka hladania
		{
			TELNEREL.Functions.OZT("Pokračuj v hľadaní", "Podmienka hľadania nie je nastavená");
			return NIL;
		}

		// Starts one record past the current one so the record found last time isn't matched
		// again.
		Send(Server, "skip");
		if ((bool)Get(Server, "EOF"))
		{
			Send(Obj(oShellOkno), "WarningMessage", PodmHladaj, "Ďaľšia veta sa nenašla");
			Send(Server, "GoTo", toho);
			return NIL;
		}

		// Checks the condition on the new record before scanning, as _Hľadaj does.
		try
		{
			RT.MAssign(PodmMeno, Send(Server, "FIELDGET", PodmMeno));
			val = RT.Evaluate(PodmHladaj);
		}
		catch (Exception)
		{
			ok = false;
			TELNEREL.Functions.OZT("Pokračuj v hľadaní", "Podmienka hľadania je chybne nastavená");
		}
		if (!ok)
		{
			return NIL;
		}
		if (RT.ValType(val) != "L")
		{
			TELNEREL.Functions.OZT("Pokračuj v hľadaní", "Podmienka hľadania je chybne nastavená");
			return NIL;
		}

		Send(Obj(oInfoOkno), "info", "Pokračuj", PodmHladaj);
		Send(Server, "SuspendNotification");
		// Unlike _Hľadaj the scan continues from the current record, not from the top. Not found
		// returns to the starting record, and the same back-and-forth step follows.
		while (!(bool)Get(Server, "EOF"))
		{
			RT.MAssign(PodmMeno, Send(Server, "FIELDGET", PodmMeno)); // PodmMeno je v podmienke PodmHladaj
			if ((bool)RT.Evaluate(PodmHladaj))
			{
				break;
			}
			Send(Server, "skip");
		}
		Send(Server, "ResetNotification");
		Send(Obj(oInfoOkno), "Hide");

		if ((bool)Get(Server, "EOF"))
		{
			Send(Obj(oShellOkno), "WarningMessage", PodmHladaj, "Ďaľšia veta sa nenašla");
			Send(Server, "GoTo", toho);
		}
		Send(Server, "skip", -1);

		if (!(bool)Get(Server, "BOF"))
		{
			Send(Server, "skip");
		}
		else
		{
			Send(Server, "skip");
			Send(Server, "skip", -1);
		}
		AktualizujStav();
		return Obj(this);
	}

	[XSharp.Internal.ClipperCallingConvention(new string[] { })]
	public virtual __Usual _Suma(params __Usual[] h)
	{
		__Float suma = default;
		string fld = "";
		string zClause1 = "";
		string zString = "";

		PodmSuma = "";
		if (IsBrowseView)
		{
			PodmSuma = (string)Get(Get(Browser, "CurrentColumn"), "Name");			// nazov atributu
		}
		else if (IsFormView)
		{
			PodmSuma = pFokusMenoDBFPrem;
		}

		fld = PodmSuma;
		// Field spec fetched before the type check so its length can be changed and passed to the
		// sum dialog.
		object uSpec = __Usual.ToObject(Send(Server, "FieldSpec", fld));
		if (!Eq(Send(Server, "FIELDInfo", DBS_TYPE, PodmSuma), "N"))
		{
			TELNEREL.Functions.OZT("Upozornenie", "Nenumerické pole");
			return NIL;
		}

		// The display length is one more than the field length; for example, a length-8 column is
		// shown with length 9.
		Send(Obj(uSpec), "SetLength", Send(Server, "FIELDInfo", DBS_LEN, PodmSuma) + 1);
		// Builds "select PoplSuma = SUM(col) from table", adding the WHERE part that ZistiWhere
		// takes from the server's SQL, so only the rows on display are summed.
		zClause1 = "select PoplSuma = SUM(" + fld + ") from ";
		zClause1 = (string)(zClause1 + Get(Server, "NAME"));

		zString = (string)Send(Owner, "ZistiWhere", Get(Server, "SQLString"));
		Send(Owner, "ZistiOrder", Get(Server, "SQLString"));
		if (RT.Len(zString) != 0)
		{
			zClause1 = zClause1 + " where " + zString;
		}

		Send(Obj(oHodinyOkno), "info", "Suma", fld);
		object oSQLSelect = new SQLSelect_Extended(zClause1, Obj(oSpojenie1));

		Send(Obj(oSQLSelect), "execute");
		Send(Obj(oHodinyOkno), "hide");

		// With ShowSelError returning true, a NIL PoplSuma (for example SUM over no rows) leaves
		// suma at its default zero.
		if ((bool)Send(Obj(oSQLSelect), "ShowSelError", false, false))
		{
			if (!Eq(RT.IVarGet(oSQLSelect, "PoplSuma"), NIL))
			{
				suma = (__Float)RT.IVarGet(oSQLSelect, "PoplSuma");
			}
		}

		Send(Obj(oSQLSelect), "close");
		oSQLSelect = null;

		object oSumaD = new SumaDlg(Obj(this));
		Send(Obj(oSumaD), "SetText", suma, Obj(uSpec));
		Send(Obj(oSumaD), "show");

		StavRiadok();

		return Obj(this);
	}

	[XSharp.Internal.ClipperCallingConvention(new string[] { })]
	public virtual __Usual _Tlač(params __Usual[] h)
	{
		// Flag reset before the print dialog opens with this window and its caption.
		G_TLACOPRAVA = false;
		Send(Owner, "OpenTlacSQL", Caption, Obj(this));
		return Obj(this);
	}

	[XSharp.Internal.ClipperCallingConvention(new string[] { "oEditFocusChangeEvent" })]
	public override __Usual EditFocusChange(params __Usual[] h)
	{
		__Usual oEditFocusChangeEvent = Arg(h, 0);
		// Base handling runs first. Only focus gained records the control name, so form-view
		// actions use the last control entered.
		base.EditFocusChange(oEditFocusChangeEvent);
		if ((bool)Get(oEditFocusChangeEvent, "GotFocus"))
		{
			pFokusMenoDBFPrem = (string)Get(oEditFocusChangeEvent, "Name");
		}
		return NIL;
	}

	[XSharp.Internal.ClipperCallingConvention(new string[] { })]
	public virtual __Usual Rôzne_Dopredu(params __Usual[] h)
	{
		// Steps one record forward and returns focus to the browser in browse view.
		Send(Server, "Skip");
		if ((bool)Get(Server, "EOF"))
		{
			Send(Server, "Skip", -1);     // za koncom ostava na poslednej vete
		}

		StavRiadok();                // scroluje
		if (IsBrowseView)
		{
			Send(Browser, "SetFocus");
		}
		return Obj(this);
	}

	[XSharp.Internal.ClipperCallingConvention(new string[] { })]
	public virtual __Usual Rôzne_Koniec_súboru(params __Usual[] h)
	{
		// Jumps to the last record and refreshes the caption.
		Send(Server, "GoBottom");
		StavRiadok();               // scroluje

		return Obj(this);
	}

	[XSharp.Internal.ClipperCallingConvention(new string[] { })]
	public virtual __Usual Rôzne_Obraz(params __Usual[] h)
	{
		// Switches to form view.
		ViewAs(symFormView);
		return Obj(this);
	}

	[XSharp.Internal.ClipperCallingConvention(new string[] { })]
	public virtual __Usual Rôzne_Riadok(params __Usual[] h)
	{
		// Switches to browse view.
		ViewAs(symBrowseView);
		return Obj(this);
	}

	[XSharp.Internal.ClipperCallingConvention(new string[] { })]
	public virtual __Usual Rôzne_Späť(params __Usual[] h)
	{
		// On record 1 the cursor doesn't move; the caption is still refreshed.
		if (!Eq(Get(Server, "RECNO"), 1))
		{
			Send(Server, "Skip", -1);
		}
		StavRiadok();
		if (IsBrowseView)
		{
			Send(Browser, "SetFocus");
		}
		return Obj(this);
	}

	/*
		Otvori okno Vyplň a naplni vybrane pole vo vsetkych zobrazenych vetach
		zadanym vyrazom (UPDATE nad tabulkou servera s jeho podmienkou).
	*/
	[XSharp.Internal.ClipperCallingConvention(new string[] { })]
	public virtual __Usual Rôzne_Vyplň(params __Usual[] h)
	{
		string pMenoDBFPridan = "";
		string qStr = "";						// finalny string
		bool lIsBrowse = IsBrowseView;
		string hodnota = "";
		__Usual sqlString = Get(Server, "SQLString");
		string wher = "";
		__Usual cCaption = Caption;

		// Column to fill, taken from the focused column or control.
		pMenoDBFPridan = (string)TELNEREL.Functions.ZistiMenoPola(Obj(this));

		// The UHRADY table and the key and name columns listed below can't be filled. Windows
		// whose caption starts with the lowercased 22-character prefix below also block CISLO_STA
		// and PRAV.
		if (Eq(Get(Server, "Name"), "UHRADY"))
		{
			TELNEREL.Functions.OZT(pMenoDBFPridan, "Tabuľku " + Get(Server, "Name") + " nie je možné meniť príkazom Vyplň");
			return NIL;
		}
		if (pMenoDBFPridan == "RODCIS" || pMenoDBFPridan == "PRIEZVISKO" ||
			pMenoDBFPridan == "P_DAN" ||
			pMenoDBFPridan == "KS")
		{
			TELNEREL.Functions.OZT(pMenoDBFPridan, "Položku nie je možné meniť príkazom Vyplň");
			return NIL;
		}

		if (RT.__StringEquals(Core.Lower(RT.SubStr(cCaption, 1, 22)), "[[evidencia sťažností]"))
		{
			if (pMenoDBFPridan == "RODCIS" || pMenoDBFPridan == "PRIEZVISKO" ||
				pMenoDBFPridan == "CISLO_STA" ||
				pMenoDBFPridan == "PRAV")
			{
				TELNEREL.Functions.OZT(pMenoDBFPridan, "Položku nie je možné meniť príkazom Vyplň");
				return NIL;
			}
		}

		// Type read before the dialog decides below whether the value is quoted.
		__Usual typevalue = Send(Server, "FIELDInfo", DBS_TYPE, pMenoDBFPridan);  // Type

		G_BUTTON = "END";
		oVyplnOkno = new VyplnOkno(Obj(oShellOkno));
		Send(Obj(oVyplnOkno), "SetText", pMenoDBFPridan);
		Send(Obj(oVyplnOkno), "show");

		if (G_BUTTON == "END")
		{
			return NIL;
		}

		// Value forms: "&expr" is evaluated as a macro and cast to string. "(text" takes the text
		// up to the first ")"; for example, "(abc)x" gives "abc", and "(abc" also gives "abc"
		// because a ")" is appended before the search. Anything else is used literally.
		if (RT.SubStr(PodmVypln, 1, 1) == "&")
		{
			hodnota = (string)RT.Evaluate(RT.SubStr(PodmVypln, 2));
		}
		else if (RT.SubStr(PodmVypln, 1, 1) == "(")
		{
			hodnota = RT.SubStr(PodmVypln, 2, checked(Core.At(")", PodmVypln + ")") - 2u));	// bez ")" po koniec
		}
		else
		{
			hodnota = PodmVypln;
		}

		// The update runs only if the user answers Yes.
		__Usual oMessageBox = Obj(new VO.TextBox(Obj(oShellOkno), "Vyplnenie poľa výrazom " + hodnota, "Pokračovať ?"));
		RT.IVarPut(__Usual.ToObject(oMessageBox), "Type", MB_YESNO + MB_ICONQUESTION);
		if (!Eq(Send(oMessageBox, "show"), IDYES))
		{
			return NIL;
		}

		string sqlst = (string)("UPDATE " + Get(Server, "NAME") + " set ");
		sqlst += pMenoDBFPridan;
		sqlst += "=";
		// Character values are quoted with embedded apostrophes doubled (a'b becomes 'a''b').
		// Other types are inserted as raw SQL text.
		if (Eq(typevalue, "C"))
		{
			sqlst += "'";
			sqlst += hodnota?.Replace("'", "''");
			sqlst += "'";
		}
		else
		{
			sqlst += hodnota;
		}
		sqlst += " ";

		// Uses the server's current WHERE part, so the UPDATE affects the rows shown. Without one,
		// every row of the table is updated.
		wher = (string)Send(Owner, "ZistiWhere", sqlString);
		Send(Owner, "ZistiOrder", sqlString);

		qStr = sqlst;

		if (RT.Len(wher) != 0)
		{
			qStr = qStr + "where " + wher;
		}
		Send(Obj(oInfoOkno), "info", "Vyplň:" + pMenoDBFPridan, hodnota);
		bool lOk = (bool)Send(Owner, "StmtExec", qStr, false);

		Send(Obj(oInfoOkno), "hide");

		// On failure the transaction is rolled back and the window is left unchanged.
		if (!lOk)
		{
			WarningMessage("Chybný výraz", PodmVypln);
			Send(Owner, "Rollback");
			return NIL;
		}
		Send(Owner, "Commit");
		Send(Obj(oInfoOkno), "hide");

		// Reopens with the same rules as the filter actions so the filled values appear.
		if (!RT.Empty(Send(Owner, "JePomocna", cCaption)))
		{
			Send(Owner, "ReopenOkno", Obj(this), Get(Server, "rodcis"));
		}
		else if (RT.__StringEquals(UpperPrefix(cCaption, 2), "[["))                    // zmaze aj okno
		{
			EndWindow(true);
			Send(Owner, "OpenPomSQL", FORMATNAME);
		}
		else
		{
			EndWindow(true);
			ReopenPoplatok(lIsBrowse);
		}

		return NIL;
	}

	[XSharp.Internal.ClipperCallingConvention(new string[] { })]
	public virtual __Usual Rôzne_Začiatok_súboru(params __Usual[] h)
	{
		Send(Server, "GoTop");
		StavRiadok();
		return Obj(this);
	}

	[XSharp.Internal.ClipperCallingConvention(new string[] { })]
	public virtual __Usual Rôzne_Žurnál_práce(params __Usual[] h)
	{
		// UHRADY rows are identified by id; other tables by tmst.
		if (RT.__StringEquals(Core.Lower((string)Get(Server, "name")), "uhrady"))
		{
			Send(Obj(oEvidOkno), "Rôzne_Žurnál_práce", Get(Server, "id"));
		}
		else
		{
			Send(Obj(oEvidOkno), "Rôzne_Žurnál_práce", Get(Server, "tmst"));
		}
		return NIL;
	}

	[XSharp.Internal.ClipperCallingConvention(new string[] { "ppointer" })]
	public virtual __Usual StavRiadok(params __Usual[] h)
	{
		__Usual ppointer = Arg(h, 0);
		// Defaults to this window when no window is passed.
		__Usual oOkno = !(ppointer == NIL) ? ppointer : Obj(this);
		__Usual dc = Core.At("[", (string)Get(oOkno, "Caption"));
		__Usual pc = Core.At("]", (string)Get(oOkno, "Caption"));
		// The caption must contain "[" and "]"; otherwise a warning is shown and the caption is
		// left as it is.
		if (dc == 0 || pc == 0)
		{
			Send(Obj(oShellOkno), "WarningMessage", "StavRiadok", Get(oOkno, "Caption") + "-caption nemá tvar [...]");
			return NIL;
		}
		// Keeps only the bracketed part, so earlier status text doesn't pile up. For example,
		// "[Evid]" at record 3 of 120 with order priezvisko becomes "[Evid]  Veta:3/120
		// Index:priezvisko".
		__Usual l = RT.SubStr(Get(oOkno, "Caption"), dc, pc - dc + 1);
		l = l + ("  Veta:" + Core.AllTrim(RT.Str(Get(Get(oOkno, "Server"), "RecNo"), 5)));
		l = l + "/";
		l = l + Core.AllTrim(RT.Str(Get(Get(oOkno, "server"), "RecCount"), 5));
		// Filter and order text come from the shared globals, not from the window being updated.
		if (RT.Len(UnicavoFilter) != 0)
		{
			l = l + (" Filter:" + UnicavoFilter);
		}
		if (RT.Len(SQL_BYORDER) != 0)
		{
			l = l + (" Index:" + SQL_BYORDER);
		}
		RT.IVarPut(__Usual.ToObject(oOkno), "Caption", l);
		return NIL;
	}

	/// <summary>
	/// Overload for a plain object, wrapped as a usual.
	/// </summary>
	public __Usual StavRiadok(object ppointer) => StavRiadok(Obj(ppointer));

	/*
		Znovu vykona SQL vyber okna a nastavi sa na vetu:
		GoToRecno - cislo vety
		TimeStamp - timestamp vety, alebo "EOF" pre koniec
	*/
	[XSharp.Internal.ClipperCallingConvention(new string[] { "GoToRecno", "TimeStamp" })]
	public virtual __Usual ReOpen(params __Usual[] h)
	{
		__Usual GoToRecno = Arg(h, 0);
		__Usual TimeStamp = Arg(h, 1);

		// A missing timestamp becomes "" so the length test skips timestamp positioning.
		if (Eq(TimeStamp, NIL))
		{
			TimeStamp = "";
		}
		// Re-runs the server's SQL text, so filter and order changes already built into it take
		// effect.
		string qStr = (string)Get(Server, "SQLString");

		object oSelect = new SQLSelect_Extended(qStr, Obj(oSpojenie1));
		Send(Obj(oSelect), "execute");
		// If the query fails, the transaction is rolled back and the window keeps its current
		// server.
		if (!(bool)Send(Obj(oSelect), "ShowSelError", false, false))
		{
			Send(Owner, "Rollback");
			return NIL;
		}

		if (!Eq(GoToRecno, NIL))
		{
			Send(Obj(oSelect), "GoTo", GoToRecno);
		}

		// A timestamp overrides GoToRecno. "EOF" moves to the last record. Any other value is
		// searched from the top, and if no row matches the select ends at EOF.
		if (RT.Len(TimeStamp) != 0)
		{
			Send(Obj(oSelect), "GoTop");			// hlada od zaciatku
			if (Eq(TimeStamp, "EOF"))
			{
				Send(Obj(oSelect), "GoBottom");
			}
			else
			{
				while (!(bool)RT.IVarGet(oSelect, "EOF"))
				{
					if (RT.IVarGet(oSelect, "tmst") == TimeStamp)
					{
						break;
					}
					Send(Obj(oSelect), "skip");
				}
			}
		}
		// Swaps in the new select as the window's server before the caption is refreshed; the new
		// select is returned to the caller.
		Use(Obj(oSelect));
		StavRiadok();							// kvoli indexovaniu  a filtrovaniu
		return Obj(oSelect);
	}
}
