/*
 * Holds one placed symbol read from an XML element's attributes, with a Next link that PreData
 * uses to chain symbols.
 */
using System.Xml.Linq;
using System.Windows;

namespace Ipa {
    public class PPO_Data {
        public SigSymbol Sig;
        public Point Pos;
        public double Angle;
        public PPO_Data Next;

        public PPO_Data(XElement xePpo) {
            Init(xePpo);
        }
        public void Init(XElement xePpo) {
            string a;
            // All fields are reset first, so missing attributes keep defaults and Init can reuse
            // an instance. sn must parse as a short or short.Parse throws; an empty dwi keeps the
            // angle at 0.
            Sig = null;
            Pos.X = Pos.Y = 0.0;
            Angle = 0.0;
            Next = null;
            foreach (XAttribute xa in xePpo.Attributes()) {
                a = xa.Name.LocalName;
                if (a == "sn") {
                    Sig = SigData.GetSigSymbol(short.Parse(xa.Value));
                }
                else if (a == "pos") {
                    Pos = Alkis.StrToPoint(xa.Value);
                }
                else if (a == "dwi") {
                    if (xa.Value != "") {
                        Angle = Alkis.StrToDouble(xa.Value);
                    }
                }
            }
        }
    }
}
