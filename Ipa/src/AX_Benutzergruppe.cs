using System;
using System.ComponentModel;
using System.Xml.Linq;
using CydaTo;

namespace Ipa
{
    /// <summary>
    /// Benutzergruppe
    /// </summary>
    public class AX_Benutzergruppe : AA_Objekt
    {
        private string bez;
        private AX_Dienststelle_Schluessel zst;
        private string crs;
        /// <summary>
        /// Holds the href target of the bestehtAus relation, not a nested object.
        /// </summary>
        private string r_ba;

        /// <summary>
        /// Standardkonstruktor
        /// </summary>
        public AX_Benutzergruppe() { Init(); }
        /// <summary>
        /// Konstruktor mit XML
        /// </summary>
        /// <param name="xeParent">XML-Element mit allen benötigten Informationen</param>
        public AX_Benutzergruppe(XElement xeParent)
        {
            // Init before FromXml, so fields not present in the XML keep their undefined marker.
            Init();
            FromXml(xeParent);
        }
        /// <summary>
        /// Instanz mit Default-Werten initialisieren
        /// </summary>
        public override void Init()
        {
            base.Init();
            Undef.Set(out bez);
            // The authority is created lazily; null counts as undefined in IsUndef and FillXml.
            zst = null;
            Undef.Set(out crs);
            Undef.Set(out r_ba);
        }

        #region Eigenschaften
        /// <summary>
        /// Bezeichnung, die zur Benutzerverwaltung für Benutzergruppen verwendet wird
        /// </summary>
        [Category("AX_Benutzergruppe")]
        public string bezeichnung
        {
            get { return bez; }
            set { bez = value; }
        }
        /// <summary>
        /// in Benutzergruppe Objekte verwaltende Dienststelle zstMDL
        /// </summary>
        [Category("AX_Benutzergruppe")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public AX_Dienststelle_Schluessel zustaendigeStelle
        {
            // Created on first read so the property grid can expand it; an empty instance is still
            // not written.
            get { if (zst == null) zst = new AX_Dienststelle_Schluessel(); return zst; }
            set { zst = value; }
        }
        /// <summary>
        /// Benutzer hat sich für die Ein- und Ausgabe der Koordinatenwerte für die Objektart auf ein Koordinatenreferenzsystem festgelegt
        /// </summary>
        [Category("AX_Benutzergruppe")]
        public string koordinatenreferenzsystem
        {
            get { return crs; }
            set { crs = value; }
        }
        /// <summary>
        /// besteht aus
        /// </summary>
        [Category("Relationen")]
        [Browsable(false)]
        public string bestehtAus
        {
            // Hidden from the property grid because it is only a link reference.
            get { return r_ba; }
            set { r_ba = value; }
        }
        #endregion
        #region Methoden
        /// <summary>
        /// ermittelt ob die Objektart Undefiniert ist
        /// </summary>
        public override bool IsUndef()
        {
            // The group counts as undefined only when every own field and the base part are empty.
            return base.IsUndef() 
                && Undef.Is(bez) 
                && (zst == null || zst.IsUndef())
                && Undef.Is(crs)
                && Undef.Is(r_ba);
        }
        /// <summary>
        /// Von XML-Element in die Instanz einlesen
        /// </summary>
        /// <param name="xeParent">XML-Element mit allen benötigten Informationen</param>
        public override void FromXml(XElement xeParent)
        {
            base.FromXml(xeParent);
            foreach (XElement xe in xeParent.Elements())
            {
                // If an element appears more than once, the last value wins.
                if (xe.Name.LocalName == "bezeichnung") bez = xe.Value;
                else if (xe.Name.LocalName == "zustaendigeStelle")
                {
                    if (zst == null) zst = new AX_Dienststelle_Schluessel(xe);
                    else zst.FromXml(xe);
                }
                else if (xe.Name.LocalName == "koordinatenreferenzsystem") crs = xe.Value;
                else if (xe.Name.LocalName == "bestehtAus") r_ba = Alkis.Attribute(xe, "href");
            }
        }
        /// <summary>
        /// In XML-Format of XElement abspichern
        /// </summary>
        /// <param name="xeParent">XML-Element mit allen benötigten Informationen</param>
        public override void FillXml(XElement xeParent)
        {
            base.FillXml(xeParent);
            if (!Undef.Is(bez)) xeParent.Add(Alkis.Element("bezeichnung", bez));
            if (zst != null && !zst.IsUndef()) xeParent.Add(zst.ToXml("zustaendigeStelle"));
            if (!Undef.Is(crs)) xeParent.Add(Alkis.Element("koordinatenreferenzsystem", crs));
            // Written back as a link element with the stored href, mirroring how FromXml reads it.
            if (!Undef.Is(r_ba)) xeParent.Add(Gml.ElementLink("bestehtAus", r_ba));
        }
        #endregion
    }
}
