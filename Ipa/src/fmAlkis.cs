/*
 * Each class below keeps the attributes of one feature type in private fields. Every field holds
 * an undefined marker from CydaTo.Undef until a value is set, and the properties carry Category
 * and Editor attributes for a property grid. The XElement constructor calls Init before FromXml,
 * so any field the XML lacks stays undefined. FromXml reads child elements by local name, and
 * FillXml writes back only the defined fields. Each override calls its base first, so inherited
 * attributes are handled before the class's own.
 */
namespace Ipa {
	using System;
	using System.Xml.Linq;

	/// <summary>
	/// Adds one string attribute to the inherited area object; the other classes below follow the
	/// same pattern with more fields.
	/// </summary>
	public class AX_Tagesabschnitt : AG_Flaechenobjekt {
		string tnu;

		public AX_Tagesabschnitt() {
			// Init is virtual, so this call runs the most derived override, which chains down
			// through base.Init before setting this class's field.
			Init();
		}

		public AX_Tagesabschnitt(XElement xeParent) {
			Init();
			// Init has to run first: FromXml only assigns the fields named in the XML, so every
			// other field keeps the undefined marker set by Init.
			FromXml(xeParent);
		}

		public override void Init() {
			base.Init();
			// The field is passed by out so Set can write the undefined marker straight into it.
			CydaTo.Undef.Set(out tnu);
		}

		[System.ComponentModel.Category("AX_Tagesabschnitt")]
		public string tagesabschnittsnummer { get { return tnu; } set { tnu = value; } }

		public override bool IsUndef() {
			// Short-circuits on the base result: the object counts as undefined only if the
			// inherited attributes and tnu are all undefined.
			return base.IsUndef() && CydaTo.Undef.Is(tnu);
		}

		public override void FromXml(XElement xeParent) {
			// The base reads its own elements from the same parent, and this loop scans the same
			// children again for names the base does not handle.
			base.FromXml(xeParent);
			foreach(XElement xe in xeParent.Elements()) {
				// Element names with no case are skipped; if a name occurs twice, the later
				// element's value overwrites the earlier one.
				switch(xe.Name.LocalName) {
					case "tagesabschnittsnummer": tnu = xe.Value; break;
				}
			}
		}

		public override void FillXml(XElement xeParent) {
			base.FillXml(xeParent);
			// An undefined value produces no element at all, so an attribute that was absent on
			// reading is also absent on writing.
			if(!CydaTo.Undef.Is(tnu)) xeParent.Add(Alkis.Element("tagesabschnittsnummer", tnu));
		} // FillXml
	} // AX_Tagesabschnitt

	/// <summary>
	/// Line feature with two string attributes, read and written in the order they are declared.
	/// </summary>
	public class AX_TopographischeLinie : AU_Linienobjekt {
		string lds; string soe;

		public AX_TopographischeLinie() {
			Init();
		}

		public AX_TopographischeLinie(XElement xeParent) {
			Init();
			FromXml(xeParent);
		}

		public override void Init() {
			base.Init();
			// Both fields get the undefined marker after base.Init, so a fresh object reports
			// IsUndef true exactly when its base part does.
			CydaTo.Undef.Set(out lds); CydaTo.Undef.Set(out soe);
		}

