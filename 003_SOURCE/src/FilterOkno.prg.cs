/*
 * Collects one filter condition as a column operator and value, and turns it into SQL text
 * appended to the shared PodmFilter. SG_TYPE and SG_LEN describe the column and decide the format.
 * SetText must run first: it shows the current PodmFilter and fills the operator list. Each button
 * then ends the dialog and leaves its result in PodmFilter and G_BUTTON. The save, select, edit
 * and delete buttons open sqfilter windows over the sqfilter table of saved filters, keyed by
 * fcaption.
 */
using System;
using XSharp;
using VO;
using static KODYGlobal.Functions;

namespace TELNEREL
{
	/// <summary>
	/// The DialogWindow Class.<br/>
	/// </summary>
	public partial class FilterOkno : VO.DialogWindow
	{
		/// <summary>
		/// Passed to ViewAs so each sqfilter window opens in its browse layout.
		/// </summary>
		private static readonly XSharp.__Symbol browseview = new XSharp.__Symbol("BROWSEVIEW");

		/// <summary>
		/// Caption prefix taken from uExtra in PostInit, used to pick the filter to save and to
		/// match the okno column of saved filters.
		/// </summary>
		protected string fcaption;

		[XSharp.Internal.ClipperCallingConvention(new string[] { })]
		public virtual XSharp.__Usual btnaddfilter(params XSharp.__Usual[] args)
		{
			// An empty entry becomes one space so the literal is never empty, and single quotes
			// are doubled to keep the value inside its SQL string, e.g. O'Neil becomes O''Neil.
			string udaj = XSharp.Core.Functions.AllTrim((string)oDCSingleLineEdit1.TextValue);
			if (udaj.Length == 0)
			{
				udaj = " ";
			}
			udaj = udaj.Replace("'", "''");

			// The operator is appended first and rewritten below into its SQL form, e.g.
			// PodmFilter "meno", operator "$", value "ab" gives "meno LIKE '%ab%'".
			PodmFilter = PodmFilter + " " + (string)oDCComboBox1.TextValue + " ";
			if (SG_TYPE == "C")
			{
				if (oDCComboBox1.TextValue == "$")
				{
					PodmFilter = XSharp.RT.Functions.StrTran(PodmFilter, "$", "LIKE");
					PodmFilter = PodmFilter + "'%" + udaj;
					PodmFilter = PodmFilter + "%'";
				}
				else
				{
					if (oDCComboBox1.TextValue == "!=")
					{
						// On text, "!=" means does not contain, with wildcards on both sides.
						PodmFilter = XSharp.RT.Functions.StrTran(PodmFilter, "!=", "NOT LIKE");
						PodmFilter = PodmFilter + "'%" + udaj;
						PodmFilter = PodmFilter + "%'";
					}
					else
					{
						if (oDCComboBox1.TextValue == "=")
						{
							// On text, "=" means starts with: only a trailing wildcard, e.g. "ab"
							// gives LIKE 'ab%'.
							PodmFilter = XSharp.RT.Functions.StrTran(PodmFilter, "=", "LIKE");
							PodmFilter = PodmFilter + "'" + udaj;
							PodmFilter = PodmFilter + "%'";
						}
						else
						{
							if (oDCComboBox1.TextValue == "==")
							{
								// "==" is an exact match against a fixed-width value, so shorter
								// input is padded with spaces to SG_LEN, e.g. SG_LEN 5 and "ab"
								// gives "ab   ". Longer input is left as is.
								if (XSharp.Core.Functions.SLen(udaj) < SG_LEN)
								{
									udaj = udaj + XSharp.Core.Functions.Space(SG_LEN - XSharp.Core.Functions.SLen(udaj));
								}
								PodmFilter = XSharp.RT.Functions.StrTran(PodmFilter, "==", "=");
								PodmFilter = PodmFilter + "'" + udaj + "'";
							}
							else
							{
								// The remaining operators (>, <, <=, >=) compare against the
								// quoted value.
								PodmFilter = PodmFilter + "'" + udaj + "'";
							}
						}
					}
				}
			}
			else
			{
				if (SG_TYPE == "N")
				{
					PodmFilter = PodmFilter + "'" + udaj + "'";
					// A decimal comma becomes a dot, e.g. '3,5' becomes '3.5'.
					PodmFilter = XSharp.RT.Functions.StrTran(PodmFilter, ",", ".");
				}
				else
				{
					if (SG_TYPE == "L")
					{
						PodmFilter = PodmFilter + "'" + udaj + "'";
						// Dots are stripped from logical input, e.g. '.T.' becomes 'T'.
						PodmFilter = XSharp.RT.Functions.StrTran(PodmFilter, ".", "");
					}
					else
					{
						if (SG_TYPE == "D")
						{
							// Style 103 makes SQL Server read the text as dd/mm/yyyy.
							PodmFilter = PodmFilter + "convert(datetime,'" + udaj + "',103)";
						}
					}
				}
			}
			// This value is the only difference from btnfilter; it stays set after the dialog
			// ends.
			G_BUTTON = "_Pridaj_filter";
			EndDialog();
			return new XSharp.__Usual(this);
		}

