using System.ComponentModel;
using System.Xml.Linq;
using CydaTo;

namespace Ipa
{
    /// <summary>
    /// Gemeinsamkeiten
    /// </summary>
    public class AX_BauwerkeEinrichtungen_SA_AG_Objekt : AG_Objekt
    {
        /// <summary>
        /// Holds the quality data; null means it was never read or touched, and IsUndef and FillXml
        /// both treat null as empty.
        /// </summary>
        private AX_DQMitDatenerhebung qag;

        /// <summary>
        /// Standardkonstruktor
        /// </summary>
        public AX_BauwerkeEinrichtungen_SA_AG_Objekt() { Init(); }
        /// <summary>
        /// Konstruktor mit XML
        /// </summary>
        /// <param name="xeParent">XML-Element mit allen benötigten Informationen</param>
        public AX_BauwerkeEinrichtungen_SA_AG_Objekt(XElement xeParent)
        {
            // Init must run before FromXml so the fields start undefined and FromXml only
            // overwrites what the element actually contains.
            Init();
            FromXml(xeParent);
        }
        /// <summary>
        /// Instanz mit Default-Werten initialisieren
        /// </summary>
        public override void Init()
        {
            // The base class resets its own fields first; this class then clears only what it adds
            // itself.
            base.Init();
            qag = null;
        }

        #region Eigenschaften
        /// <summary>
        /// Datenerhebung
        /// </summary>
        [Category("AX_BauwerkeEinrichtungenUndSonstigeAngaben")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public AX_DQMitDatenerhebung qualitaetsangaben
        {
            // The getter creates an empty instance on first read so the property editor can expand
            // it; this does not make the object defined, because IsUndef also accepts an empty
            // instance.
            get { if (qag == null) qag = new AX_DQMitDatenerhebung(); ; return qag; }
            set { qag = value; }
        }
        #endregion
        #region Methoden
        /// <summary>
        /// ermittelt ob die Objektart Undefiniert ist
        /// </summary>
        public override bool IsUndef()
        {
            // The object counts as undefined only when the base part and the quality data are both
            // empty; a null and an empty instance count the same.
            return base.IsUndef()
                && (qag == null || qag.IsUndef());
        }
        /// <summary>
        /// Von XML-Element in die Instanz einlesen
        /// </summary>
        /// <param name="xeParent">XML-Element mit allen benötigten Informationen</param>
        public override void FromXml(XElement xeParent)
        {
            // The base class reads its own children first; this loop then picks out only the
            // qualitaetsangaben child.
            base.FromXml(xeParent);
            // Only the local name is compared, so the namespace prefix of the child element does
            // not matter.
            foreach (XElement xe in xeParent.Elements ())
            {
                if (xe.Name.LocalName == "qualitaetsangaben")
                {
                    // If qualitaetsangaben appears more than once, later elements are read into
                    // the same instance and can overwrite earlier values.
                    if (qag == null) qag = new AX_DQMitDatenerhebung(xe);
                    else qag.FromXml(xe);
                }
            }
        }
        /// <summary>
        /// In XML-Format of XElement abspichern
        /// </summary>
        /// <param name="xeParent">XML-Element mit allen benötigten Informationen</param>
        public override void FillXml(XElement xeParent)
        {
            base.FillXml(xeParent);
            // An empty or never-created quality instance is not written, so a getter call from the
            // editor does not add an empty element to the output.
            if (qag != null && !qag.IsUndef()) xeParent.Add(qag.ToXml("qualitaetsangaben"));
        }
        #endregion
    }
    /// <summary>
    /// Gemeinsamkeiten
    /// </summary>
    public class AX_BauwerkeEinrichtungen_SA_AU_Objekt : AU_Objekt
    {
        /// <summary>
        /// Same quality field as the AG variant, but on an AU_Objekt base; null means not set.
        /// </summary>
        private AX_DQMitDatenerhebung qag;

        /// <summary>
        /// Standardkonstruktor
        /// </summary>
        public AX_BauwerkeEinrichtungen_SA_AU_Objekt() { Init(); }
        /// <summary>
        /// Konstruktor mit XML
        /// </summary>
        /// <param name="xeParent">XML-Element mit allen benötigten Informationen</param>
        public AX_BauwerkeEinrichtungen_SA_AU_Objekt(XElement xeParent)
        {
            // Init first, so FromXml starts from undefined values.
            Init();
            FromXml(xeParent);
        }
        /// <summary>
        /// Instanz mit Default-Werten initialisieren
        /// </summary>
        public override void Init()
        {
            base.Init();
            qag = null;
        }