		/// <summary>
		/// The Editor attribute makes a property grid edit this value through SelectEditor instead
		/// of a plain text box.
		/// </summary>
		[System.ComponentModel.Category("AX_TopographischeLinie")]
		[System.ComponentModel.Editor(typeof(SelectEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public string liniendarstellung { get { return lds; } set { lds = value; } }
		[System.ComponentModel.Category("AX_TopographischeLinie")]
		public string sonstigeEigenschaft { get { return soe; } set { soe = value; } }

		public override bool IsUndef() {
			return base.IsUndef() && CydaTo.Undef.Is(lds) && CydaTo.Undef.Is(soe);
		}

		public override void FromXml(XElement xeParent) {
			base.FromXml(xeParent);
			foreach(XElement xe in xeParent.Elements()) {
				switch(xe.Name.LocalName) {
					case "liniendarstellung": lds = xe.Value; break;
					case "sonstigeEigenschaft": soe = xe.Value; break;
				}
			}
		}

		public override void FillXml(XElement xeParent) {
			base.FillXml(xeParent);
			// Elements are appended in this fixed order after those of the base, so the output
			// order does not depend on the order in the input.
			if(!CydaTo.Undef.Is(lds)) xeParent.Add(Alkis.Element("liniendarstellung", lds));
			if(!CydaTo.Undef.Is(soe)) xeParent.Add(Alkis.Element("sonstigeEigenschaft", soe));
		} // FillXml
	} // AX_TopographischeLinie

	/// <summary>
	/// Three string attributes, each shown with SelectEditor in a property grid.
	/// </summary>
	public class AX_Transportanlage : AX_BauwerkeEinrichtungen_SA_AU_Objekt {
		string bwf; string pro; string ofl;

		public AX_Transportanlage() {
			Init();
		}

		public AX_Transportanlage(XElement xeParent) {
			Init();
			FromXml(xeParent);
		}

		public override void Init() {
			base.Init();
			CydaTo.Undef.Set(out bwf); CydaTo.Undef.Set(out pro); CydaTo.Undef.Set(out ofl);
		}

		[System.ComponentModel.Category("AX_Transportanlage")]
		[System.ComponentModel.Editor(typeof(SelectEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public string bauwerksfunktion { get { return bwf; } set { bwf = value; } }
		[System.ComponentModel.Category("AX_Transportanlage")]
		[System.ComponentModel.Editor(typeof(SelectEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public string produkt { get { return pro; } set { pro = value; } }
		[System.ComponentModel.Category("AX_Transportanlage")]
		[System.ComponentModel.Editor(typeof(SelectEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public string lageZurErdoberflaeche { get { return ofl; } set { ofl = value; } }

		public override bool IsUndef() {
			// If all three own fields are undefined but any inherited attribute is set, this still
			// returns false.
			return base.IsUndef() && CydaTo.Undef.Is(bwf) && CydaTo.Undef.Is(pro) && CydaTo.Undef.Is(ofl);
		}

		public override void FromXml(XElement xeParent) {
			base.FromXml(xeParent);
			foreach(XElement xe in xeParent.Elements()) {
				switch(xe.Name.LocalName) {
					case "bauwerksfunktion": bwf = xe.Value; break;
					case "produkt": pro = xe.Value; break;
					case "lageZurErdoberflaeche": ofl = xe.Value; break;
				}
			}
		}

		public override void FillXml(XElement xeParent) {
			base.FillXml(xeParent);
			if(!CydaTo.Undef.Is(bwf)) xeParent.Add(Alkis.Element("bauwerksfunktion", bwf));
			if(!CydaTo.Undef.Is(pro)) xeParent.Add(Alkis.Element("produkt", pro));
			if(!CydaTo.Undef.Is(ofl)) xeParent.Add(Alkis.Element("lageZurErdoberflaeche", ofl));
		} // FillXml
	} // AX_Transportanlage

	/// <summary>
	/// Mixes string attributes, a double and one relation; the double needs the nullable property
	/// below and a number conversion in FromXml and FillXml.
	/// </summary>
	public class AX_Turm : AX_BauwerkeEinrichtungen_SA_AG_Objekt {
		string bwf; double hho; string nam; string zus; string r_za;

		public AX_Turm() {
			Init();
		}

		public AX_Turm(XElement xeParent) {
			Init();
			FromXml(xeParent);
		}

		/// <summary>
		/// Puts every attribute and the relation in its undefined state. hho is a double and, like
		/// the strings, is set through an out parameter.
		/// </summary>
		public override void Init() {
			base.Init();
			CydaTo.Undef.Set(out bwf); CydaTo.Undef.Set(out hho); CydaTo.Undef.Set(out nam); CydaTo.Undef.Set(out zus); CydaTo.Undef.Set(out r_za);
		}

		/// <summary>
		/// Resets only the relation field and leaves the plain attributes as they are, whereas Init
		/// resets both.
		/// </summary>
		public override void InitRel() {
			base.InitRel();
			CydaTo.Undef.Set(out r_za);
		}

		[System.ComponentModel.Category("AX_Turm")]
		[System.ComponentModel.Editor(typeof(SelectEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public string bauwerksfunktion { get { return bwf; } set { bwf = value; } }
		[System.ComponentModel.Category("AX_Turm")]
		public double? objekthoehe {
			get {
				// Example: after Init, hho holds the undefined marker and this returns null; after
				// setting 12.5, the getter returns 12.5 and IsUndef becomes false.
				if(CydaTo.Undef.Is(hho)) return null;
				return hho;
			} set {
				// Assigning null does not store null in the double; it puts the undefined marker
				// back, so IsUndef and FillXml treat the height as not set.
				if(value != null) hho = (double)value;
				else CydaTo.Undef.Set(out hho);
		}
		}
		[System.ComponentModel.Category("AX_Turm")]
		public string name { get { return nam; } set { nam = value; } }
		[System.ComponentModel.Category("AX_Turm")]
		[System.ComponentModel.Editor(typeof(SelectEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public string zustand { get { return zus; } set { zus = value; } }
		/// <summary>
		/// Browsable(false) keeps the relation out of the property grid, but it is still read and
		/// written through FromXml and FillXml.
		/// </summary>
		[System.ComponentModel.Category("Relationen")]
		[System.ComponentModel.Browsable(false)]
		public string zeigtAuf { get { return r_za; } set { r_za = value; } }

		public override bool IsUndef() {
			return base.IsUndef() && CydaTo.Undef.Is(bwf) && CydaTo.Undef.Is(hho) && CydaTo.Undef.Is(nam) && CydaTo.Undef.Is(zus) && CydaTo.Undef.Is(r_za);
		}

		public override void FromXml(XElement xeParent) {
			base.FromXml(xeParent);
			foreach(XElement xe in xeParent.Elements()) {
				switch(xe.Name.LocalName) {
					case "bauwerksfunktion": bwf = xe.Value; break;
					// The text is converted with Alkis.StrToDouble, the counterpart of the
					// DoubleToStr call in FillXml.
					case "objekthoehe": hho = Alkis.StrToDouble(xe.Value); break;
					case "name": nam = xe.Value; break;
					case "zustand": zus = xe.Value; break;
					// The relation comes from the element's href attribute, not from its text;
					// r_za is passed by ref so AddRel can update the stored value in place.
					case "zeigtAuf": Alkis.AddRel(ref r_za, Alkis.Attribute(xe, "href")); break;
				}
			}
		}

		public override void FillXml(XElement xeParent) {
			base.FillXml(xeParent);
			if(!CydaTo.Undef.Is(bwf)) xeParent.Add(Alkis.Element("bauwerksfunktion", bwf));
			// The double is turned back into text with Alkis.DoubleToStr before it is added.
			if(!CydaTo.Undef.Is(hho)) xeParent.Add(Alkis.Element("objekthoehe", Alkis.DoubleToStr(hho)));
			if(!CydaTo.Undef.Is(nam)) xeParent.Add(Alkis.Element("name", nam));
			if(!CydaTo.Undef.Is(zus)) xeParent.Add(Alkis.Element("zustand", zus));
			// Relations are written through Gml.ElementLinks from the stored string, not through
			// Alkis.Element as the plain attributes are.
			if(!CydaTo.Undef.Is(r_za)) Gml.ElementLinks(xeParent, "zeigtAuf", r_za);
		} // FillXml
	} // AX_Turm

	/// <summary>
	/// Three string attributes added to what AX_TatsaechlicheNutzung already holds; name is free
	/// text, the other two use SelectEditor.
	/// </summary>
	public class AX_UnlandVegetationsloseFlaeche : AX_TatsaechlicheNutzung {
		string ofm; string nam; string fkt;

		public AX_UnlandVegetationsloseFlaeche() {
			Init();
		}

		public AX_UnlandVegetationsloseFlaeche(XElement xeParent) {
			Init();
			FromXml(xeParent);
		}

		public override void Init() {
			base.Init();
			CydaTo.Undef.Set(out ofm); CydaTo.Undef.Set(out nam); CydaTo.Undef.Set(out fkt);
		}

		[System.ComponentModel.Category("AX_UnlandVegetationsloseFlaeche")]
		[System.ComponentModel.Editor(typeof(SelectEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public string oberflaechenmaterial { get { return ofm; } set { ofm = value; } }
		[System.ComponentModel.Category("AX_UnlandVegetationsloseFlaeche")]
		public string name { get { return nam; } set { nam = value; } }
		[System.ComponentModel.Category("AX_UnlandVegetationsloseFlaeche")]
		[System.ComponentModel.Editor(typeof(SelectEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public string funktion { get { return fkt; } set { fkt = value; } }

		public override bool IsUndef() {
			return base.IsUndef() && CydaTo.Undef.Is(ofm) && CydaTo.Undef.Is(nam) && CydaTo.Undef.Is(fkt);
		}

		public override void FromXml(XElement xeParent) {
			base.FromXml(xeParent);
			// Same scan as in the other classes: known names are assigned and all others fall
			// through, so elements handled by the base are ignored here.
			foreach(XElement xe in xeParent.Elements()) {
				switch(xe.Name.LocalName) {
					case "oberflaechenmaterial": ofm = xe.Value; break;
					case "name": nam = xe.Value; break;
					case "funktion": fkt = xe.Value; break;
				}
			}
		}

		public override void FillXml(XElement xeParent) {
			base.FillXml(xeParent);
			if(!CydaTo.Undef.Is(ofm)) xeParent.Add(Alkis.Element("oberflaechenmaterial", ofm));
			if(!CydaTo.Undef.Is(nam)) xeParent.Add(Alkis.Element("name", nam));
			if(!CydaTo.Undef.Is(fkt)) xeParent.Add(Alkis.Element("funktion", fkt));
		} // FillXml
	} // AX_UnlandVegetationsloseFlaeche

	/// <summary>
	/// Four string attributes; name is free text and the other three use SelectEditor.
	/// </summary>
	public class AX_UntergeordnetesGewaesser : AX_BauwerkeEinrichtungen_SA_AU_Objekt {
		string nam; string fkt; string ofl; string hyd;

		public AX_UntergeordnetesGewaesser() {
			Init();
		}

		public AX_UntergeordnetesGewaesser(XElement xeParent) {
			Init();
			FromXml(xeParent);
		}

		public override void Init() {
			base.Init();
			CydaTo.Undef.Set(out nam); CydaTo.Undef.Set(out fkt); CydaTo.Undef.Set(out ofl); CydaTo.Undef.Set(out hyd);
		}

		[System.ComponentModel.Category("AX_UntergeordnetesGewaesser")]
		public string name { get { return nam; } set { nam = value; } }
		[System.ComponentModel.Category("AX_UntergeordnetesGewaesser")]
		[System.ComponentModel.Editor(typeof(SelectEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public string funktion { get { return fkt; } set { fkt = value; } }
		[System.ComponentModel.Category("AX_UntergeordnetesGewaesser")]
		[System.ComponentModel.Editor(typeof(SelectEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public string lageZurErdoberflaeche { get { return ofl; } set { ofl = value; } }
		[System.ComponentModel.Category("AX_UntergeordnetesGewaesser")]
		[System.ComponentModel.Editor(typeof(SelectEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public string hydrologischesMerkmal { get { return hyd; } set { hyd = value; } }

		public override bool IsUndef() {
			return base.IsUndef() && CydaTo.Undef.Is(nam) && CydaTo.Undef.Is(fkt) && CydaTo.Undef.Is(ofl) && CydaTo.Undef.Is(hyd);
		}

		public override void FromXml(XElement xeParent) {
			base.FromXml(xeParent);
			// Calling FromXml again on an existing object does not clear the fields first, so
			// values missing from the new XML are kept from before.
			foreach(XElement xe in xeParent.Elements()) {
				switch(xe.Name.LocalName) {
					case "name": nam = xe.Value; break;
					case "funktion": fkt = xe.Value; break;
					case "lageZurErdoberflaeche": ofl = xe.Value; break;
					case "hydrologischesMerkmal": hyd = xe.Value; break;
				}
			}
		}

		public override void FillXml(XElement xeParent) {
			base.FillXml(xeParent);
			if(!CydaTo.Undef.Is(nam)) xeParent.Add(Alkis.Element("name", nam));
			if(!CydaTo.Undef.Is(fkt)) xeParent.Add(Alkis.Element("funktion", fkt));
			if(!CydaTo.Undef.Is(ofl)) xeParent.Add(Alkis.Element("lageZurErdoberflaeche", ofl));
			if(!CydaTo.Undef.Is(hyd)) xeParent.Add(Alkis.Element("hydrologischesMerkmal", hyd));
		} // FillXml
	} // AX_UntergeordnetesGewaesser

	/// <summary>
	/// Same pattern with four string attributes; only name lacks the SelectEditor.
	/// </summary>
	public class AX_Vegetationsmerkmal : AX_BauwerkeEinrichtungen_SA_AU_Objekt {
		string bws; string nam; string zus; string fkt;

		public AX_Vegetationsmerkmal() {
			Init();
		}

		public AX_Vegetationsmerkmal(XElement xeParent) {
			Init();
			FromXml(xeParent);
		}

		public override void Init() {
			base.Init();
			CydaTo.Undef.Set(out bws); CydaTo.Undef.Set(out nam); CydaTo.Undef.Set(out zus); CydaTo.Undef.Set(out fkt);
		}
		[System.ComponentModel.Category("AX_Vegetationsmerkmal")]
		[System.ComponentModel.Editor(typeof(SelectEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public string bewuchs { get { return bws; } set { bws = value; } }
		[System.ComponentModel.Category("AX_Vegetationsmerkmal")]
		public string name { get { return nam; } set { nam = value; } }
		[System.ComponentModel.Category("AX_Vegetationsmerkmal")]
		[System.ComponentModel.Editor(typeof(SelectEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public string zustand { get { return zus; } set { zus = value; } }
		[System.ComponentModel.Category("AX_Vegetationsmerkmal")]
		[System.ComponentModel.Editor(typeof(SelectEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public string funktion { get { return fkt; } set { fkt = value; } }

		public override bool IsUndef() {
			return base.IsUndef() && CydaTo.Undef.Is(bws) && CydaTo.Undef.Is(nam) && CydaTo.Undef.Is(zus) && CydaTo.Undef.Is(fkt);
		}

		public override void FromXml(XElement xeParent) {
			base.FromXml(xeParent);
			foreach(XElement xe in xeParent.Elements()) {
				switch(xe.Name.LocalName) {
					case "bewuchs": bws = xe.Value; break;
					case "name": nam = xe.Value; break;
					case "zustand": zus = xe.Value; break;
					case "funktion": fkt = xe.Value; break;
				}
			}
		}

		/// <summary>
		/// Writes the four attributes in declaration order after the base elements, skipping any
		/// that are undefined.
		/// </summary>
		public override void FillXml(XElement xeParent) {
			base.FillXml(xeParent);
			if(!CydaTo.Undef.Is(bws)) xeParent.Add(Alkis.Element("bewuchs", bws));
			if(!CydaTo.Undef.Is(nam)) xeParent.Add(Alkis.Element("name", nam));
			if(!CydaTo.Undef.Is(zus)) xeParent.Add(Alkis.Element("zustand", zus));
			if(!CydaTo.Undef.Is(fkt)) xeParent.Add(Alkis.Element("funktion", fkt));
		} // FillXml
	} // AX_Vegetationsmerkmal

	/// <summary>
	/// Holds a string and a nested AX_Gemeindekennzeichen object rather than only strings; the
	/// nested object stays null until it is used.
	/// </summary>
	public class AX_Verband : AX_Katalogeintrag {
		string m_art; AX_Gemeindekennzeichen gde;

		public AX_Verband() {
			Init();
		}

		public AX_Verband(XElement xeParent) {
			Init();
			FromXml(xeParent);
		}

		public override void Init() {
			base.Init();
			// gde starts as null rather than an undefined marker, so the code below treats null
			// and an undefined nested object alike.
			CydaTo.Undef.Set(out m_art); gde = null;
		}

		[System.ComponentModel.Category("AX_Verband")]
		[System.ComponentModel.Editor(typeof(SelectEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public string art { get { return m_art; } set { m_art = value; } }
		/// <summary>
		/// The getter creates an empty AX_Gemeindekennzeichen on first read, so reading the
		/// property, for example from a property grid, leaves gde non-null;
		/// ExpandableObjectConverter lets the grid show its members.
		/// </summary>
		[System.ComponentModel.Category("AX_Verband")]
		[System.ComponentModel.TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
		public AX_Gemeindekennzeichen enthaelt { get { if(gde == null) gde = new AX_Gemeindekennzeichen(); return gde; } set { gde = value; } }

		public override bool IsUndef() {
			// A null nested object and one whose IsUndef is true both count as undefined, so an
			// empty object created by the getter does not make this return false.
			return base.IsUndef() && CydaTo.Undef.Is(m_art) && (gde == null || gde.IsUndef());
		}

		public override void FromXml(XElement xeParent) {
			base.FromXml(xeParent);
			foreach(XElement xe in xeParent.Elements()) {
				switch(xe.Name.LocalName) {
					case "art": m_art = xe.Value; break;
					case "enthaelt":
						// The first enthaelt element builds the object; a later one, or one that
						// arrives after the getter has run, is read into the existing object
						// through FromXml.
						if(gde == null) gde = new AX_Gemeindekennzeichen(xe);
						else gde.FromXml(xe);
						break;
				}
			}
		}

		public override void FillXml(XElement xeParent) {
			base.FillXml(xeParent);
			if(!CydaTo.Undef.Is(m_art)) xeParent.Add(Alkis.Element("art", m_art));
			// Skips both a null and an empty nested object, so a lazily created empty one produces
			// no element; ToXml builds the element named enthaelt.
			if(gde != null && !gde.IsUndef()) xeParent.Add(gde.ToXml("enthaelt"));
		} // FillXml
	} // AX_Verband

	/// <summary>
	/// Two dates, two strings and three relations; the dates use nullable properties edited with
	/// DateTimeEditor.
	/// </summary>
	public class AX_Vertretung : AA_Objekt {
		DateTime bdv; string adv; DateTime edv; string azv; string r_vt; string r_ha; string r_bza;

		public AX_Vertretung() {
			Init();
		}

		public AX_Vertretung(XElement xeParent) {
			Init();
			FromXml(xeParent);
		}

		public override void Init() {
			base.Init();
			// Dates and strings are reset here together with the relations, which InitRel resets
			// on their own.
			CydaTo.Undef.Set(out bdv); CydaTo.Undef.Set(out adv); CydaTo.Undef.Set(out edv); CydaTo.Undef.Set(out azv);
			CydaTo.Undef.Set(out r_vt); CydaTo.Undef.Set(out r_ha); CydaTo.Undef.Set(out r_bza);
		}

		/// <summary>
		/// Resets the three relation fields only; the dates and strings stay as they are.
		/// </summary>
		public override void InitRel() {
			base.InitRel();
			CydaTo.Undef.Set(out r_vt); CydaTo.Undef.Set(out r_ha); CydaTo.Undef.Set(out r_bza);
		}

		[System.ComponentModel.Category("AX_Vertretung")]
		[System.ComponentModel.Editor(typeof(DateTimeEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public DateTime? beginnDerVertretung {
			// Example: an undefined bdv reads as null; setting a date stores it, and setting null
			// stores the undefined marker again.
			get {
				if(CydaTo.Undef.Is(bdv)) return null;
				return bdv;
			} set {
				if(value != null) bdv = (DateTime)value;
				else CydaTo.Undef.Set(out bdv);
		}
		}
		[System.ComponentModel.Category("AX_Vertretung")]
		public string artDerVertretung { get { return adv; } set { adv = value; } }
		[System.ComponentModel.Category("AX_Vertretung")]
		[System.ComponentModel.Editor(typeof(DateTimeEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public DateTime? endeDerVertretung {
			get {
				if(CydaTo.Undef.Is(edv)) return null;
				return edv;
			} set {
				if(value != null) edv = (DateTime)value;
				else CydaTo.Undef.Set(out edv);
		}
		}
		[System.ComponentModel.Category("AX_Vertretung")]
		public string angabenZurVertretung { get { return azv; } set { azv = value; } }
		/// <summary>
		/// All three relations are hidden from the property grid but still take part in IsUndef,
		/// FromXml and FillXml.
		/// </summary>
		[System.ComponentModel.Category("Relationen")]
		[System.ComponentModel.Browsable(false)]
		public string vertritt { get { return r_vt; } set { r_vt = value; } }
		[System.ComponentModel.Category("Relationen")]
		[System.ComponentModel.Browsable(false)]
		public string haengtAn { get { return r_ha; } set { r_ha = value; } }
		[System.ComponentModel.Category("Relationen")]
		[System.ComponentModel.Browsable(false)]
		public string beziehtSichAuf { get { return r_bza; } set { r_bza = value; } }

		public override bool IsUndef() {
			return base.IsUndef()
				&& CydaTo.Undef.Is(bdv) && CydaTo.Undef.Is(adv) && CydaTo.Undef.Is(edv) && CydaTo.Undef.Is(azv)
				&& CydaTo.Undef.Is(r_vt) && CydaTo.Undef.Is(r_ha) && CydaTo.Undef.Is(r_bza);
		}

		public override void FromXml(XElement xeParent) {
			base.FromXml(xeParent);
			foreach(XElement xe in xeParent.Elements()) {
				switch(xe.Name.LocalName) {
					// Dates are parsed with Alkis.StrToDateTime here and written with
					// Alkis.DateToStr in FillXml.
					case "beginnDerVertretung": bdv = Alkis.StrToDateTime(xe.Value); break;
					case "artDerVertretung": adv = xe.Value; break;
					case "endeDerVertretung": edv = Alkis.StrToDateTime(xe.Value); break;
					case "angabenZurVertretung": azv = xe.Value; break;
					// Each relation takes the href attribute of its element and passes its own
					// field by ref to AddRel.
					case "vertritt": Alkis.AddRel(ref r_vt, Alkis.Attribute(xe, "href")); break;
					case "haengtAn": Alkis.AddRel(ref r_ha, Alkis.Attribute(xe, "href")); break;
					case "beziehtSichAuf": Alkis.AddRel(ref r_bza, Alkis.Attribute(xe, "href")); break;
				}
			}
		}

		public override void FillXml(XElement xeParent) {
			base.FillXml(xeParent);
			// Dates go out through Alkis.DateToStr, and an undefined date writes no element.
			if(!CydaTo.Undef.Is(bdv)) xeParent.Add(Alkis.Element("beginnDerVertretung", Alkis.DateToStr(bdv)));
			if(!CydaTo.Undef.Is(adv)) xeParent.Add(Alkis.Element("artDerVertretung", adv));
			if(!CydaTo.Undef.Is(edv)) xeParent.Add(Alkis.Element("endeDerVertretung", Alkis.DateToStr(edv)));
			if(!CydaTo.Undef.Is(azv)) xeParent.Add(Alkis.Element("angabenZurVertretung", azv));
			// Relations follow the plain attributes in the output, in the order vertritt,
			// haengtAn, beziehtSichAuf.
			if(!CydaTo.Undef.Is(r_vt)) Gml.ElementLinks(xeParent, "vertritt", r_vt);
			if(!CydaTo.Undef.Is(r_ha)) Gml.ElementLinks(xeParent, "haengtAn", r_ha);
			if(!CydaTo.Undef.Is(r_bza)) Gml.ElementLinks(xeParent, "beziehtSichAuf", r_bza);
		} // FillXml
	} // AX_Vertretung
} // namespace Ipa
