/*
 * Holds one placed text read from an XML element's attributes: symbol, position, angle and text,
 * with a Next link that PreData uses to chain texts.
 */
using System.Xml.Linq;
using System.Windows;

namespace Ipa {
    public class PTO_Data {
        public SigText Sig;
        public Point Pos;
        public double Angle;
        public string Text;
        public PTO_Data Next;

        public PTO_Data(XElement xePto) {
            Init(xePto);
        }
        public void Init(XElement xePto) {
            string a;
            // Fields are reset before the attributes are read, so missing attributes keep zero or
            // empty values. txt is kept verbatim, sn must parse as a short, and an empty dwi
            // leaves the angle at 0.
            Sig = null;
            Pos.X = Pos.Y = 0;
            Angle = 0;
            Text = "";
            Next = null;
            foreach (XAttribute xa in xePto.Attributes()) {
                a = xa.Name.LocalName;
                if (a == "sn") {
                    Sig = SigData.GetSigText(short.Parse(xa.Value));
                }
                else if (a == "pos") {
                    Pos = Alkis.StrToPoint(xa.Value);
                }
                else if (a == "dwi") {
                    if (xa.Value != "") {
                        Angle = Alkis.StrToDouble(xa.Value);
                    }
                }
                else if (a == "txt") {
                    Text = xa.Value;
                }
            }
        }
    }
}
