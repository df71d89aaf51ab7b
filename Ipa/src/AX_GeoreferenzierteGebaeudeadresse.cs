/*
 * Adds ten string attributes, a nested postalischeAdresse object and a hatAuch relation to the
 * inherited point object, and moves them between XML and fields. Init marks all of them undefined
 * and leaves the nested object null; FromXml sets what the child elements supply, builds or
 * updates the nested object, and passes each hatAuch href to Alkis.AddRel; FillXml writes the
 * defined strings, the nested object when defined, and finally the relation through
 * Gml.ElementLinks. IsUndef is true only when the base and every one of these parts are unset.
 */
using System.ComponentModel;
using System.Drawing.Design;
using System.Xml.Linq;
using CydaTo;

namespace Ipa
{
	public class AX_GeoreferenzierteGebaeudeadresse : AU_Punktobjekt
	{
		private string dsn;

		private string qua;

		private string lan;

		private string rbz;

		private string krs;

		private string gmd;

		private string ott;

		private string sss;

		private string hnr;

		private string adz;

		private AX_Post poa;

		private string r_haa;

		public AX_GeoreferenzierteGebaeudeadresse()
		{
			Init();
		}

		/// <summary>
		/// Init precedes FromXml so every field without a matching element, including the relation,
		/// stays undefined.
		/// </summary>
		public AX_GeoreferenzierteGebaeudeadresse(XElement xeParent)
		{
			Init();
			FromXml(xeParent);
		}

		public override void Init()
		{
			base.Init();
			Undef.Set(out dsn);
			Undef.Set(out qua);
			Undef.Set(out lan);
			Undef.Set(out rbz);
			Undef.Set(out krs);
			Undef.Set(out gmd);
			Undef.Set(out ott);
			Undef.Set(out sss);
			Undef.Set(out hnr);
			Undef.Set(out adz);
			// Null until the getter or FromXml creates it; IsUndef and FillXml both allow null.
			poa = null;
			Undef.Set(out r_haa);
		}

		/// <summary>
		/// Clears only the hatAuch relation, after the base clears its own; attribute fields and
		/// the nested object are left as they are.
		/// </summary>
		public override void InitRel()
		{
			base.InitRel();
			Undef.Set(out r_haa);
		}

		[Category("AX_GeoreferenzierteGebaeudeadresse")]
		public string datensatznummer
		{
			get
			{
				return dsn;
			}
			set
			{
				dsn = value;
			}
		}

		[Category("AX_GeoreferenzierteGebaeudeadresse")]
		[Editor(typeof(SelectEditor), typeof(UITypeEditor))]
		public string qualitaetsangaben
		{
			get
			{
				return qua;
			}
			set
			{
				qua = value;
			}
		}

		[Category("AX_GeoreferenzierteGebaeudeadresse")]
		public string land
		{
			get
			{
				return lan;
			}
			set
			{
				lan = value;
			}
		}

		[Category("AX_GeoreferenzierteGebaeudeadresse")]
		public string regierungsbezirk
		{
			get
			{
				return rbz;
			}
			set
			{
				rbz = value;
			}
		}

		[Category("AX_GeoreferenzierteGebaeudeadresse")]
		public string kreis
		{
			get
			{
				return krs;
			}
			set
			{
				krs = value;
			}
		}

		[Category("AX_GeoreferenzierteGebaeudeadresse")]
		public string gemeinde
		{
			get
			{
				return gmd;
			}
			set
			{
				gmd = value;
			}
		}

		[Category("AX_GeoreferenzierteGebaeudeadresse")]
		public string ortsteil
		{
			get
			{
				return ott;
			}
			set
			{
				ott = value;
			}
		}

		[Category("AX_GeoreferenzierteGebaeudeadresse")]
		public string strassenschluessel
		{
			get
			{
				return sss;
			}
			set
			{
				sss = value;
			}
		}

		[Category("AX_GeoreferenzierteGebaeudeadresse")]
		public string hausnummer
		{
			get
			{
				return hnr;
			}
			set
			{
				hnr = value;
			}
		}

		[Category("AX_GeoreferenzierteGebaeudeadresse")]
		public string adressierungszusatz
		{
			get
			{
				return adz;
			}
			set
			{
				adz = value;
			}
		}

		/// <summary>
		/// Reading creates an empty AX_Post, so expanding it in a property grid yields a non-null
		/// but undefined object, which IsUndef and FillXml still skip.
		/// </summary>
		[Category("AX_GeoreferenzierteGebaeudeadresse")]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		public AX_Post postalischeAdresse
		{
			get
			{
				if (poa == null)
				{
					poa = new AX_Post();
				}
				return poa;
			}
			set
			{
				poa = value;
			}
		}

