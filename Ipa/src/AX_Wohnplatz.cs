/*
 * Adds a name and a zweitname string to AU_Punktobjekt. Both start undefined through Init and are
 * set by FromXml from child elements with those local names. FillXml writes them back only when
 * defined, name first. IsUndef is true only when both names and the base part are undefined.
 */
using Ipa;
using CydaTo;
using System.ComponentModel;
using System.Drawing.Design;
using System.Xml.Linq;

namespace Ipa
{
    public class AX_Wohnplatz : AU_Punktobjekt
    {
        string nam, znm;

        /// <summary>
        /// The parameterless constructor gives an object whose two names are undefined, so IsUndef
        /// reports it empty exactly when the base part is empty.
        /// </summary>
        public AX_Wohnplatz()
        {
            Init();
        }

        public AX_Wohnplatz(XElement xeParent)
        {
            Init();
            FromXml(xeParent);
        }

        public override void Init()
        {
            base.Init();
            Undef.Set(out nam);
            Undef.Set(out znm);
        }

        [Category("AX_Wohnplatz")]
        public string name
        {
            get
            {
                return nam;
            }
            set
            {
                nam = value;
            }
        }

        [Category("AX_Wohnplatz")]
        public string zweitname
        {
            get
            {
                return znm;
            }
            set
            {
                znm = value;
            }
        }

        public override bool IsUndef()
        {
            if(    base.IsUndef()
                && Undef.Is(nam)
                && Undef.Is(znm) )
                return true;
            else
                return false;
        }

        public override void FromXml ( XElement xeParent )
        {
            base.FromXml(xeParent);
            // A repeated name or zweitname child replaces the value read before it, and other
            // children are skipped by this loop.
            foreach (XElement xe in xeParent.Elements()) {
                if (xe.Name.LocalName == "name") {
                    nam = xe.Value;

                } else if (xe.Name.LocalName == "zweitname") {
                    znm = xe.Value;

                }
            }
        }

        public override void FillXml ( XElement xeParent )
        {
            base.FillXml(xeParent);
            // Each name is written only while defined, so an object read without these children
            // gets none back.
            if ( !Undef.Is(nam) )
                xeParent.Add(Alkis.Element("name", nam));

            if ( !Undef.Is(znm) )
                xeParent.Add(Alkis.Element("zweitname", znm));

        }
    }
}
