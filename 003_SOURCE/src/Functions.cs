/*
 * Gives TELNEREL its shared helpers: message boxes owned by the shell window, a yes/no question,
 * display of an SQL error's Description, a switchable debug message, lookup of a NAME=value line
 * in ini-style text, the field name under a window's cursor, and the SQL server's name read over
 * oSpojenie1. OZT is the base: OZTT, ShowError and MONITOR all show their text through it, so
 * changing its box type changes all of them.
 */
using System;
using XSharp;
using XSharp.Internal;
using VO;
using RT = XSharp.RT.Functions;
using Core = XSharp.Core.Functions;
using G = KODYGlobal.Functions;

namespace TELNEREL
{
	/// <summary>TELNEREL's functions: messages, dap.ini parameters, SQL helpers.</summary>
	public static class Functions
	{
		/// <summary>
		/// These are Windows message-box values: 0x04 is a Yes/No button pair, 0x20 a question
		/// icon, 0x30 an exclamation icon. IDYES (6) is the answer Show gives for Yes.
		/// </summary>
		private const int MB_YESNO = 0x04;
		private const int MB_ICONQUESTION = 0x20;
		private const int MB_ICONEXCLAMATION = 0x30;
		private const int IDYES = 6;

		// init procedure of TELNEREL
		public static void Init1() => Module1.RunInitProcs();
		public static void Exit() { }

		// INIT PROCEDURE: globals of TELNEREL that the start does not set
		[ClipperCallingConvention(new string[] { })]
		public static __Usual InitGlobals(params __Usual[] args)
		{
			G.VymercFilter = "";
			G.SQL_VYMERORDER = "";
			G.G_SKRATKA = "";
			G.G_PODMIENKAP = "";
			return __Usual._NIL;
		}

		/////
		/// OZNAM: titulok, text
		//////
		[ClipperCallingConvention(new string[] { "titulok", "text" })]
		public static __Usual OZT(params __Usual[] args)
		{
			__Usual titulok = args.Length >= 1 ? args[0] : __Usual._NIL;
			__Usual text = args.Length >= 2 ? args[1] : __Usual._NIL;
			// Missing arguments become NIL and are turned to text by AsString before the box is
			// built.
			TextBox oTB = new TextBox(new __Usual(G.oShellOkno), RT.AsString(titulok), RT.AsString(text));
			oTB.Type = MB_ICONEXCLAMATION;
			oTB.Show();
			return __Usual._NIL;
		}

		[ClipperCallingConvention(new string[] { "text" })]
		public static __Usual OZTT(params __Usual[] args)
		{
			return OZT("Oznam", args.Length >= 1 ? args[0] : __Usual._NIL);
		}

		/////
		/// OTAZKA ANO/NIE
		//////
		[ClipperCallingConvention(new string[] { "titulok", "text" })]
		public static __Usual OznamOtazka(params __Usual[] args)
		{
			__Usual titulok = args.Length >= 1 ? args[0] : __Usual._NIL;
			__Usual text = args.Length >= 2 ? args[1] : __Usual._NIL;
			TextBox oTB = new TextBox(new __Usual(G.oShellOkno), RT.AsString(titulok), RT.AsString(text));
			oTB.Type = MB_YESNO + MB_ICONQUESTION;
			// Only an answer equal to IDYES counts as yes, so No or any other answer gives false.
			return oTB.Show() == IDYES;
		}

		/////
		/// CHYBA SQL
		//////
		[ClipperCallingConvention(new string[] { "oErrInfo" })]
		public static __Usual ShowError(params __Usual[] args)
		{
			__Usual oErrInfo = args.Length >= 1 ? args[0] : __Usual._NIL;
			// A NIL error info shows nothing; otherwise its Description is read by name at run
			// time and shown under the title "Chyba SQL".
			if (!RT.IsNil(oErrInfo))
			{
				OZT("Chyba SQL", RT.IVarGet(oErrInfo, "Description"));
			}
			return __Usual._NIL;
		}

		[ClipperCallingConvention(new string[] { "titulok", "text" })]
		public static __Usual MONITOR(params __Usual[] args)
		{
			// The message appears only while G_MONITOR is true; otherwise the call does nothing.
			if (G.G_MONITOR)
			{
				OZT(args.Length >= 1 ? args[0] : __Usual._NIL, args.Length >= 2 ? args[1] : __Usual._NIL);
			}
			return __Usual._NIL;
		}

		/////
		/// HODNOTA PARAMETRA MENO=hodnota Z TEXTU dap.ini
		//////
		[ClipperCallingConvention(new string[] { "meno", "text" })]
		public static __Usual VYB_PARAM(params __Usual[] args)
		{
			string meno = Core.Upper(Core.AllTrim(RT.AsString(args.Length >= 1 ? args[0] : __Usual._NIL)));
			string text = RT.AsString(args.Length >= 2 ? args[1] : __Usual._NIL);
			// The first line whose part before the first '=' matches the name wins; lines without
			// '=' are skipped, since At then returns 0. Example: the name " port " and the line
			// "Port = 1433\r" give name "PORT" and '=' at position 6, so "Port " matches and "
			// 1433\r" trims to "1433". No match returns "".
			foreach (string riadok in text.Split('\n'))
			{
				uint nRovna = Core.At("=", riadok);
				if (nRovna != 0 && Core.Upper(Core.AllTrim(RT.SubStr(riadok, 1, nRovna - 1))) == meno)
				{
					return Core.AllTrim(RT.SubStr(riadok, nRovna + 1).Trim('\r', '\t', ' '));
				}
			}
			return "";
		}

		/////
		/// MENO POLA POD KURZOROM: stlpec v Browse, inak pole s fokusom
		//////
		[ClipperCallingConvention(new string[] { "oOkno" })]
		public static __Usual ZistiMenoPola(params __Usual[] args)
		{
			__Usual oOkno = args.Length >= 1 ? args[0] : __Usual._NIL;
			// In the browse view the name comes from the browser's current column. In any other
			// view it falls back to the global pFokusMenoDBFPrem.
			if ((__Symbol)RT.IVarGet(oOkno, "CurrentView") == new __Symbol("BROWSEVIEW"))
			{
				return RT.IVarGet(RT.IVarGet(RT.IVarGet(oOkno, "Browser"), "CurrentColumn"), "Name");
			}
			return G.pFokusMenoDBFPrem;
		}

		[ClipperCallingConvention(new string[] { })]
		public static string SQL_GetServerName(params __Usual[] args)
		{
			// The value comes back under the alias SelectChar, read as SELECTCHAR. When
			// ShowSelError answers false the name is "". The select is closed in both cases.
			SQLSelect_Extended oDA = new SQLSelect_Extended("select SelectChar=@@servername", new __Usual(G.oSpojenie1));
			oDA.Execute();
			string cMeno = (bool)oDA.ShowSelError(false, false) ? Core.AllTrim((string)oDA.FIELDGET(new __Symbol("SELECTCHAR"))) : "";
			oDA.Close();
			return cMeno;
		}
	}
}
