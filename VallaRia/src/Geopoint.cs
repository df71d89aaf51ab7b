/*
 * Geo2dPoint holds a three-part text key and Y/X coordinates, and reads and writes itself as a
 * fixed-width binary record. PointComparer orders points by padding and joining the key parts.
 * LastPkz records the largest numeric value seen in each key part. GrTextDef builds a WPF typeface
 * once and formats text with it. IpsUtil keeps a color picked in a WinForms dialog and also saves
 * it through ParamData.
 */
using System;
using System.IO;

namespace VallaRia
{
    //----------------------------------------------------------------------------------------------------------------------------
    public class Geo2dPoint
    {
        public int Id;
        public string Pkz0;
        public string Pkz1;
        public string Pkz2;
        public double Y;
        public double X;
        public IpEditState State;

        public VisualElement Visual;
        public System.Windows.Media.FormattedText FmtText;

        public string Pkz
        {
            get
            {
                return Pkz0 + ";" + Pkz1 + ";" + Pkz2;
            }

            set
            {
                // The value must hold at least two semicolons, or elts[1] or elts[2] throws
                // IndexOutOfRangeException. The limit of 3 keeps any further semicolons in Pkz2,
                // so "a;b;c;d" gives Pkz2 "c;d".
                var elts = value.Split(new char[] { ';' }, 3);
                this.Pkz0 = elts[0];
                this.Pkz1 = elts[1];
                this.Pkz2 = elts[2];
            }
        }

        public Geo2dPoint()
        {
            Id = -1;
            Pkz0 = "";
            Pkz1 = "";
            Pkz2 = "";
            Y = double.MaxValue;
            X = double.MaxValue;
            State = IpEditState.None;
            Visual = null;
            FmtText = null;
        }

        public Geo2dPoint(int id, string pkz0, string pkz1, string pkz2, double y, double x)
        {
            Id = id;
            Pkz0 = pkz0;
            Pkz1 = pkz1;
            Pkz2 = pkz2;
            Y = y;
            X = x;
            State = IpEditState.None;
            Visual = null;
            FmtText = null;
        }

        public string GetPnr()  // Pkz2
        {
            return Pkz2;
        }

        public override string ToString()
        {
            return ParamData.PkzDef.MakePkz(Pkz0, Pkz1, Pkz2);
        }

        public void Read(BinaryReader binRd)
        {
            Id = binRd.ReadInt32();
            // Read must follow Write's order exactly: an Int32, then 9, 1 and 10 chars, then two
            // doubles. TrimStart removes the left padding that Write adds.
            Pkz0 = new string(binRd.ReadChars(9)); Pkz0 = Pkz0.TrimStart();
            Pkz1 = new string(binRd.ReadChars(1)); Pkz1 = Pkz1.TrimStart();
            Pkz2 = new string(binRd.ReadChars(10)); Pkz2 = Pkz2.TrimStart();
            Y = binRd.ReadDouble();
            X = binRd.ReadDouble();
        }

        public void Write(BinaryWriter binWt)
        {
            binWt.Write(Id);
            // PadLeft right-aligns each part to width but never truncates, so the parts must be at
            // most 9, 1 and 10 chars to match the fixed widths Read expects.
            binWt.Write(Pkz0.PadLeft(9).ToCharArray());
            binWt.Write(Pkz1.PadLeft(1).ToCharArray());
            binWt.Write(Pkz2.PadLeft(10).ToCharArray());
            binWt.Write(Y);
            binWt.Write(X);
        }


    } // cl Geo2dPoint

    public class PointComparer : System.Collections.Generic.IComparer<Geo2dPoint>
    {
        public int Compare(Geo2dPoint gp1, Geo2dPoint gp2)
        {
            // Right alignment makes numeric parts of unequal length sort by value. For example,
            // Pkz2 "7" becomes "    7" and sorts before "   12". Pkz2 is padded to 5 here, not the
            // 10 used in records. String.Compare is culture-sensitive.
            string s1 = String.Format("{0,9}{1,1}{2,5}", gp1.Pkz0, gp1.Pkz1, gp1.Pkz2);
            string s2 = String.Format("{0,9}{1,1}{2,5}", gp2.Pkz0, gp2.Pkz1, gp2.Pkz2);
            return String.Compare(s1, s2);
        }
    }

