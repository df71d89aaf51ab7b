/*
 * String-valued counterpart of PTO_Data holding position, angle and text, chained through Next.
 */
namespace Ipa {
    public class PTO_Str : GPO_Str {
        public string Pos;
        public string Angle;
        public string Text;
        public PTO_Str Next;

        public PTO_Str(string sigNo, string art, string pos, string angle, string text) : base(sigNo, art) {
            Pos = pos;
            Angle = angle;
            Text = text;
            Next = null;
        }
        public void SetNext(PTO_Str next) {
            // Appends at the tail of the chain; any successors that next already has stay attached
            // after it.
            PTO_Str p = this;
            while (p.Next != null) {
                p = p.Next;
            }
            p.Next = next;
        }
    }
}
