/*
 * A login dialog that loads its fields from shared globals and writes the user's entries back to
 * them. The constructor builds every control and then calls PostInit, which uses SetText to fill
 * the code and password fields. When g_think is set, PostInit also fills the database and data
 * source combo boxes. Pressing OK copies the trimmed values into SQL_KOD, SQL_HESLO,
 * SQL_ODBC_ZDROJ and SQL_DATABAZA, sets CCODE to "OK" and ends the dialog, so the caller reads the
 * result from those globals.
 */
using System.Runtime.CompilerServices;
using XSharp.VO;
using XSharp;
using static XSharp.Core.Functions;
using static XSharp.RT.Functions;
using static KODYGlobal.Functions;

public class SQL_LOGIN : VO.DialogWindow
{
	protected VO.SingleLineEdit oDCkod;

	protected VO.SingleLineEdit oDCheslo;

	protected VO.FixedText oDCFixedText1;

	protected VO.FixedText oDCFixedText2;

	protected VO.PushButton OkButton;

	protected VO.GroupBox oDCGroupBox1;

	protected VO.FixedText TitleText;

	protected VO.FixedText DataSourceLabel;

	protected VO.ComboBox DataSourceCombo;

	protected VO.ComboBox oDCdatabaza;

	protected VO.FixedText oDCtxtDatabaza;

	[XSharp.Internal.ClipperCallingConvention(new string[] {})]
	public virtual __Usual btnOK(params __Usual[] args)
	{
		// Each value is trimmed with AllTrim, so an entry of " user1 " is stored as "user1". This
		// method is the only place in the class that sets CCODE.
		SQL_KOD = AllTrim( (string) oDCkod.CurrentText) ;
		SQL_HESLO = AllTrim( (string) oDCheslo.CurrentText) ;
		CCODE = "OK";
		SQL_ODBC_ZDROJ = AllTrim( (string) DataSourceCombo.Value) ;
		SQL_DATABAZA = AllTrim( (string) oDCdatabaza.Value) ;
		// EndDialog runs last, so every global is written before the dialog returns.
		EndDialog( ) ;
		return __Usual._NIL;
	}

	[XSharp.Internal.ClipperCallingConvention(new string[] {"oEvent"})]
	public override __Usual Close(params __Usual[] args)
	{
		int numargs = args?.Length ?? 0;
		// A missing argument defaults to NIL, so Close called with no event still reaches
		// base.Close.
		__Usual oEvent; if(numargs >= 1) oEvent=args[0]; else oEvent=__Usual._NIL;
		base.Close(oEvent);
		return __Usual._NIL;
	}

	[XSharp.Internal.ClipperCallingConvention(new string[] {"oParent","uExtra"})]
	public override __Usual PostInit(params __Usual[] args)
	{
		int numargs = args?.Length ?? 0;
		__Usual oParent; if(numargs >= 1) oParent=args[0]; else oParent=__Usual._NIL;
		__Usual uExtra; if(numargs >= 2) uExtra=args[1]; else uExtra=__Usual._NIL;
		// The stored code and password are copied into the edit fields before either combo box is
		// filled.
		SetText( SQL_KOD,SQL_HESLO) ;
		if (g_think)
		{
			oDCdatabaza.Value = SQL_DATABAZA;
			DataSourceCombo.Value = SQL_ODBC_ZDROJ;
			oDCdatabaza.AddItem("district01_2011");
			oDCdatabaza.AddItem("district02_2011");
			oDCdatabaza.AddItem("district03_2011");
			oDCdatabaza.AddItem("district04_2011");
			oDCdatabaza.AddItem("district05_2011");
			oDCdatabaza.AddItem("district06_2011");
			oDCdatabaza.AddItem("district07_2011");
			oDCdatabaza.AddItem("district08_2011");
			oDCdatabaza.AddItem("district09_2011");
			// The data source choices are added only when SQL_ODBC_ZDROJ holds no stored source.
			if (Empty(SQL_ODBC_ZDROJ))
			{
				DataSourceCombo.AddItem("thinkserver2016");
				DataSourceCombo.AddItem("thinkserver2017");
				DataSourceCombo.AddItem("thinkserver");
			}
		}
		else
		{
			// Outside g_think mode neither combo box gets list items, only the stored values.
			oDCdatabaza.Value = SQL_DATABAZA;
			DataSourceCombo.Value = SQL_ODBC_ZDROJ;
		}
		return __Usual._NIL;
	}

	[XSharp.Internal.ClipperCallingConvention(new string[] {"kod","heslo"})]
	public virtual __Usual SetText(params __Usual[] args)
	{
		int numargs = args?.Length ?? 0;
		__Usual kod; if(numargs >= 1) kod=args[0]; else kod=__Usual._NIL;
		__Usual heslo; if(numargs >= 2) heslo=args[1]; else heslo=__Usual._NIL;
		oDCkod.Value = kod;
		oDCheslo.Value = heslo;
		// The title keeps its constructor text unless G_NazovProgramu is non-empty.
		if (!Empty(G_NazovProgramu ))
		{
			TitleText.Value = G_NazovProgramu;
		}
		return __Usual._NIL;
	}

	[XSharp.Internal.ClipperCallingConvention(new string[] {"oParent","uExtra"})]
	public SQL_LOGIN(params __Usual[] args) : base(args)
	{
		TitleText = new VO.FixedText(this, "nazov", "Prihlásenie na SQL server", 400);
		oDCGroupBox1 = new VO.GroupBox(this, "GroupBox1", "");
		oDCFixedText1 = new VO.FixedText(this, "FixedText1", "Kód:");
		oDCkod = new VO.SingleLineEdit(this, "kod", 160);
		oDCFixedText2 = new VO.FixedText(this, "FixedText2", "Heslo:");
		oDCheslo = new VO.SingleLineEdit(this, "heslo", 160);
		DataSourceLabel = new VO.FixedText(this, "txtZdroj", "ODBC zdroj:");
		DataSourceCombo = new VO.ComboBox(this, "zdroj", 160);
		oDCtxtDatabaza = new VO.FixedText(this, "txtDatabaza", "Databáza:");
		oDCdatabaza = new VO.ComboBox(this, "databaza", 160);
		OkButton = new VO.PushButton(this, "btnOK", "OK");
		Caption = "SQL login";
		// PostInit must run after every control exists, because it and SetText assign to those
		// controls directly.
		PostInit(args);
	}
}
