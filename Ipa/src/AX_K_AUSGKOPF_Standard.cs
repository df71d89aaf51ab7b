/*
 * Keeps three strings (datumDerAusgabe, dienststelle, artDerAusgabe) and three nested objects for
 * an AX_K_AUSGKOPF_Standard element, and moves them between XElement form and properties that a
 * property grid can edit. Init marks each string undefined through Undef and leaves each nested
 * object null, and both constructors run it before any parsing. FromXml merges the recognised
 * child elements into that state. ToXml writes back only the parts that are defined, in the same
 * order every time, and nests the result under the element name the caller supplies.
 */
using System.Xml.Linq;
using System.ComponentModel;
using CydaTo;

namespace Ipa
{
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class AX_K_AUSGKOPF_Standard : IpaBase
    {
        /// <summary>
        /// Each string field holds the Undef marker until it is set, and each object field stays
        /// null until a getter or FromXml creates it.
        /// </summary>
        private string dag;
        private string fkv;
        private AX_K_ANSCHRIFT afv;
        private string ada;
        private AX_Landeswappen ewp;
        private AX_Dienststellenlogo ell;

        public AX_K_AUSGKOPF_Standard()
        {
            Init();
        }

        public AX_K_AUSGKOPF_Standard(XElement xeParent)
        {
            Init();
            FromXml(xeParent);
        }

        public void Init()
        {
            Undef.Set(out dag);
            Undef.Set(out fkv);
            afv = null;
            Undef.Set(out ada);
            ewp = null;
            ell = null;
        }

        [Category("AX_K_AUSGKOPF_Standard")]
        public string datumDerAusgabe
        {
            get { return dag; }
            set { dag = value; }
        }

        [Category("AX_K_AUSGKOPF_Standard")]
        public string dienststelle
        {
            get { return fkv; }
            set { fkv = value; }
        }

        [Category("AX_K_AUSGKOPF_Standard")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public AX_K_ANSCHRIFT anschriftDienststelle// AA_K_ANSCHRIFT_Typ
        {
            // Reading the property creates an empty address on demand, so the grid can expand it;
            // an object made this way stays undefined and ToXml leaves it out.
            get { if (afv == null) { afv = new AX_K_ANSCHRIFT(); } return afv; }
            set { afv = value; }
        }

        [Category("AX_K_AUSGKOPF_Standard")]
        public string artDerAusgabe
        {
            get { return ada; }
            set { ada = value; }
        }

        [Category("AX_K_AUSGKOPF_Standard")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public AX_Landeswappen enthaeltEWP// AA_Landeswappen_Typ
        {
            get { if (ewp == null) { ewp = new AX_Landeswappen(); } return ewp; }
            set { ewp = value; }
        }

        [Category("AX_K_AUSGKOPF_Standard")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public AX_Dienststellenlogo dienststellenlogo// AA_Dienststellenlogo_EingabeTyp
        {
            get { if (ell == null) { ell = new AX_Dienststellenlogo(); } return ell; }
            set { ell = value; }
        }

        /// <summary>
        /// True only when every string is still undefined and each nested object is either absent
        /// or itself undefined; one defined part anywhere makes the whole header defined.
        /// </summary>
        public bool IsUndef()
        {
            if (Undef.Is(dag) && Undef.Is(fkv))
            {
                if ((afv == null || afv.IsUndef()))
                {
                    if (Undef.Is(ada))
                    {
                        if ((ewp == null || ewp.IsUndef()))
                        {
                            if ((ell == null || ell.IsUndef())) return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Scans the children of the AX_K_AUSGKOPF_Standard element located through Alkis.Element.
        /// Unknown names are skipped, and fields without a matching child keep their current value.
        /// If a name repeats, the last string wins, while a repeated nested element is parsed again
        /// into the same object.
        /// </summary>
        public void FromXml(XElement xeParent)
        {
            foreach (XElement x in Alkis.Element(xeParent, "AX_K_AUSGKOPF_Standard").Elements())
            {
                if (x.Name.LocalName == "datumDerAusgabe")
                {
                    dag = x.Value;
                }
                else if (x.Name.LocalName == "dienststelle")
                {
                    fkv = x.Value;
                }
                else if (x.Name.LocalName == "anschriftDienststelle")
                {
                    // An existing object is updated in place rather than replaced, so a value set
                    // earlier survives unless this element supplies it again.
                    if (afv == null) { afv = new AX_K_ANSCHRIFT(x); } else { afv.FromXml(x); }
                }
                else if (x.Name.LocalName == "artDerAusgabe")
                {
                    ada = x.Value;
                }
                else if (x.Name.LocalName == "enthaeltEWP")
                {
                    if (ewp == null) { ewp = new AX_Landeswappen(x); } else { ewp.FromXml(x); }
                }
                else if (x.Name.LocalName == "dienststellenlogo")
                {
                    if (ell == null) { ell = new AX_Dienststellenlogo(x); } else { ell.FromXml(x); }
                }
            }
        }

        /// <summary>
        /// Children come out in the fixed order below, whatever order FromXml read them in; a
        /// header with nothing defined still yields an empty AX_K_AUSGKOPF_Standard element.
        /// </summary>
        public XElement ToXml(string strParent)
        {
            XElement xe = Alkis.Element("AX_K_AUSGKOPF_Standard");

            if (!Undef.Is(dag))
            {
                xe.Add(Alkis.Element("datumDerAusgabe", dag));
            }

            if (!Undef.Is(fkv))
            {
                xe.Add(Alkis.Element("dienststelle", fkv));
            }

            if (afv != null && !afv.IsUndef())
            {
                xe.Add(afv.ToXml("anschriftDienststelle"));
            }

            if (!Undef.Is(ada))
            {
                xe.Add(Alkis.Element("artDerAusgabe", ada));
            }

            if (ewp != null && !ewp.IsUndef())
            {
                xe.Add(ewp.ToXml("enthaeltEWP"));
            }

            if (ell != null && !ell.IsUndef())
            {
                xe.Add(ell.ToXml("dienststellenlogo"));
            }

            // strParent becomes the outer element name, the same way this method hands
            // anschriftDienststelle to the address object's ToXml.
            xe = Alkis.Element(strParent, xe);
            return xe;
        }
    }
}
