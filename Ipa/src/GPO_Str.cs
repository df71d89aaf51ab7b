/*
 * Holds the SigNo and Art strings shared by PPO_Str and PTO_Str.
 */
namespace Ipa {
    public class GPO_Str {
        public string SigNo;
        public string Art;
        public GPO_Str(string sigNo, string art) {
            SigNo = sigNo;
            Art = art;
        }
    }
}
