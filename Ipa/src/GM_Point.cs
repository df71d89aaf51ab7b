/*
 * Holds one GML point, a reference-system name plus two coordinates, and reads it from or writes
 * it to XML. Init passes every field to Undef.Set, IsUndef and the nullable properties test them
 * with Undef.Is, and FromXml overwrites them only when it finds a valid pos.
 */
using System;
using System.Xml.Linq;
using CydaTo;

namespace Ipa
{
    public class GM_Point : IpaBase
    {
        private string      sys;
        public double       x;
        public double       y;

        public GM_Point()
        {
            Init();
        }

        /// <summary>
        /// Init runs before FromXml, so a missing or malformed pos leaves the coordinates in their
        /// Init state rather than at zero.
        /// </summary>
        public GM_Point(XElement xeParent)
        {
            Init();
            FromXml(xeParent);
        }

        public string srsName
        {   get { return sys; }
            set { sys = value; }
        }

        public double? Y    {   get { if (Undef.Is(x)) return null; return x; }
                                set { if (value.HasValue) x = value.Value; else Undef.Set(out x); }
                            }
        public double? X    {   get { if (Undef.Is(y)) return null; return y; }
                                set { if (value.HasValue) y = value.Value; else Undef.Set(out y); }
                            }

        public void Init()
        {
            Undef.Set(out sys);
            Undef.Set(out x);
            Undef.Set(out y);
        }

        public bool IsUndef()
        {
            if (Undef.Is(x) && Undef.Is(y))
            {   return true;
            }
            return false;
        }

        public void FromXml(XElement xeParent)
        {
            XElement xeGeomPoint;
            xeGeomPoint = Alkis.Element(xeParent, "Point");
            // The first attribute is taken whatever its name, so srsName must come first to be
            // read as the reference system.
            if (xeGeomPoint.HasAttributes)
            {   sys = xeGeomPoint.FirstAttribute.Value;
            }
            foreach (XElement xeElem in xeGeomPoint.Elements())
            {   if (xeElem.Name.LocalName == "pos")
                {   string[] aryPos = xeElem.Value.Split(new char[]{' '});

                    // Only exactly two space-separated tokens are accepted: "3.5 7.25" gives x 3.5
                    // and y 7.25, while a third value or a doubled space changes the count and
                    // leaves both coordinates untouched.
                    if (aryPos.Length == 2)
                    {   x = Alkis.StrToDouble(aryPos[0]);
                        y = Alkis.StrToDouble(aryPos[1]);
                    }
                }
            }
        }

        public XElement ToXml(string strParent)
        {
            XElement xeGeomPoint;
            xeGeomPoint = Gml.Element("Point");
            xeGeomPoint.Add(new XAttribute("srsName", sys));
            xeGeomPoint.Add(Gml.Element("pos", Alkis.FormatPos(x) + " " + Alkis.FormatPos(y)));
            // The Point is wrapped in an element named by strParent, which carries no namespace.
            xeGeomPoint = new XElement(strParent, xeGeomPoint);
            return xeGeomPoint;
        }
    }
}
