using XSharp;
using XSharp.Internal;

/// <summary>Window over a code table without a window of its own (ksymbol): the generic commands of DataWindow_Extended.</summary>
public partial class W_KSymbol : DataWindow_Extended
{
	[ClipperCallingConvention(new string[] { "oOwner", "oSource", "nResourceID", "uExtra" })]
	public W_KSymbol(params __Usual[] args) : base(args)
	{
		Caption = "[[KSymbol]";
		PostInit(args);
	}

	/// <summary>
	/// Attaches the update menu only and ignores uExtra, so this window never enters an edit mode.
	/// </summary>
	[ClipperCallingConvention(new string[] { })]
	public override __Usual PostInit(params __Usual[] args)
	{
		Menu = new Z_UPDATEMENU();
		return __Usual._NIL;
	}

	[ClipperCallingConvention(new string[] { })]
	public override __Usual _Návrat(params __Usual[] args)
	{
		KODYGlobal.Functions.SQL_BYORDER = "";
		KODYGlobal.Functions.UnicavoFilter = "";
		EndWindow();
		return __Usual._NIL;
	}
}
