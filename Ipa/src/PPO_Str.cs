/*
 * String-valued counterpart of PPO_Data with a position, an angle and a Next link for chaining.
 */
namespace Ipa {
    public class PPO_Str : GPO_Str {
        public string Pos;
        public string Angle;
        public PPO_Str Next;

        public PPO_Str(string sigNo, string art, string pos, string angle) : base(sigNo, art) {
            Pos = pos;
            Angle = angle;
            Next = null;
        }
        public void SetNext(PPO_Str next) {
            // Walks to the tail and appends, so a list a, b followed by SetNext(c) becomes a, b,
            // c; the cost grows with list length.
            PPO_Str p = this;
            while (p.Next != null) {
                p = p.Next;
            }
            p.Next = next;
        }
    }
}