		/// <summary>
		/// Hidden from the property grid by Browsable(false); the value is managed through FromXml,
		/// FillXml and InitRel.
		/// </summary>
		[Category("Relationen")]
		[Browsable(false)]
		public string hatAuch
		{
			get
			{
				return r_haa;
			}
			set
			{
				r_haa = value;
			}
		}

		public override bool IsUndef()
		{
			// All ten strings must be undefined before the nested object and the relation are
			// looked at; any defined one returns false at once.
			if (base.IsUndef() && Undef.Is(dsn) && Undef.Is(qua) && Undef.Is(lan) && Undef.Is(rbz) && Undef.Is(krs) && Undef.Is(gmd) && Undef.Is(ott) && Undef.Is(sss) && Undef.Is(hnr) && Undef.Is(adz))
			{
				// The nested address makes the object defined only if it exists and is itself
				// defined.
				if (poa != null && !poa.IsUndef())
				{
					return false;
				}
				return Undef.Is(r_haa);
			}
			return false;
		}

		public override void FromXml(XElement xeParent)
		{
			base.FromXml(xeParent);
			// Children are matched by local name; string elements overwrite on repeat, while
			// absent elements leave fields, the nested object and the relation as they were.
			foreach (XElement item in xeParent.Elements())
			{
				if (item.Name.LocalName == "datensatznummer")
				{
					dsn = item.Value;
				}
				else if (item.Name.LocalName == "qualitaetsangaben")
				{
					qua = item.Value;
				}
				else if (item.Name.LocalName == "land")
				{
					lan = item.Value;
				}
				else if (item.Name.LocalName == "regierungsbezirk")
				{
					rbz = item.Value;
				}
				else if (item.Name.LocalName == "kreis")
				{
					krs = item.Value;
				}
				else if (item.Name.LocalName == "gemeinde")
				{
					gmd = item.Value;
				}
				else if (item.Name.LocalName == "ortsteil")
				{
					ott = item.Value;
				}
				else if (item.Name.LocalName == "strassenschluessel")
				{
					sss = item.Value;
				}
				else if (item.Name.LocalName == "hausnummer")
				{
					hnr = item.Value;
				}
				else if (item.Name.LocalName == "adressierungszusatz")
				{
					adz = item.Value;
				}
				else if (item.Name.LocalName == "postalischeAdresse")
				{
					// The first postalischeAdresse element constructs the object from XML; if one
					// exists already, the element is parsed into it instead.
					if (poa == null)
					{
						poa = new AX_Post(item);
					}
					else
					{
						poa.FromXml(item);
					}
				}
				else if (item.Name.LocalName == "hatAuch")
				{
					// The field is passed by ref so AddRel can update the stored relation with
					// this element's href attribute; every hatAuch element is handed to it in
					// turn.
					Alkis.AddRel(ref r_haa, Alkis.Attribute(item, "href"));
				}
			}
		}

		public override void FillXml(XElement xeParent)
		{
			// Output order is the base elements, the ten strings in field order, the address, then
			// the relation, each only when defined.
			base.FillXml(xeParent);
			if (!Undef.Is(dsn))
			{
				xeParent.Add(Alkis.Element("datensatznummer", dsn));
			}
			if (!Undef.Is(qua))
			{
				xeParent.Add(Alkis.Element("qualitaetsangaben", qua));
			}
			if (!Undef.Is(lan))
			{
				xeParent.Add(Alkis.Element("land", lan));
			}
			if (!Undef.Is(rbz))
			{
				xeParent.Add(Alkis.Element("regierungsbezirk", rbz));
			}
			if (!Undef.Is(krs))
			{
				xeParent.Add(Alkis.Element("kreis", krs));
			}
			if (!Undef.Is(gmd))
			{
				xeParent.Add(Alkis.Element("gemeinde", gmd));
			}
			if (!Undef.Is(ott))
			{
				xeParent.Add(Alkis.Element("ortsteil", ott));
			}
			if (!Undef.Is(sss))
			{
				xeParent.Add(Alkis.Element("strassenschluessel", sss));
			}
			if (!Undef.Is(hnr))
			{
				xeParent.Add(Alkis.Element("hausnummer", hnr));
			}
			if (!Undef.Is(adz))
			{
				xeParent.Add(Alkis.Element("adressierungszusatz", adz));
			}
			if (poa != null && !poa.IsUndef())
			{
				xeParent.Add(poa.ToXml("postalischeAdresse"));
			}
			// The stored relation value is handed to Gml.ElementLinks together with the element
			// name hatAuch, the counterpart of reading href attributes in FromXml.
			if (!Undef.Is(r_haa))
			{
				Gml.ElementLinks(xeParent, "hatAuch", r_haa);
			}
		}
	}
}
