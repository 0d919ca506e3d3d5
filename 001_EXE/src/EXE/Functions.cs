/*
 * Provides the program entry point and a few helpers that take Clipper-style loose arguments.
 * Start runs the init procedures, creates and starts XApp, and always runs the exit procedures
 * afterwards. DoplnMedzery and DoplnNuly fit a value to a fixed width, and Existuje tests text
 * against KODYGlobal.Functions.CINNOST. ZaokrHore rounds up, and Hookvs2012lib fills the shared
 * Gvs2012LibTrimel with SQL login settings.
 */
#pragma warning disable 1591
using System;
using XSharp;
using XSharp.Internal;

namespace KODY.Exe
{
	public static class Functions
	{
		public const string IDA_MENUEVID = "MENUEVID";

		/// <summary>
		/// Command ids for the MENUEVID menu; the fourteen values run from 4115 to 4128 without
		/// repeats.
		/// </summary>
		public const string IDM_MENUEVID = "MENUEVID";
		public const int IDM_MENUEVID_Hľadaj_ID = 4125;
		public const int IDM_MENUEVID_Návrat_ID = 4128;
		public const int IDM_MENUEVID_Pokračuj_ID = 4126;
		public const int IDM_MENUEVID_Rôzne_Dopredu_ID = 4117;
		public const int IDM_MENUEVID_Rôzne_ID = 4115;
		public const int IDM_MENUEVID_Rôzne_Koniec_ID = 4119;
		public const int IDM_MENUEVID_Rôzne_Nová_veta_ID = 4120;
		public const int IDM_MENUEVID_Rôzne_Obraz_ID = 4124;
		public const int IDM_MENUEVID_Rôzne_Oprava_ID = 4122;
		public const int IDM_MENUEVID_Rôzne_Riadok_ID = 4123;
		public const int IDM_MENUEVID_Rôzne_Späť_ID = 4116;
		public const int IDM_MENUEVID_Rôzne_Vymaž_vetu_ID = 4121;
		public const int IDM_MENUEVID_Rôzne_Začiatok_ID = 4118;
		public const int IDM_MENUEVID_Výber_ID = 4127;
		public const int IDM_ContextMenu_aaaaa_Create_table_ID = 6114;
		public const int IDM_ContextMenu_aaaaa_ID = 6113;

		/// <summary>
		/// The Start function is called at the start of the application.
		/// </summary>
		[STAThread]
		public static int Start()
		{
			try
			{
				Module1.RunInitProcedures();

				// Only failures inside XApp are shown with ErrorDialog and swallowed, so Start
				// still returns 0. An exception from RunInitProcedures skips this catch, but the
				// finally still runs.
				try
				{
					XApp oApp = new XApp();
					oApp.Start();
				}
				catch (Exception e)
				{
					XSharp.VO.Functions.ErrorDialog(e);
				}

				return 0;
			}
			finally
			{
				Module1.RunExitProcedures();
				// Collecting and then waiting for finalizers lets pending finalizers run before
				// the process ends.
				GC.Collect();
				GC.WaitForPendingFinalizers();
			}
		}

		[ClipperCallingConvention(new string[] { "par1", "pocet" })]
		public static __Usual DoplnMedzery(params __Usual[] args)
		{
			// Missing trailing arguments are taken as NIL.
			int count = args != null ? args.Length : 0;
			__Usual par1 = count >= 1 ? args[0] : __Usual._NIL;
			__Usual pocet = count >= 2 ? args[1] : __Usual._NIL;

			// Cuts or right-pads with spaces to pocet characters: "AB" with 5 gives "AB   ", and
			// "ABCDEF" with 3 gives "ABC".
			if (XSharp.RT.Functions.Len(par1) >= pocet)
			{
				return XSharp.RT.Functions.SubStr(par1, 1, pocet);
			}
			else
			{
				return par1 + XSharp.Core.Functions.Space((uint)(pocet - XSharp.RT.Functions.Len(par1)));
			}
		}

