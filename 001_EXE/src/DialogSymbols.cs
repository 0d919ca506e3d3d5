/*
 * Holds shared __Symbol values, each built once from a fixed upper-case name, so other code can
 * use the same symbol for a dialog control, field or menu entry instead of creating it again. The
 * fields are initialised when the class is first touched. The warning disabled here is the one for
 * public members without XML documentation comments.
 */
#pragma warning disable 1591
using XSharp;

/// <summary>
/// Internal and static: nothing outside the assembly sees these fields, and there is no instance to
/// create.
/// </summary>
internal static class DialogSymbols
{
	/// <summary>
	/// Each field name is the symbol text in lower case with a leading underscore added, so
	/// _evidokno holds EVIDOKNO.
	/// </summary>
	internal static readonly __Symbol _evidokno = new __Symbol("EVIDOKNO");
	internal static readonly __Symbol _formview = new __Symbol("FORMVIEW");
	internal static readonly __Symbol _browseview = new __Symbol("BROWSEVIEW");
	internal static readonly __Symbol _sc_tabulka = new __Symbol("SC_TABULKA");
	internal static readonly __Symbol _sc_podmienka = new __Symbol("SC_PODMIENKA");
	internal static readonly __Symbol _tabulka = new __Symbol("TABULKA");
	internal static readonly __Symbol _podmienka = new __Symbol("PODMIENKA");
	internal static readonly __Symbol _btnexportevidpopladresar = new __Symbol("BTNEXPORTEVIDPOPLADRESAR");
	internal static readonly __Symbol _evidoknobr = new __Symbol("EVIDOKNOBR");
	/// <summary>
	/// The symbol text already starts with an underscore, so the field name gets two; the same
	/// holds for __hľadaj, __pokračuj, __výber, __návrat and __aaaaa.
	/// </summary>
	internal static readonly __Symbol __rôzne = new __Symbol("_RÔZNE");
	internal static readonly __Symbol _skipprevious = new __Symbol("SKIPPREVIOUS");
	internal static readonly __Symbol _skipnext = new __Symbol("SKIPNEXT");
	internal static readonly __Symbol _gotop = new __Symbol("GOTOP");
	internal static readonly __Symbol _gobottom = new __Symbol("GOBOTTOM");
	/// <summary>
	/// Slovak letters such as Ô and Á are kept in both the field name and the symbol text. These
	/// RÔZNE_ entries share their item names with the Rôzne menu ids in Functions.
	/// </summary>
	internal static readonly __Symbol _rôzne_nová_veta = new __Symbol("RÔZNE_NOVÁ_VETA");
	internal static readonly __Symbol _rôzne_vymaž_vetu = new __Symbol("RÔZNE_VYMAŽ_VETU");
	internal static readonly __Symbol _rôzne_oprava = new __Symbol("RÔZNE_OPRAVA");
	internal static readonly __Symbol _rôzne_riadok = new __Symbol("RÔZNE_RIADOK");
	internal static readonly __Symbol _rôzne_obraz = new __Symbol("RÔZNE_OBRAZ");
	internal static readonly __Symbol __hľadaj = new __Symbol("_HĽADAJ");
	internal static readonly __Symbol __pokračuj = new __Symbol("_POKRAČUJ");
	internal static readonly __Symbol __výber = new __Symbol("_VÝBER");
	internal static readonly __Symbol __návrat = new __Symbol("_NÁVRAT");
	internal static readonly __Symbol _kod = new __Symbol("KOD");
	internal static readonly __Symbol _heslo = new __Symbol("HESLO");
	internal static readonly __Symbol _fixedtext1 = new __Symbol("FIXEDTEXT1");
	internal static readonly __Symbol _fixedtext2 = new __Symbol("FIXEDTEXT2");
	internal static readonly __Symbol _btnok = new __Symbol("BTNOK");
	internal static readonly __Symbol _groupbox1 = new __Symbol("GROUPBOX1");
	internal static readonly __Symbol _nazov = new __Symbol("NAZOV");
	internal static readonly __Symbol _txtzdroj = new __Symbol("TXTZDROJ");
	internal static readonly __Symbol _zdroj = new __Symbol("ZDROJ");
	internal static readonly __Symbol _databaza = new __Symbol("DATABAZA");
	internal static readonly __Symbol _txtdatabaza = new __Symbol("TXTDATABAZA");
	internal static readonly __Symbol _sql_login = new __Symbol("SQL_LOGIN");
	internal static readonly __Symbol __aaaaa = new __Symbol("_AAAAA");
	internal static readonly __Symbol _createtabulka = new __Symbol("CREATETABULKA");
	internal static readonly __Symbol _fyz = new __Symbol("FYZ");
	internal static readonly __Symbol _prav = new __Symbol("PRAV");
	internal static readonly __Symbol _ibacitanie = new __Symbol("IBACITANIE");
	internal static readonly __Symbol _system = new __Symbol("SYSTEM");
	internal static readonly __Symbol _allpopl = new __Symbol("ALLPOPL");
	internal static readonly __Symbol _rozdel = new __Symbol("ROZDEL");
	internal static readonly __Symbol _sqlmeno = new __Symbol("SQLMENO");
}
