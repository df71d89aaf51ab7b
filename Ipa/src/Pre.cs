/*
 * Defines display rules for the area types 41001 to 41007, with one Pre0 subclass for each. GetSn
 * returns a code pair joined by a semicolon. SetPre reads child elements of the feature element
 * m_xeAx, matched by local name only, and issues PPO and TPO calls with fixed codes, setting Attr
 * before each group of calls. Texts are either literals or GetSelVal lookups keyed by element
 * name, an index and the element's code. Pre41005 reads its elements in Init instead, so its GetSn
 * and SetPre depend on Init having run for the current element.
 */
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;

namespace Ipa
{
	//-------------------------------------------------
	//  ***   Preguide Area (41001):  Wohnbaufläche   ***
	//-------------------------------------------------
	public class Pre41001 : Pre0
	{
		/// <summary>
		/// Returns the same pair for every element of this type.
		/// </summary>
		public override string GetSn()
		{
			return "2515;1401";
		}

		/// <summary>
		/// Produces nothing except the name, and nothing at all when the name value is empty.
		/// </summary>
		public override void SetPre()
		{
			string nam = PreBase.GetValue(m_xeAx, "name");			// "name"

			// (SusPrt) "NAM" -> "4141" に変更
			if (nam != "")
			{
				TPO("NAM", "4141", nam);
			}
		}
	}

	//--------------------------------------------------------------
	//  ***   Preguide Area (41002):  Industrie- und Gewerbefläche   ***
	//--------------------------------------------------------------
	public class Pre41002 : Pre0
	{
		public override string GetSn()
		{
			return "2515;1403";
		}

		/// <summary>
		/// Each of these helpers passes its element name, its own index (1 to 4 across FKT, LGT,
		/// FGT and PEG) and the raw code to GetSelVal.
		/// </summary>
		private string FKT(string code)
		{
			return GetSelVal("funktion", 1, code);
		}

		private string LGT(string code)
		{
			return GetSelVal("lagergut", 2, code);
		}

		private string FGT(string code)
		{
			return GetSelVal("foerdergut", 3, code);
		}

		private string PEG(string code)
		{
			return GetSelVal("primaerenergie", 4, code);
		}

		public override void SetPre()
		{
			string subNodeName;
			string fkt = "";			// "funktion"
			string fgt = "";			// "foerdergut"
			string lgt = "";			// "lagergut"
			string peg = "";			// "primaerenergie"
			string nam = "";			// "name"

			// When an element name repeats, the last value read wins; elements with other names
			// are ignored.
			foreach (XElement subNode in m_xeAx.Elements())
			{
				subNodeName = subNode.Name.LocalName;
				if (subNodeName == "funktion")
				{
					fkt = subNode.Value;
				}
				else if (subNodeName == "foerdergut")
				{
					fgt = subNode.Value;
				}
				else if (subNodeName == "lagergut")
				{
					lgt = subNode.Value;
				}
				else if (subNodeName == "primaerenergie")
				{
					peg = subNode.Value;
				}
				else if (subNodeName == "name")
				{
					nam = subNode.Value;
				}
			}

			// Every function-dependent call below runs under the FKT attribute, and the name call
			// at the end uses the three-argument form instead of changing Attr.
			Attr = "FKT";
			if (fkt == "1730")
			{
				PPO("3401");
			}
			else if (fkt == "1740")
			{
				txt = "Lagerplatz";
				// The stored good is appended in parentheses on a second line unless it is missing
				// or 9999; otherwise the text stays "Lagerplatz" alone.
				if ((lgt != "") && (lgt != "9999"))
				{
					txt += "\n(" + LGT(lgt) + ")";
				}
				TPO("4140", txt);
			}
			else if (fkt == "2510")
			{
				PPO("3402");
				if (fgt != "")
				{
					TPO("4140", FGT(fgt));
				}
			}
			else if ((fkt == "2520") || (fkt == "2522"))
			{
				// Each code and its counterpart ending in 2 take the same branch, and both are
				// looked up through FKT.
				TPO("4140", FKT(fkt));
			}
			else if ((fkt == "2530") || (fkt == "2532"))
			{
				PPO("3403");
				if (peg != "")
				{
					TPO("4140", PEG(peg));
				}
			}
			else if (fkt == "2540")
			{
				PPO("3404");
			}
			else if ((fkt == "2550") || (fkt == "2552"))
			{
				TPO("4140", FKT(fkt));
			}
			else if ((fkt == "2560") || (fkt == "2562"))
			{
				TPO("4140", FKT(fkt));
			}
			else if ((fkt == "2570") || (fkt == "2572"))
			{
				// With no usable primary energy the label is the function alone; otherwise the
				// energy follows in parentheses on a second line.
				if ((peg == "") || (peg == "9999"))
				{
					TPO("4140", FKT(fkt));
				}
				else
				{
					TPO("4140", FKT(fkt) + "\n(" + PEG(peg) + ")");
				}
			}
			else if ((fkt == "2580") || (fkt == "2582"))
			{
				TPO("4140", FKT(fkt));
			}
			else if ((fkt == "2610") || (fkt == "2612"))
			{
				// Some functions use fixed text here rather than a lookup.
				TPO("4140", "Kläranlage");
			}
			else if ((fkt == "2620") || (fkt == "2622"))
			{
				TPO("4140", FKT(fkt));
			}
			else if (fkt == "2630")
			{
				TPO("4140", "Deponie");
			}
			else if (fkt == "2640")
			{
				TPO("4140", "Deponie (untertägig)");
			}

			// A function code not listed above produces no function output, but the name is still
			// written.
			if (nam != "")
			{
				// (SusPrt) "NAM" -> "4141" に変更
				TPO("NAM", "4141", nam);
			}
		}
	}

