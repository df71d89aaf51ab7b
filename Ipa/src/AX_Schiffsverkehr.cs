/*
 * Extends an AX_TatsaechlicheNutzung area object with a funktion code, a zustand code and a name
 * that is a nested AX_Lagebezeichnung rather than plain text. Init marks both codes undefined and
 * drops the name object. FromXml either builds the name object from the name child or passes that
 * child to an existing one. FillXml writes the name through its own ToXml only when it is present
 * and defined. Reading the name property creates an empty instance on demand.
 */
using System.ComponentModel;
using System.Xml.Linq;
using CydaTo;

namespace Ipa
{
    /// <summary>
    /// AX_Schiffsverkehr - Area - Objekt-Art der Gruppe 'AX_TatsaechlicheNutzung'
    /// </summary>
    public class AX_Schiffsverkehr : AX_TatsaechlicheNutzung
    {
        private string fkt;
        private AX_Lagebezeichnung nam;
        private string zus;

        public AX_Schiffsverkehr() { Init(); }

        public AX_Schiffsverkehr(XElement xeParent)
        {
            Init();
            FromXml(xeParent);
        }

        public override void Init()
        {
            base.Init();
            Undef.Set(out fkt);
            // Null, not an empty object, marks a missing name, and IsUndef and FillXml treat null
            // as undefined.
            nam = null;
            Undef.Set(out zus);
        }

        /// <summary>
        /// Funktion der Schifffahrt
        /// </summary>
        [Category("AX_Schiffsverkehr")]
        [Editor(typeof(SelectEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string funktion
        {
            get { return fkt; }
            set { fkt = value; }
        }

        /// <summary>
        /// Name des Gewässers
        /// </summary>
        [Category("AX_Schiffsverkehr")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public AX_Lagebezeichnung name
        {
            // Because the getter stores a new object, a mere read makes nam non-null, which is why
            // the checks also consult nam.IsUndef().
            get { if (nam == null) nam = new AX_Lagebezeichnung(); return nam; }
            set { nam = value; }
        }

        /// <summary>
        /// Angabe zum Zustand des Gewässers
        /// </summary>
        [Category("AX_Schiffsverkehr")]
        [Editor(typeof(SelectEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string zustand
        {
            get { return zus; }
            set { zus = value; }
        }


        public override bool IsUndef()
        {
            // True only when the base and both codes are undefined and the name is missing or
            // itself undefined.
            return base.IsUndef() &&
                Undef.Is(this.fkt) &&
                (this.nam == null || this.nam.IsUndef()) &&
                Undef.Is(this.zus);
        }

        public override void FromXml(XElement xeParent)
        {
            base.FromXml(xeParent);

            foreach (XElement xePar in xeParent.Elements())
            {
                // Here the name child is read as structured content, not as text. An existing name
                // object gets the child through FromXml instead of being replaced, and the inner
                // if/else is complete, so the following else still belongs to the name test.
                if (xePar.Name.LocalName == "funktion") this.fkt = xePar.Value;
                else if (xePar.Name.LocalName == "name") if (this.nam == null) this.nam = new AX_Lagebezeichnung(xePar); else this.nam.FromXml(xePar);
                else if (xePar.Name.LocalName == "zustand") this.zus = xePar.Value;
            }
        }
        public override void FillXml(XElement xeParent)
        {
            base.FillXml(xeParent);

            if (!Undef.Is(this.fkt)) xeParent.Add(Alkis.Element("funktion", this.fkt));
            // The name goes out between funktion and zustand, matching the field order.
            if (this.nam != null && !nam.IsUndef()) xeParent.Add(this.nam.ToXml("name"));
            if (!Undef.Is(this.zus)) xeParent.Add(Alkis.Element("zustand", this.zus));
        }
    }
}
