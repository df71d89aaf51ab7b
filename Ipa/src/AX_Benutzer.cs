/*
 * Holds a user record of strings, date-times, a flag, one nested object and two relation
 * references. Date and flag fields are stored as plain values with an undefined marker, while the
 * public properties turn that marker into null and back. FromXml converts the text of matching
 * child elements, fills or creates the nested object, and reads relations from an href attribute.
 * FillXml writes defined values back after the base class's output, with relations emitted as link
 * elements. IsUndef treats the nested object as empty when it is null or itself undefined.
 */
using System;
using System.Xml.Linq;
using CydaTo;
using System.Windows;
using System.ComponentModel;
using System.Drawing.Design;

namespace Ipa
{
    public class AX_Benutzer : AA_Objekt
    {
        #region fields
        private string pkg;
        private string m_art;
        private DateTime zbg;
        private string zwe;
        private DateTime laz;
        private DateTime vaz;
        /// <summary>
        /// This stays null until it is read through the property or found in the input, which keeps
        /// it out of IsUndef and FillXml until then.
        /// </summary>
        private AX_FOLGEVA fva;
        private string emp;
        private string laa;
        private bool nue;
        private DateTime noe;
        private string r_ist;
        private string r_ghz;
        #endregion
        #region constructors
        public AX_Benutzer() { Init(); }
        public AX_Benutzer(XElement xeParent) { Init(); FromXml(xeParent); }
        #endregion
        #region general methods
        /// <summary>
        /// Besides resetting all value fields, this drops any nested object and clears both
        /// relation strings, so a reused instance starts with nothing.
        /// </summary>
        public override void Init()
        {
            base.Init();
            Undef.Set(out pkg);
            Undef.Set(out m_art);
            Undef.Set(out zbg);
            Undef.Set(out zwe);
            Undef.Set(out laz);
            Undef.Set(out vaz);
            fva = null;
            Undef.Set(out emp);
            Undef.Set(out laa);
            Undef.Set(out nue);
            Undef.Set(out noe);
            Undef.Set(out r_ist);
            Undef.Set(out r_ghz);
        }
        /// <summary>
        /// This clears only the two relation references and leaves every attribute value untouched,
        /// after the base class has cleared its own relations.
        /// </summary>
        public override void InitRel()
        {
            base.InitRel();
            Undef.Set(out r_ist);
            Undef.Set(out r_ghz);
        }
        #endregion
        #region properties
        [Category("AX_Benutzer")]
        public string profilkennung
        {
            get { return pkg; }
            set { pkg = value; }
        }
        [Category("AX_Benutzer")]
        public string art
        {
            get { return m_art; }
            set { m_art = value; }
        }
        [Category("AX_Benutzer")]
        [Editor(typeof(DateTimeEditor), typeof(UITypeEditor))]
        public DateTime? zeitlicheBerechtigung
        {
            // The undefined marker maps to null, so the grid shows an empty value. Assigning null
            // resets the field to the marker instead of storing a date.
            get { return Undef.Is(zbg) ? null : (DateTime?)zbg; }
            set { if (value != null) zbg = (DateTime)value; else Undef.Set(out zbg); }
        }
        [Category("AX_Benutzer")]
        public string zahlungsweise
        {
            get { return zwe; }
            set { zwe = value; }
        }
        [Category("AX_Benutzer")]
        [Editor(typeof(DateTimeEditor), typeof(UITypeEditor))]
        public DateTime? letzteAbgabeZugriff
        {
            get { return Undef.Is(laz) ? null : (DateTime?)laz; }
            set { if (value != null) laz = (DateTime)value; else Undef.Set(out laz); }
        }
        [Category("AX_Benutzer")]
        [Editor(typeof(DateTimeEditor), typeof(UITypeEditor))]
        public DateTime? vorletzteAbgabeZugriff
        {
            get { return Undef.Is(vaz) ? null : (DateTime?)vaz; }
            set { if (value != null) vaz = (DateTime)value; else Undef.Set(out vaz); }
        }
        [Category("AX_Benutzer")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public AX_FOLGEVA folgeverarbeitung
        {
            // Reading the property creates an empty instance on demand. That instance reports
            // IsUndef until it is filled, so it still adds nothing to the XML.
            get { if (fva == null) fva = new AX_FOLGEVA(); return fva; }
            set { fva = value; }
        }
        [Category("AX_Benutzer")]
        public string empfaenger
        {
            get { return emp; }
            set { emp = value; }
        }
        [Category("AX_Benutzer")]
        [Editor(typeof(SelectEditor), typeof(UITypeEditor))]
        public string letzteAbgabeArt
        {
            get { return laa; }
            set { laa = value; }
        }
        [Category("AX_Benutzer")]
        public bool? nBAUebernahmeErfolgreich
        {
            get { return Undef.Is(nue) ? null : (bool?)nue; }
            set { if (value != null) nue = (bool)value; else Undef.Set(out nue); }
        }
        [Category("AX_Benutzer")]
        [Editor(typeof(DateTimeEditor), typeof(UITypeEditor))]
        public DateTime? nBAQuittierungErhalten
        {
            get { return Undef.Is(noe) ? null : (DateTime?)noe; }
            set { if (value != null) noe = (DateTime)value; else Undef.Set(out noe); }
        }
        /// <summary>
        /// This is hidden from the property grid and holds the reference collected from the href
        /// attributes of "ist" elements.
        /// </summary>
        [Category("Relationen")]
        [Browsable(false)]
        public string ist
        {
            get { return r_ist; }
            set { r_ist = value; }
        }
        [Category("Relationen")]
        [Browsable(false)]
        public string gehoertZu
        {
            get { return r_ghz; }
            set { r_ghz = value; }
        }
        #endregion
        #region XML creation
        public override bool IsUndef()
        {
            // The nested object counts as undefined whether it is null or present but empty. Every
            // other field, including both relations, must also be undefined for the result to be
            // true.
            return base.IsUndef() && Undef.Is(pkg) && Undef.Is(m_art) && Undef.Is(zbg) && Undef.Is(zwe) && Undef.Is(laz) && Undef.Is(vaz)
                && (fva == null || fva.IsUndef())
                && Undef.Is(emp) && Undef.Is(laa) && Undef.Is(nue) && Undef.Is(noe) && Undef.Is(r_ist) && Undef.Is(r_ghz);
        }
        public override void FromXml(XElement xeParent)
        {
            base.FromXml(xeParent);
            // Each child is matched by local name. Date and flag texts are converted through
            // Alkis, and anything unrecognised is left to the base call or ignored.
            foreach (XElement xe in xeParent.Elements())
            {
                // A later element with the same name overwrites the value read before it, except
                // for the nested object and the relations, which are handled below.
                if (xe.Name.LocalName == "profilkennung") pkg = xe.Value;
                else if (xe.Name.LocalName == "art") m_art = xe.Value;
                else if (xe.Name.LocalName == "zeitlicheBerechtigung") zbg = Alkis.StrToDateTime(xe.Value);
                else if (xe.Name.LocalName == "zahlungsweise") zwe = xe.Value;
                else if (xe.Name.LocalName == "letzteAbgabeZugriff") laz = Alkis.StrToDateTime(xe.Value);
                else if (xe.Name.LocalName == "vorletzteAbgabeZugriff") vaz = Alkis.StrToDateTime(xe.Value);
                else if (xe.Name.LocalName == "folgeverarbeitung") 
                {
                    // If an instance already exists, it is refilled in place rather than replaced,
                    // so a repeated element updates the same object.
                    if (fva == null) fva = new AX_FOLGEVA(xe);
                    else fva.FromXml(xe);
                }
                else if (xe.Name.LocalName == "empfaenger") emp = xe.Value;
                else if (xe.Name.LocalName == "letzteAbgabeArt") laa = xe.Value;
                else if (xe.Name.LocalName == "nBAUebernahmeErfolgreich") nue = Alkis.StrToBool(xe.Value);
                else if (xe.Name.LocalName == "nBAQuittierungErhalten") noe = Alkis.StrToDateTime(xe.Value);
                else if (xe.Name.LocalName == "ist") Alkis.AddRel(ref r_ist, Alkis.Attribute(xe, "href"));
                else if (xe.Name.LocalName == "gehoertZu") Alkis.AddRel(ref r_ghz, Alkis.Attribute(xe, "href"));
            }
        }
        public override void FillXml(XElement xeParent)
        {
            // The base elements come first. The Add calls below then fix the order of this class's
            // elements, and undefined values are skipped.
            base.FillXml(xeParent);
            if (!Undef.Is(pkg)) xeParent.Add(Alkis.Element("profilkennung", pkg));
            if (!Undef.Is(m_art)) xeParent.Add(Alkis.Element("art", m_art));
            if (!Undef.Is(zbg)) xeParent.Add(Alkis.Element("zeitlicheBerechtigung", Alkis.DateToStr(zbg)));
            if (!Undef.Is(zwe)) xeParent.Add(Alkis.Element("zahlungsweise", zwe));
            if (!Undef.Is(laz)) xeParent.Add(Alkis.Element("letzteAbgabeZugriff", Alkis.DateTimeToStr(laz)));
            if (!Undef.Is(vaz)) xeParent.Add(Alkis.Element("vorletzteAbgabeZugriff", Alkis.DateTimeToStr(vaz)));
            // The nested object is serialised as its own "folgeverarbeitung" element only if it
            // exists and holds some value.
            if(fva != null && !fva.IsUndef()) xeParent.Add(fva.ToXml("folgeverarbeitung"));
            if (!Undef.Is(emp)) xeParent.Add(Alkis.Element("empfaenger", emp));
            if (!Undef.Is(laa)) xeParent.Add(Alkis.Element("letzteAbgabeArt", laa));
            if (nue) xeParent.Add(Alkis.Element("nBAUebernahmeErfolgreich", Alkis.BoolToStr(nue)));
            if (!Undef.Is(noe)) xeParent.Add(Alkis.Element("nBAQuittierungErhalten", Alkis.DateTimeToStr(noe)));
            // Relations are written through Gml.ElementLinks using the stored reference, unlike
            // attribute values, which go through Alkis.Element.
            if (!Undef.Is(r_ist)) Gml.ElementLinks(xeParent, "ist", r_ist);
            if (!Undef.Is(r_ghz)) Gml.ElementLinks(xeParent, "gehoertZu", r_ghz);
        }
        #endregion
    }
}