	//--------------------------------------------------------------
	//  ***   Preguide Area (41003):  Halde   ***
	//--------------------------------------------------------------
	public class Pre41003 : Pre0
	{
		/// <summary>
		/// Shares its pair with 41002 and 41004.
		/// </summary>
		public override string GetSn()
		{
			return "2515;1403";
		}

		private string LGT(string code)
		{
			return GetSelVal("lagergut", 1, code);
		}

		public override void SetPre()
		{
			string subNodeName;

			string lgt = "";			// "lagergut"
			string nam = "";			// "name"

			foreach (XElement subNode in m_xeAx.Elements())
			{
				subNodeName = subNode.Name.LocalName;
				if (subNodeName == "lagergut")
				{
					lgt = subNode.Value;
				}
				else if (subNodeName == "name")
				{
					nam = subNode.Value;
				}
			}

			// The Halde text is written for every element, with the stored good added only when it
			// is present and not 9999.
			Attr = "Halde_LGT";
			if ((lgt == "") || (lgt == "9999"))
			{
				TPO("4140", "Halde");
			}
			else
			{
				TPO("4140", "Halde" + "\n(" + LGT(lgt) + ")");
			}

			Attr = "NAM";
			if (nam != "")
			{
				// (SusPrt) "NAM" -> "4141" に変更
				TPO("4141", nam);
			}
		}
	}

	//--------------------------------------------------------------
	//  ***   Preguide Area (41004):  Bergbaubetrieb   ***
	//--------------------------------------------------------------
	public class Pre41004 : Pre0
	{
		public override string GetSn()
		{
			return "2515;1403";
		}

		private string AGT(string code)
		{
			return GetSelVal("abbaugut", 1, code);
		}

		public override void SetPre()
		{
			string subNodeName;
			string agt = "";			// "abbaugut"
			string zus = "";			// "zustand"
			string nam = "";			// "name"

			foreach (XElement subNode in m_xeAx.Elements())
			{
				subNodeName = subNode.Name.LocalName;
				if (subNodeName == "abbaugut")
				{
					agt = subNode.Value;
				}
				else if (subNodeName == "zustand")
				{
					zus = subNode.Value;
				}
				else if (subNodeName == "name")
				{
					nam = subNode.Value;
				}
			}

			Attr = "ZUS";
			// Every zustand other than 2100, including a missing one, selects 3405; only 2100
			// selects 3406.
			if ((zus == "") || (zus != "2100"))
			{
				PPO("3405");
			}
			else
			{
				PPO("3406");
			}

			Attr = "AGT";
			if (agt != "")
			{
				// When present, the mined good appears on its own in parentheses.
				TPO("4140", "(" + AGT(agt) + ")");
			}

			Attr = "NAM";
			if (nam != "")
			{
				// (SusPrt) "NAM" -> "4141" に変更
				TPO("4141", nam);
			}
		}
	}