    public class LastPkz
    {
        public int AutoId;         // last AutoId
        public int Pkz0;           // last Pkz 0
        public int Pkz1;           // last Pkz 1
        public int Pkz2;           // last Pkz 2

        /// <summary>
        /// Raises n to the parsed value only if it is larger; text that does not parse is ignored.
        /// Since the fields start at 0, only positive values change them.
        /// </summary>
        void Compare(string s, ref int n)
        {
            int p = 0;
            if (Int32.TryParse(s, out p))
            {
                if (p > n)
                    n = p;
            }
        }
        /// <summary>
        /// Call once per point to keep each counter at the largest value seen so far. AutoId is not
        /// touched here.
        /// </summary>
        public void CheckPkz(string pkz0, string pkz1, string pkz2)
        {
            Compare(pkz0, ref Pkz0);                              
            Compare(pkz1, ref Pkz1);                              
            Compare(pkz2, ref Pkz2); 
        }
    }

    //-----------------------------------
    public class GrTextDef
    {
        public System.Windows.Media.Color m_color;
        public string m_fontName;
        public GrTextStyle m_style;
        public int m_size;

        public System.Windows.Media.Typeface m_typeface;

        public GrTextDef() 
		{
            m_color = System.Windows.Media.Colors.Black;
            m_fontName = "Tahoma";
            m_style = GrTextStyle.Normal;
            m_size = 8;
            Init();
        }

        public GrTextDef(System.Windows.Media.Color color, string fontname, GrTextStyle style, int size)
        {
            m_color = color;
            m_fontName = fontname;
            m_style = style;
            m_size = size;
            Init();
        }

        /// <summary>
        /// The result is cached in m_typeface, and FormatText only reads the cache. So call Init
        /// again after changing m_fontName or m_style. Styles other than Bold and Italic give
        /// normal weight and slant.
        /// </summary>
        public void Init()
        {
            System.Windows.FontStyle stl = System.Windows.FontStyles.Normal;
            System.Windows.FontWeight wei = System.Windows.FontWeights.Normal;
            switch (m_style)
            {
                case GrTextStyle.Bold:
                    wei = System.Windows.FontWeights.Bold;
                    break;
                case GrTextStyle.Italic:
                    stl = System.Windows.FontStyles.Italic;
                    break;
            }
            m_typeface = new System.Windows.Media.Typeface(new System.Windows.Media.FontFamily(m_fontName), stl, wei, System.Windows.FontStretches.Normal);
        }

        /// <summary>
        /// m_size is passed as the em size, pixelsPerDip is fixed at 1.0, and each call creates a
        /// new brush.
        /// </summary>
        public System.Windows.Media.FormattedText FormatText(string text)
        {
            return new System.Windows.Media.FormattedText(text,
                            System.Globalization.CultureInfo.CurrentCulture,
                            System.Windows.FlowDirection.LeftToRight,
                            m_typeface, m_size,
                            new System.Windows.Media.SolidColorBrush(m_color),
                            1.0); 
        }


    }  // cl GrTextDef

    static class IpsUtil
    {
        // SelColor
        static System.Windows.Media.Color m_selColor;
        /// <summary>
        /// On OK, FromRgb drops the dialog's alpha and sets it to 255. The color is stored in
        /// m_selColor and in ParamData under "SelColor" as its string form. On cancel nothing
        /// changes and false is returned.
        /// </summary>
        public static bool ColorDlg()
        {
            bool ret = false;
            System.Windows.Forms.ColorDialog clrdlg = new System.Windows.Forms.ColorDialog();
            if (clrdlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                System.Drawing.Color clr = clrdlg.Color;
                m_selColor = System.Windows.Media.Color.FromRgb(clr.R, clr.G, clr.B);
                ParamData.SetValue("SelColor", m_selColor.ToString());
                ret = true;
            }
            return ret;
        }
        /// <summary>
        /// Until a dialog ends with OK, this returns the default Color with every channel zero.
        /// </summary>
        public static System.Windows.Media.Color SelColor
        {
            get
            {
                return m_selColor;
            }
        }
    }
} // VallaRia