		/// <summary>
		/// Builds the condition exactly as btnaddfilter does, but clears G_BUTTON instead.
		/// </summary>
		[XSharp.Internal.ClipperCallingConvention(new string[] { })]
		public virtual XSharp.__Usual btnfilter(params XSharp.__Usual[] args)
		{
			string udaj = XSharp.Core.Functions.AllTrim((string)oDCSingleLineEdit1.TextValue);
			if (udaj.Length == 0)
			{
				udaj = " ";
			}
			udaj = udaj.Replace("'", "''");

			PodmFilter = PodmFilter + " " + (string)oDCComboBox1.TextValue + " ";
			if (SG_TYPE == "C")
			{
				if (oDCComboBox1.TextValue == "$")
				{
					PodmFilter = XSharp.RT.Functions.StrTran(PodmFilter, "$", "LIKE");
					PodmFilter = PodmFilter + "'%" + udaj;
					PodmFilter = PodmFilter + "%'";
				}
				else
				{
					if (oDCComboBox1.TextValue == "!=")
					{
						PodmFilter = XSharp.RT.Functions.StrTran(PodmFilter, "!=", "NOT LIKE");
						PodmFilter = PodmFilter + "'%" + udaj;
						PodmFilter = PodmFilter + "%'";
					}
					else
					{
						if (oDCComboBox1.TextValue == "=")
						{
							PodmFilter = XSharp.RT.Functions.StrTran(PodmFilter, "=", "LIKE");
							PodmFilter = PodmFilter + "'" + udaj;
							PodmFilter = PodmFilter + "%'";
						}
						else
						{
							if (oDCComboBox1.TextValue == "==")
							{
								if (XSharp.Core.Functions.SLen(udaj) < SG_LEN)
								{
									udaj = udaj + XSharp.Core.Functions.Space(SG_LEN - XSharp.Core.Functions.SLen(udaj));
								}
								PodmFilter = XSharp.RT.Functions.StrTran(PodmFilter, "==", "=");
								PodmFilter = PodmFilter + "'" + udaj + "'";
							}
							else
							{
								PodmFilter = PodmFilter + "'" + udaj + "'";
							}
						}
					}
				}
			}
			else
			{
				if (SG_TYPE == "N")
				{
					PodmFilter = PodmFilter + "'" + udaj + "'";
					PodmFilter = XSharp.RT.Functions.StrTran(PodmFilter, ",", ".");
				}
				else
				{
					if (SG_TYPE == "L")
					{
						PodmFilter = PodmFilter + "'" + udaj + "'";
						PodmFilter = XSharp.RT.Functions.StrTran(PodmFilter, ".", "");
					}
					else
					{
						if (SG_TYPE == "D")
						{
							PodmFilter = PodmFilter + "convert(datetime,'" + udaj + "',103)";
						}
					}
				}
			}
			G_BUTTON = "";
			EndDialog();
			return new XSharp.__Usual(this);
		}

		[XSharp.Internal.ClipperCallingConvention(new string[] { })]
		public virtual XSharp.__Usual btnnavrat(params XSharp.__Usual[] args)
		{
			// Closes with PodmFilter left unchanged and G_BUTTON set to "END".
			G_BUTTON = "END";
			EndDialog();
			return new XSharp.__Usual(this);
		}

