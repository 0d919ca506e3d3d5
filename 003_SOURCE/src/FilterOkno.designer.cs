#pragma warning disable 1591

namespace TELNEREL
{
	partial class FilterOkno
	{
		protected VO.PushButton oCCbtnaddfilter; 
		protected VO.PushButton oCCbtnuloz; 
		protected VO.PushButton oCCbtnvyber; 
		protected VO.PushButton oCCbtnoprava; 
		protected VO.PushButton oCCbtnnavrat; 
		protected VO.GroupBox oDCGroupBox1; 
		protected VO.GroupBox oDCGroupBox2; 
		protected VO.SingleLineEdit oDCSingleLineEdit1; 
		protected VO.ComboBox oDCComboBox1; 
		protected VO.FixedText oDCcolumname1; 
		protected VO.PushButton oCCbtnzrus; 
		protected VO.PushButton oCCbtnfilter; 
		protected VO.PushButton oCCbtnvymaz;

		[XSharp.Internal.ClipperCallingConvention(new string[] { "oParent", "uExtra" })]
		public FilterOkno(params XSharp.__Usual[] args) : base(args)
		{
			oDCGroupBox1 = new VO.GroupBox(this, "GroupBox1", "Podmienka");
			oDCcolumname1 = new VO.FixedText(this, "columname1", "");
			oDCComboBox1 = new VO.ComboBox(this, "ComboBox1", 80);
			oDCSingleLineEdit1 = new VO.SingleLineEdit(this, "SingleLineEdit1");
			oCCbtnfilter = new VO.PushButton(this, "btnfilter", "Filter");
			oCCbtnaddfilter = new VO.PushButton(this, "btnaddfilter", "Pridaj filter");
			oCCbtnzrus = new VO.PushButton(this, "btnzrus", "Zruš filter");
			oDCGroupBox2 = new VO.GroupBox(this, "GroupBox2", "Uložené filtre");
			oCCbtnuloz = new VO.PushButton(this, "btnuloz", "Ulož");
			oCCbtnvyber = new VO.PushButton(this, "btnvyber", "Výber");
			oCCbtnoprava = new VO.PushButton(this, "btnoprava", "Oprava");
			oCCbtnvymaz = new VO.PushButton(this, "btnvymaz", "Vymaž");
			oCCbtnnavrat = new VO.PushButton(this, "btnnavrat", "Návrat");
			Caption = "Filter";
			PostInit(args);
		}
	}
}
#pragma warning restore 1591
