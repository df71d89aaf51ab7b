/*
 * Holds one record of four public fields, set by the four-argument constructor or reset by Init,
 * which the parameterless constructor calls.
 */
using VallaRia;
using System.CodeDom;
using System.Data.SqlClient;
using System.Windows;
using SW = System.Windows;

namespace VallaRia
{
    public class PolarStp
    {
        public string Stp;
        public double Hi;
        public string Code;
        public string InstSetupId;

        public PolarStp() {
            Init();
        }

        public PolarStp(string stp, double hi, string code, string instSetupId){
            this.Stp = stp;
            this.Hi = hi;
            this.Code = code;
            this.InstSetupId = instSetupId;
        }

        public void Init(){
            this.Stp = "";
            // NaN never compares equal, even to itself, so a reset Hi is detectable only with
            // double.IsNaN.
            this.Hi = double.NaN;
            this.Code = "";
            this.InstSetupId = "";
        }
    }
}