		[XSharp.Internal.ClipperCallingConvention(new string[] { })]
		public virtual XSharp.__Usual btnoprava(params XSharp.__Usual[] args)
		{
			// Loads every saved filter, oldest first. On a query error the owner is rolled back
			// and NIL is returned without closing this dialog.
			XSharp.__Usual oquery = new XSharp.__Usual(new SQLSelect_Extended("select * from sqfilter" + " order by convert(datetime,tmst)", new XSharp.__Usual(oSpojenie1)));
			XSharp.RT.Functions.Send(oquery, "execute");
			if (!XSharp.RT.Functions.Send(oquery, "ShowSelError", false, false))
			{
				XSharp.RT.Functions.Send(Owner, "Rollback");
				return XSharp.__Usual._NIL;
			}

			// Opens the saved filters in "oprava" mode. This dialog is ended before that window is
			// shown.
			XSharp.__Usual oOKNO = new XSharp.__Usual(new sqfilter(Owner, XSharp.__Usual._NIL, XSharp.__Usual._NIL, "oprava"));
			XSharp.RT.Functions.Send(oOKNO, "Use", oquery);
			EndDialog();
			XSharp.RT.Functions.Send(oOKNO, "ViewAs", browseview);
			XSharp.RT.Functions.Send(oOKNO, "show");
			return XSharp.__Usual._NIL;
		}

		[XSharp.Internal.ClipperCallingConvention(new string[] { })]
		public virtual XSharp.__Usual btnuloz(params XSharp.__Usual[] args)
		{
			XSharp.__Usual udaj;
			// The caption prefix picks which filter text is saved: Evid, Celk, or UnicavoFilter
			// for any other caption.
			if (XSharp.Core.Functions.Upper(XSharp.RT.Functions.SubStr(fcaption, 1, 5)) == "[EVID")
			{
				udaj = EvidFilter;
			}
			else
			{
				if (XSharp.Core.Functions.Upper(XSharp.RT.Functions.SubStr(fcaption, 1, 5)) == "[CELK")
				{
					udaj = VymercFilter;
				}
				else
				{
					udaj = UnicavoFilter;
				}
			}
			XSharp.__Usual oOKNO = new XSharp.__Usual(new sqfilter(Owner, XSharp.__Usual._NIL, XSharp.__Usual._NIL, "ulož"));
			// Hands the caption, the first G_INDKS entry and the chosen filter text to the save
			// window.
			XSharp.RT.Functions.Send(oOKNO, "NaplnOkno", fcaption, G_INDKS[0], "xxxxx", udaj, "", "");
			XSharp.RT.Functions.Send(oOKNO, "show");
			EndDialog();
			return new XSharp.__Usual(this);
		}

		[XSharp.Internal.ClipperCallingConvention(new string[] { })]
		public virtual XSharp.__Usual btnvyber(params XSharp.__Usual[] args)
		{
			// Lists only filters whose ks is empty or starts with the first G_INDKS entry, and
			// whose okno equals fcaption. Quotes are doubled in both values.
			string prikaz = "select * from sqfilter"
				+ " where (len(ks)=0 or substring(ltrim(ks),1,5)='" + XSharp.RT.Functions.StrTran(G_INDKS[0], "'", "''") + "')"
				+ " and okno='" + fcaption.Replace("'", "''") + "'"
				+ " order by convert(datetime,tmst)";
			XSharp.__Usual oquery = new XSharp.__Usual(new SQLSelect_Extended(prikaz, new XSharp.__Usual(oSpojenie1)));
			XSharp.RT.Functions.Send(oquery, "execute");
			if (!XSharp.RT.Functions.Send(oquery, "ShowSelError", false, false))
			{
				XSharp.RT.Functions.Send(Owner, "Rollback");
				return XSharp.__Usual._NIL;
			}

			XSharp.__Usual oOKNO = new XSharp.__Usual(new sqfilter(Owner, XSharp.__Usual._NIL, XSharp.__Usual._NIL, "výber"));
			XSharp.RT.Functions.Send(oOKNO, "Use", oquery);
			XSharp.RT.Functions.Send(oOKNO, "ViewAs", browseview);
			XSharp.RT.Functions.Send(oOKNO, "show");
			EndDialog();
			return new XSharp.__Usual(this);
		}