        #region Eigenschaften
        /// <summary>
        /// Datenerhebung
        /// </summary>
        [Category("AX_BauwerkeEinrichtungenUndSonstigeAngaben")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public AX_DQMitDatenerhebung qualitaetsangaben
        {
            // The getter creates the object lazily for the property grid; an empty instance still
            // counts as undefined.
            get { if (qag == null) qag = new AX_DQMitDatenerhebung(); ; return qag; }
            set { qag = value; }
        }
        #endregion
        #region Methoden
        /// <summary>
        /// ermittelt ob die Objektart Undefiniert ist
        /// </summary>
        public override bool IsUndef()
        {
            // Undefined only if the base part is undefined and the quality data is null or empty.
            return base.IsUndef()
                && (qag == null || qag.IsUndef());
        }
        /// <summary>
        /// Von XML-Element in die Instanz einlesen
        /// </summary>
        /// <param name="xeParent">XML-Element mit allen benötigten Informationen</param>
        public override void FromXml(XElement xeParent)
        {
            base.FromXml(xeParent);
            foreach (XElement xe in xeParent.Elements ())
            {
                if (xe.Name.LocalName == "qualitaetsangaben")
                {
                    // Repeated qualitaetsangaben elements are read into the same instance.
                    if (qag == null) qag = new AX_DQMitDatenerhebung(xe);
                    else qag.FromXml(xe);
                }
            }
        }
        /// <summary>
        /// In XML-Format of XElement abspichern
        /// </summary>
        /// <param name="xeParent">XML-Element mit allen benötigten Informationen</param>
        public override void FillXml(XElement xeParent)
        {
            base.FillXml(xeParent);
            // Written only when the quality data holds values, so no empty element is produced.
            if (qag != null && !qag.IsUndef()) xeParent.Add(qag.ToXml("qualitaetsangaben"));
        }
        #endregion
    }
    /// <summary>
    /// Gemeinsamkeiten
    /// </summary>
    public class AX_BauwerkeEinrichtungen_SA_AU_Punktobjekt : AU_Punktobjekt
    {
        /// <summary>
        /// Quality data for point objects; null means not set.
        /// </summary>
        private AX_DQMitDatenerhebung qag;

        /// <summary>
        /// Standardkonstruktor
        /// </summary>
        public AX_BauwerkeEinrichtungen_SA_AU_Punktobjekt() { Init(); }
        /// <summary>
        /// Konstruktor mit XML
        /// </summary>
        /// <param name="xeParent">XML-Element mit allen benötigten Informationen</param>
        public AX_BauwerkeEinrichtungen_SA_AU_Punktobjekt(XElement xeParent)
        {
            // Init before FromXml, so fields not present in the XML stay undefined.
            Init();
            FromXml(xeParent);
        }
        /// <summary>
        /// Instanz mit Default-Werten initialisieren
        /// </summary>
        public override void Init()
        {
            base.Init();
            qag = null;
        }

        #region Eigenschaften
        /// <summary>
        /// Datenerhebung
        /// </summary>
        [Category("AX_BauwerkeEinrichtungenUndSonstigeAngaben")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public AX_DQMitDatenerhebung qualitaetsangaben
        {
            // Lazy creation for the property grid; this does not change the result of IsUndef.
            get { if (qag == null) qag = new AX_DQMitDatenerhebung(); ; return qag; }
            set { qag = value; }
        }
        #endregion
        #region Methoden
        /// <summary>
        /// ermittelt ob die Objektart Undefiniert ist
        /// </summary>
        public override bool IsUndef()
        {
            // Undefined only when the base part and the quality data are both empty.
            return base.IsUndef()
                && (qag == null || qag.IsUndef());
        }
        /// <summary>
        /// Von XML-Element in die Instanz einlesen
        /// </summary>
        /// <param name="xeParent">XML-Element mit allen benötigten Informationen</param>
        public override void FromXml(XElement xeParent)
        {
            base.FromXml(xeParent);
            foreach (XElement xe in xeParent.Elements ())
            {
                if (xe.Name.LocalName == "qualitaetsangaben")
                {
                    // A repeated element updates the existing instance.
                    if (qag == null) qag = new AX_DQMitDatenerhebung(xe);
                    else qag.FromXml(xe);
                }
            }
        }
        /// <summary>
        /// In XML-Format of XElement abspichern
        /// </summary>
        /// <param name="xeParent">XML-Element mit allen benötigten Informationen</param>
        public override void FillXml(XElement xeParent)
        {
            base.FillXml(xeParent);
            // Omitted from the XML when it is null or empty.
            if (qag != null && !qag.IsUndef()) xeParent.Add(qag.ToXml("qualitaetsangaben"));
        }
        #endregion
    }
    /// <summary>
    /// Gemeinsamkeiten
    /// </summary>
    public class AX_BauwerkeEinrichtungen_SA_AU_K_Linienobjekt : AU_KontinuierlichesLinienobjekt
    {
        /// <summary>
        /// Quality data for continuous line objects; null means not set.
        /// </summary>
        private AX_DQMitDatenerhebung qag;

        /// <summary>
        /// Standardkonstruktor
        /// </summary>
        public AX_BauwerkeEinrichtungen_SA_AU_K_Linienobjekt() { Init(); }
        /// <summary>
        /// Konstruktor mit XML
        /// </summary>
        /// <param name="xeParent">XML-Element mit allen benötigten Informationen</param>
        public AX_BauwerkeEinrichtungen_SA_AU_K_Linienobjekt(XElement xeParent)
        {
            // Init before FromXml, so fields not present in the XML stay undefined.
            Init();
            FromXml(xeParent);
        }
        /// <summary>
        /// Instanz mit Default-Werten initialisieren
        /// </summary>
        public override void Init()
        {
            base.Init();
            qag = null;
        }

