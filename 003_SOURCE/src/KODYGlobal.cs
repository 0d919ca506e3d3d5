/*
 * Holds the state shared by the three parts as static fields: windows, SQL connections and
 * selects, ini and SQL settings, filter and order strings, flags, counters and arrays. Each part
 * reads and writes these fields directly, so any value can change between calls. KODYSQL's
 * InitSQLStrings and TELNEREL's InitGlobals set some of the strings to empty at init.
 */
using XSharp;
using VO;

namespace KODYGlobal
{
	/// <summary>The globals of the three parts.</summary>
	public static class Functions
	{
		public static void Init1() { }
		public static void Exit() { }

		public static ShellOkno oShellOkno;
		public static InfOznam oInfoOkno;
		public static HodinyOkno oHodinyOkno;
		public static HladajOkno oHladajOkno;
		public static IndexOkno oIndexOkno;
		public static VyplnOkno oVyplnOkno;
		public static TELNEREL.FilterOkno oFilterOkno;
		public static TELNEREL.sqfilter osqfilter;
		public static DataWindow oEvidOkno, oEvidOknoBr;
		public static object oListWindow, oAktOkno, oAktualneOkno, oVymerOkno, dbtlac;
		public static SQLSelect_Extended dbevidpopl;
		public static SQLConnection oSpojenie, oSpojenie1;
		public static vs2012lib.Trimel.Trimel Gvs2012LibTrimel;
		public static Dimension G_POPL_SIZE;
		public static Point G_POPL_POINT;

		/// <summary>
		/// In a C# multi-declaration an initializer belongs only to the name it follows. On this
		/// line only CINNOST starts as "", and every other string starts as null.
		/// </summary>
		public static string CCODE, AliasMeno, CLIP_DIALOG1, CLIP_DIALOG2, EvidFilter, FORMATNAME, GSQLServerName, CINNOST = "";
		public static string G_ADR_PRIESTUPKY, G_AutoStart, G_BUTTON, G_CINNOST1, G_ID1, G_ID2, G_IDENT, G_IDMENO, G_KSYMBOL, G_KodObce;
		/// <summary>
		/// Only G_PODMIENKAP starts as "" here; the rest of this line are null until set.
		/// </summary>
		public static string G_MENO, G_MESTO, G_NazovProgramu, G_OZT_KILL, G_PODMIENKA, G_PODMIENKAP = "", G_PRAV, G_PRIEZV, G_PSC, G_RC, G_ROK;
		public static string G_TELEFON, G_TEMP_RPT, G_TEMP_TLAC, G_TITUL, G_TLAC_RP2HLAV, G_TLAC_RP2NADPIS, G_TLAC_RP2ORDER, G_TLAC_RP2SUCET;
		public static string G_TlacProgram, G_TlacVzor, G_ULICA, G_VERSION, G_VERSION_POPIS, G_VYMERC, G_ZAKAZNIK, G_SKRATKA = "";
		public static string KatalogSuboru, PARNAME, PRENOS_CIS_MENO, PRENOS_FILE_MENO, PRONAME, TLACNAME;
		public static string PodmFilter, PodmHladaj, PodmMeno, PodmSuma, PodmTried, PodmVypln, SG_TYPE, pFokusMenoDBFPrem;
		/// <summary>
		/// Only SQL_VYMERORDER starts as "". SQL_WHERE and SQL_BYORDER stay null until KODYSQL's
		/// InitSQLStrings sets them.
		/// </summary>
		public static string SQL_BYORDER, SQL_DATABAZA, SQL_HESLO, SQL_KOD, SQL_ODBC_ZDROJ, SQL_WHERE, SQL_VYMERORDER = "";
		/// <summary>
		/// Only VymercFilter starts as "". UnicavoFilter and UpdateFilter get "" from
		/// InitSQLStrings.
		/// </summary>
		public static string UnicavoFilter, UpdateFilter, VymercFilter = "";

		public static bool G_ALLPOPL, G_CHECKFYZ, G_CHECKPRAV, G_CelkovyPohlad, G_DANZNEHN, G_FYZ, G_IbaCitanie, G_IbaCitanie_kody;
		public static bool G_MONITOR, G_MONITOR1, G_PAR_GENRPT, G_PODOBLAST, G_POHLAD, G_PRAVN, G_SYSTEM, G_TLACKNIZNICA, G_TLACOPRAVA;
		public static bool G_TlacEOF, G_TlacZmenaRiad, G_ZURNAL, IndPohlad, g_think, PAR_PRENOS_FILTRA;

		public static int EvidPocetViet, G_MAXSTART, G_POC, G_Pocet_IbaJeden, G_RODCIS, G_RODCIS1, G_ROZDEL, G_STRANKA;
		public static int PUB1, PUB2, PUB3, PUB4, PUB5, PUB6, PUB7, PUB8, PUB9, PUB10, PUB11, PUB12, PUB13, PUB14, PUB15, PUB16, PUB17, PUB18, PUB19, PUB20;
		public static uint SG_LEN;

		public static __Array A_PUB, G_CISELNIK, G_DATSPL1, G_DATSPL2, G_DATSPL3, G_DATSPL4, G_FLIMIT, G_INDKS;
		/// <summary>
		/// G_FORMAT starts as a one-element array holding "". The other arrays and both dates start
		/// unset, the bools start false and the numbers start at zero.
		/// </summary>
		public static __Array G_FORMAT = new __Array(new __Usual[] { "" });
		public static __Date G_DATUMOD, G_DATUMDO;
	}
}