		[XSharp.Internal.ClipperCallingConvention(new string[] { })]
		public virtual XSharp.__Usual btnvymaz(params XSharp.__Usual[] args)
		{
			XSharp.__Usual oquery = new XSharp.__Usual(new SQLSelect_Extended("select * from sqfilter" + " order by convert(datetime,tmst)", new XSharp.__Usual(oSpojenie1)));
			XSharp.RT.Functions.Send(oquery, "execute");
			if (!XSharp.RT.Functions.Send(oquery, "ShowSelError", false, false))
			{
				XSharp.RT.Functions.Send(Owner, "Rollback");
				return XSharp.__Usual._NIL;
			}

			// Unlike the other handlers, the delete window is kept in osqfilter rather than in a
			// local.
			osqfilter = new sqfilter(Owner, XSharp.__Usual._NIL, XSharp.__Usual._NIL, "vymaž");
			XSharp.RT.Functions.Send(osqfilter, "Use", oquery);
			XSharp.RT.Functions.Send(osqfilter, "ViewAs", browseview);
			XSharp.RT.Functions.Send(osqfilter, "show");
			EndDialog();
			return new XSharp.__Usual(this);
		}

		[XSharp.Internal.ClipperCallingConvention(new string[] { })]
		public virtual XSharp.__Usual btnzrus(params XSharp.__Usual[] args)
		{
			// Puts a marker in PodmFilter instead of a condition, with G_BUTTON cleared.
			PodmFilter = "_Zrus_filter";
			G_BUTTON = "";
			EndDialog();
			return new XSharp.__Usual(this);
		}

		[XSharp.Internal.ClipperCallingConvention(new string[] { "oParent", "uExtra" })]
		public override XSharp.__Usual PostInit(params XSharp.__Usual[] args)
		{
			int count = args != null ? args.Length : 0;
			XSharp.__Usual uExtra = count >= 2 ? args[1] : XSharp.__Usual._NIL;
			// Keeps uExtra up to one character past the first "]", e.g. "[EVID] Zoznam" gives
			// "[EVID] ". With no "]", At returns 0 and only the first character is kept.
			fcaption = XSharp.RT.Functions.SubStr(uExtra, 1, XSharp.Core.Functions.At("]", (string)uExtra) + 1);
			// When G_SYSTEM is false, the save and edit buttons are hidden.
			if (!G_SYSTEM)
			{
				oCCbtnuloz.Hide();
				oCCbtnoprava.Hide();
			}
			return XSharp.__Usual._NIL;
		}

		[XSharp.Internal.ClipperCallingConvention(new string[] { "obsah_pola" })]
		public virtual XSharp.__Usual SetText(params XSharp.__Usual[] args)
		{
			int count = args != null ? args.Length : 0;
			XSharp.__Usual obsah_pola = count >= 1 ? args[0] : XSharp.__Usual._NIL;

			// The label shows PodmFilter as it stands before the operator is added.
			oDCcolumname1.TextValue = PodmFilter;
			oDCSingleLineEdit1.Value = XSharp.Core.Functions.AllTrim((string)obsah_pola);

			// "$" (contains) is offered only for non-numeric columns.
			if (SG_TYPE != "N")
			{
				oDCComboBox1.AddItem("$");
			}
			oDCComboBox1.AddItem("=");
			oDCComboBox1.AddItem("==");
			oDCComboBox1.AddItem(">");
			oDCComboBox1.AddItem("<");
			oDCComboBox1.AddItem("!=");
			oDCComboBox1.AddItem("<=");
			oDCComboBox1.AddItem(">=");

			// The default operator is "$" for text and "=" for every other type.
			if (SG_TYPE == "C")
			{
				oDCComboBox1.TextValue = "$";
			}
			else
			{
				oDCComboBox1.TextValue = "=";
			}
			return new XSharp.__Usual(this);
		}
	}
}
