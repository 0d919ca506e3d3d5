/*
 * Resets KODYSQL's four shared SQL condition and filter globals to empty text at init, and
 * scrambles or unscrambles text without changing its length. Zakryptuj and Odkryptuj both go
 * through Posun. Posun moves each printable ASCII character by a key that depends on its position,
 * forward or back within the 95 printable characters, so Odkryptuj undoes Zakryptuj.
 */
using System.Text;
using XSharp;
using XSharp.Internal;
using G = KODYGlobal.Functions;

namespace KODYSQL
{
	/// <summary>KODYSQL's functions.</summary>
	public static class Functions
	{
		// init procedure of KODYSQL
		public static void Init1() => Module1.RunInitProcs();
		public static void Exit() { }

		// INIT PROCEDURE: SQL podmienky a triedenie okien su na zaciatku prazdne
		[ClipperCallingConvention(new string[] { })]
		public static __Usual InitSQLStrings(params __Usual[] args)
		{
			G.SQL_WHERE = "";
			G.SQL_BYORDER = "";
			G.UnicavoFilter = "";
			G.UpdateFilter = "";
			return __Usual._NIL;
		}

		/////
		/// HESLO: zakryptuje / odkryptuje, dlzka sa nemeni
		//////
		[ClipperCallingConvention(new string[] { "cText" })]
		public static __Usual Zakryptuj(params __Usual[] args) => Posun(args, 1);

		[ClipperCallingConvention(new string[] { "cText" })]
		public static __Usual Odkryptuj(params __Usual[] args) => Posun(args, -1);

		private static string Posun(__Usual[] args, int smer)
		{
			string cText = args.Length >= 1 ? (string)args[0] : "";
			StringBuilder sb = new StringBuilder(cText.Length);
			for (int i = 0; i < cText.Length; i++)
			{
				char c = cText[i];
				// Example at i = 0, where the key is 3: 'A' (65) gives (65-32+3+95)%95+32 = 68,
				// which is 'D'. Going back, 'D' gives (68-32-3+95)%95+32 = 65. Characters outside
				// 32..126 are kept as they are.
				int kluc = (i * 7 + 3) % 95;
				sb.Append(c >= 32 && c < 127 ? (char)(((c - 32 + smer * kluc + 95) % 95) + 32) : c);
			}
			return sb.ToString();
		}
	}
}