        #region Eigenschaften
        /// <summary>
        /// Datenerhebung
        /// </summary>
        [Category("AX_BauwerkeEinrichtungenUndSonstigeAngaben")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public AX_DQMitDatenerhebung qualitaetsangaben
        {
            // Lazy creation for the property grid; this does not change the result of IsUndef.
            get { if (qag == null) qag = new AX_DQMitDatenerhebung(); ; return qag; }
            set { qag = value; }
        }
        #endregion
        #region Methoden
        /// <summary>
        /// ermittelt ob die Objektart Undefiniert ist
        /// </summary>
        public override bool IsUndef()
        {
            // Undefined only when the base part and the quality data are both empty.
            return base.IsUndef()
                && (qag == null || qag.IsUndef());
        }
        /// <summary>
        /// Von XML-Element in die Instanz einlesen
        /// </summary>
        /// <param name="xeParent">XML-Element mit allen benötigten Informationen</param>
        public override void FromXml(XElement xeParent)
        {
            base.FromXml(xeParent);
            foreach (XElement xe in xeParent.Elements ())
            {
                if (xe.Name.LocalName == "qualitaetsangaben")
                {
                    // A repeated element updates the existing instance.
                    if (qag == null) qag = new AX_DQMitDatenerhebung(xe);
                    else qag.FromXml(xe);
                }
            }
        }
        /// <summary>
        /// In XML-Format of XElement abspichern
        /// </summary>
        /// <param name="xeParent">XML-Element mit allen benötigten Informationen</param>
        public override void FillXml(XElement xeParent)
        {
            base.FillXml(xeParent);
            // Omitted from the XML when it is null or empty.
            if (qag != null && !qag.IsUndef()) xeParent.Add(qag.ToXml("qualitaetsangaben"));
        }
        #endregion
    }
    /// <summary>
    /// Gemeinsamkeiten
    /// </summary>
    public class AX_BauwerkeEinrichtungen_SA_AU_Linienobjekt : AU_Linienobjekt
    {
        /// <summary>
        /// Quality data for line objects; null means not set.
        /// </summary>
        private AX_DQMitDatenerhebung qag;

        /// <summary>
        /// Standardkonstruktor
        /// </summary>
        public AX_BauwerkeEinrichtungen_SA_AU_Linienobjekt() { Init(); }
        /// <summary>
        /// Konstruktor mit XML
        /// </summary>
        /// <param name="xeParent">XML-Element mit allen benötigten Informationen</param>
        public AX_BauwerkeEinrichtungen_SA_AU_Linienobjekt(XElement xeParent)
        {
            // Init before FromXml, so fields not present in the XML stay undefined.
            Init();
            FromXml(xeParent);
        }
        /// <summary>
        /// Instanz mit Default-Werten initialisieren
        /// </summary>
        public override void Init()
        {
            base.Init();
            qag = null;
        }

        #region Eigenschaften
        /// <summary>
        /// Datenerhebung
        /// </summary>
        [Category("AX_BauwerkeEinrichtungenUndSonstigeAngaben")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public AX_DQMitDatenerhebung qualitaetsangaben
        {
            // Lazy creation for the property grid; this does not change the result of IsUndef.
            get { if (qag == null) qag = new AX_DQMitDatenerhebung(); ; return qag; }
            set { qag = value; }
        }
        #endregion
        #region Methoden
        /// <summary>
        /// ermittelt ob die Objektart Undefiniert ist
        /// </summary>
        public override bool IsUndef()
        {
            // Undefined only when the base part and the quality data are both empty.
            return base.IsUndef()
                && (qag == null || qag.IsUndef());
        }
        /// <summary>
        /// Von XML-Element in die Instanz einlesen
        /// </summary>
        /// <param name="xeParent">XML-Element mit allen benötigten Informationen</param>
        public override void FromXml(XElement xeParent)
        {
            base.FromXml(xeParent);
            foreach (XElement xe in xeParent.Elements ())
            {
                if (xe.Name.LocalName == "qualitaetsangaben")
                {
                    // A repeated element updates the existing instance.
                    if (qag == null) qag = new AX_DQMitDatenerhebung(xe);
                    else qag.FromXml(xe);
                }
            }
        }
        /// <summary>
        /// In XML-Format of XElement abspichern
        /// </summary>
        /// <param name="xeParent">XML-Element mit allen benötigten Informationen</param>
        public override void FillXml(XElement xeParent)
        {
            base.FillXml(xeParent);
            // Omitted from the XML when it is null or empty.
            if (qag != null && !qag.IsUndef()) xeParent.Add(qag.ToXml("qualitaetsangaben"));
        }
        #endregion
    }
}
