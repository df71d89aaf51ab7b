using CydaTo;

namespace VallaRia
{
    public static class DbHelper
    {
        /// <summary>
        /// Text of an undefined number.
        /// </summary>
        public const string UndefStr = "";

        /// <summary>
        /// The next multiple of 1000 above id, so each object group starts its own id range.
        /// </summary>
        public static int GetNextRoundId(int id)
        {
            return (id / 1000 + 1) * 1000;
        }

        public static string DoubleToStr(double value)
        {
            return Undef.Is(value) ? UndefStr : CydaTo.CydaTo.DoubleToStr(value, 3);
        }

        public static string DoubleToLongStr(double value)
        {
            return Undef.Is(value) ? UndefStr : CydaTo.CydaTo.DoubleToStr(value, 10);
        }

        public static double Distance(double y1, double x1, double y2, double x2)
        {
            return IpMath.Distance(y1, x1, y2, x2);
        }

        public static void DissolvePkz(string pkzId, out string pkz0, out string pkz1, out string pkz2)
        {
            new IpXml().DissolvePkz(pkzId, out pkz0, out pkz1, out pkz2);
        }

        /// <summary>
        /// The inverse of DissolvePkz: pkz0, then pkz1 in one digit and pkz2 in five, zero-padded.
        /// </summary>
        public static string MakePkzId(string pkz0, string pkz1, string pkz2)
        {
            return pkz0 + pkz1.PadLeft(1, '0') + pkz2.PadLeft(5, '0');
        }
    }
}
