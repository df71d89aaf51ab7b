namespace VallaRia
{
    /// <summary>
    /// A point of the calculation export: easting Y, northing X, height H and point code, with the
    /// ids of its vertex and label once they are written.
    /// </summary>
    public class RmPoint
    {
        public double Y;
        public double X;
        public double H;
        public string Code;
        public int VertexId;
        public int LabelId;

        public RmPoint(double y, double x, double h, string code)
        {
            Y = y;
            X = x;
            H = h;
            Code = code;
        }
    }

    /// <summary>
    /// One calculation of Exp_BerechFolge.xml: its number and kind (OT, KS, NE, FL, KT).
    /// </summary>
    public class CalcuData
    {
        public int Bnr;
        public string Typ;

        public CalcuData(int bnr, string typ)
        {
            Bnr = bnr;
            Typ = typ;
        }
    }

    public class RmLineObj
    {
        public RmLineType Type;
        public int SegId;

        public RmLineObj(RmLineType type, int segId)
        {
            Type = type;
            SegId = segId;
        }
    }
}
