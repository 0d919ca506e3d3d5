using XSharp;
using XSharp.Internal;

/// <summary>Window over the table cispokuta: the generic commands, as W_KSymbol.</summary>
public partial class W_Pokuta : W_KSymbol
{
	[ClipperCallingConvention(new string[] { "oOwner", "oSource", "nResourceID", "uExtra" })]
	public W_Pokuta(params __Usual[] args) : base(args)
	{
		// Set after the base constructor returns, so this caption replaces any set there.
		Caption = "[[Pokuta]";
	}
}
