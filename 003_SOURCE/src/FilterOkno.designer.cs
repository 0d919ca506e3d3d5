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
	
	}
}
#pragma warning restore 1591