		//------------------------

		[ClipperCallingConvention(new string[] { "par1", "pocet" })]
		public static __Usual DoplnNuly(params __Usual[] args)
		{
			int count = args != null ? args.Length : 0;
			__Usual par1 = count >= 1 ? args[0] : __Usual._NIL;
			__Usual pocet = count >= 2 ? args[1] : __Usual._NIL;

			// Numbers go through Str and are trimmed, so 42 with pocet 5 becomes "42" and then
			// "00042". A longer value keeps its leftmost pocet characters.
			if (XSharp.RT.Functions.ValType(par1) == "N")
			{
				par1 = XSharp.Core.Functions.AllTrim(XSharp.RT.Functions.Str(par1));
			}
			else
			{
				par1 = XSharp.Core.Functions.AllTrim((string)par1);
			}

			if (XSharp.RT.Functions.Len(par1) == pocet)
			{
				return par1;
			}
			else if (XSharp.RT.Functions.Len(par1) > pocet)
			{
				return XSharp.RT.Functions.SubStr(par1, 1, pocet);
			}
			else
			{
				return XSharp.Core.Functions.Replicate("0", (uint)(pocet - XSharp.RT.Functions.Len(par1))) + par1;
			}
		}

		//------------------------

		[ClipperCallingConvention(new string[] { "variab" })]
		public static __Usual Existuje(params __Usual[] args)
		{
			int count = args != null ? args.Length : 0;
			__Usual variab = count >= 1 ? args[0] : __Usual._NIL;

			if (KODYGlobal.Functions.CINNOST.Contains((string)variab))
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		//------------------------

		[ClipperCallingConvention(new string[] { "par1" })]
		public static __Usual ZaokrHore(params __Usual[] args)
		{
			int count = args != null ? args.Length : 0;
			__Usual par1 = count >= 1 ? args[0] : __Usual._NIL;

			// Compares both values formatted with two decimals: 2.31 gives "2.00" against "2.31"
			// and returns 3, while 2.001 matches at two places and comes back unchanged. A
			// negative value only loses its fraction, since Integer truncates: -2.31 gives -2.
			if (XSharp.RT.Functions.Str(XSharp.RT.Functions.Integer(par1), 15, 2) != XSharp.RT.Functions.Str(par1, 15, 2))
			{
				return XSharp.RT.Functions.Integer(par1) + (par1 > 0 ? 1 : 0);
			}

			return par1;
		}

		public static void InitialHookStub() { }

		public static void FinalHookStub() { }

		//------------------
		[ClipperCallingConvention(new string[] { })]
		public static __Usual Hookvs2012lib(params __Usual[] args)
		{
			// Each call replaces the shared global with a new Trimel object.
			KODYGlobal.Functions.Gvs2012LibTrimel = new vs2012lib.Trimel.Trimel();

			vs2012lib.Trimel.Sql.Databazy oDat = new vs2012lib.Trimel.Sql.Databazy();
			// Registers the SQL_DATABAZA database under the name DaP through a late-bound call to
			// Pridaj; the filled list is then passed along with the login.
			XSharp.RT.Functions.Send(oDat, "Pridaj", "DaP", KODYGlobal.Functions.SQL_DATABAZA);

			KODYGlobal.Functions.Gvs2012LibTrimel.NastavPrihlasovacieudaje(KODYGlobal.Functions.GSQLServerName, "SQL_USER_PLACEHOLDER", "SQL_PASSWORD_PLACEHOLDER", oDat);

			((vs2012lib.Trimel.Triedy.ISSAMOModule)KODYGlobal.Functions.Gvs2012LibTrimel).Uzivatel = "appuser";

			// Called last, after the login and user name are set on the same Trimel object.
			KODYGlobal.Functions.Gvs2012LibTrimel.O_DaP.NastavDatabazuSamoneur();

			return __Usual._NIL;
		}
	}
}
