using XSharp;
using XSharp.Internal;

namespace KODYSQL
{
	/// <summary>KODYSQL's functions.</summary>
	public static class Functions
	{
		// init procedure of KODYSQL
		public static void __n9f7b49565799606c48825301() => Module1.RunInitProcs();
		public static void __n8d3551ed425ab232d0c4330b() { }
	}
}

namespace SELTAVIA
{
}