	//----------------------------------------------------------------------
	//  ***   Preguide Area (41005):  TagebauGrubeSteinbruch   ***
	//----------------------------------------------------------------------
	public class Pre41005 : Pre0
	{
		/// <summary>
		/// Filled by Init and read by GetSn and SetPre.
		/// </summary>
		private string agt;		// "abbaugut"	(Torfstich と比較)
		private string zus;		// "zustand"
		private string nam;		// "name"

		public override void Init(int objNo, XElement xeAx)
		{
			base.Init(objNo, xeAx);

			agt = "";
			zus = "";
			nam = "";

			// With no element, all three fields stay empty, so GetSn gives 2515;1403 and SetPre
			// writes only the 3407 point.
			if (m_xeAx != null)
			{
				string subNodeName;

				foreach (XElement subNode in m_xeAx.Elements())
				{
					subNodeName = subNode.Name.LocalName;
					if (subNodeName == "abbaugut")
					{
						agt = subNode.Value;
					}
					else if (subNodeName == "zustand")
					{
						zus = subNode.Value;
					}
					else if (subNodeName == "name")
					{
						nam = subNode.Value;
					}
				}
			}
		}

		public override string GetSn()
		{
			// Abbaugut 4010 selects the other pair, and the choice is also stored in sgn before
			// being returned.
			if (agt == "4010")
			{
				sgn = "2515;1404";
			}
			else
			{
				sgn = "2515;1403";
			}

			return sgn;
		}

		private string AGT(string code)
		{
			return GetSelVal("abbaugut", 1, code);
		}

		public override void SetPre()
		{
			Attr = "FKT";
			// The 3407 point is written for every element, whatever its attributes.
			PPO("3407");

			Attr = "AGT";
			// Code 4010 gets fixed text instead of a GetSelVal lookup; any other non-empty code is
			// looked up and wrapped in parentheses.
			if (agt == "4010")
			{
				TPO("4140", "(Torfstich)");
			}
			else if (agt != "")
			{
				TPO("4140", "(" + AGT(agt) + ")");
			}

			Attr = "NAM";
			if (nam != "")
			{
				// (SusPrt) "NAM" -> "4141" に変更
				TPO("4141", nam);
			}
		}
	}

	//--------------------------------------------------------------
	//  ***   Preguide Area (41006):  FlächeGemischterNutzung   ***
	//--------------------------------------------------------------
	public class Pre41006 : Pre0
	{
		public override string GetSn()
		{
			return "2515;1401";
		}

		/// <summary>
		/// Behaves the same as Pre41001: only a non-empty name produces output.
		/// </summary>
		public override void SetPre()
		{
			string nam = PreBase.GetValue(m_xeAx, "name");			// "name"

			// (SusPrt) "NAM" -> "4141" に変更
			if (nam != "")
			{
				TPO("NAM", "4141", nam);
			}
		}
	}

	//--------------------------------------------------------------
	//  ***   Preguide Area (41007):  FlächeBesondererFunktionalPraegung   ***
	//--------------------------------------------------------------
	public class Pre41007 : Pre0
	{
		public override string GetSn()
		{
			return "2515;1401";
		}

		/// <summary>
		/// Behaves the same as Pre41001 and Pre41006, with the same pair and name-only output.
		/// </summary>
		public override void SetPre()
		{
			string nam = PreBase.GetValue(m_xeAx, "name");			// "name"

			// (SusPrt) "NAM" -> "4141" に変更
			if (nam != "")
			{
				TPO("NAM", "4141", nam);
			}
		}
	}
}
