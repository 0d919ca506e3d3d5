using XSharp;
using XSharp.Internal;
using VO;

namespace TELNEREL
{
	public partial class sqfilter
	{
		[ClipperCallingConvention(new string[] { "oWindow", "iCtlID", "oServer", "uExtra" })]
		public sqfilter(params __Usual[] args) : base(args)
		{
			oDBOKNO = new DataColumn(this, "OKNO", "Okno", 25);
			oDBKS = new DataColumn(this, "KS", "KS", 5);
			oDBPOPIS = new DataColumn(this, "POPIS", "Popis", 30);
			oDCFixedText1 = new FixedText(this, "FixedText1", "Okno:");
			oDCokno = new SingleLineEdit(this, "okno");
			oDCFixedText6 = new FixedText(this, "FixedText6", "KS:");
			oDCks = new SingleLineEdit(this, "ks", 60);
			oDCFixedText2 = new FixedText(this, "FixedText2", "Popis:");
			oDCpopis = new SingleLineEdit(this, "popis");
			oDCFixedText3 = new FixedText(this, "FixedText3", "Filter 1:");
			oDCfilter1 = new MultiLineEdit(this, "filter1");
			oDCFixedText4 = new FixedText(this, "FixedText4", "Filter 2:");
			oDCfilter2 = new MultiLineEdit(this, "filter2");
			Caption = "[Databáza filtrov]";
			PostInit(args);
		}
	}
}
