/*
 * Holds integer identifiers for the controls of an SQL login dialog, and turns off warning 1591
 * for the whole file.
 */
#pragma warning disable 1591

namespace KODY.Exe
{
	/// <summary>
	/// As const fields, these numbers are copied into any code that uses them when that code is
	/// built.
	/// </summary>
	internal static class SqlLoginIds
	{
		internal const int SQL_LOGIN_BTNOK = 104;
		internal const int SQL_LOGIN_DATABAZA = 110;
		internal const int SQL_LOGIN_FIXEDBITMAP1 = 105;
		internal const int SQL_LOGIN_FIXEDTEXT1 = 102;
		internal const int SQL_LOGIN_FIXEDTEXT2 = 103;
		internal const int SQL_LOGIN_FIXEDTEXT3 = 108;
		internal const int SQL_LOGIN_GROUPBOX1 = 106;
		internal const int SQL_LOGIN_HESLO = 101;
		internal const int SQL_LOGIN_KOD = 100;
		internal const int SQL_LOGIN_NAZOV = 107;
		internal const int SQL_LOGIN_TXTDATABAZA = 111;
		internal const int SQL_LOGIN_TXTZDROJ = 108;
		internal const int SQL_LOGIN_ZDROJ = 109;
	}
}
