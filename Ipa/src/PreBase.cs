/*
 * Static helpers for the presentation rules: membership tests on code strings, reading a direct
 * child's value, and collecting coordinates from posList or pos elements.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Xml.Linq;
using System.Xml.XPath;
using System.Windows;

namespace Ipa
{
    public static class PreBase
    {
        /// <summary>
        /// True if sn equals any listed value; with no values it is false.
        /// </summary>
        public static bool Eq(string sn, params string[] svs)
        {
            bool yes = false;
            for (int i = 0; i < svs.Length; i++)
            {
                if (sn == svs[i])
                {
                    yes = true;
                    break;
                }
            }

            return yes;
        }

        /// <summary>
        /// True if sn equals none of the values; with no values it is true. String == is ordinal,
        /// so "" matches only an empty entry.
        /// </summary>
        public static bool Ne(string sn, params string[] svs)
        {
            bool yes = true;
            for (int i = 0; i < svs.Length; i++)
            {
                if (sn == svs[i])
                {
                    yes = false;
                    break;
                }
            }

            return yes;
        }

        /// <summary>
        /// Returns the value of the first direct child with that local name, ignoring namespace; ""
        /// when none exists, the same as for an empty element.
        /// </summary>
        public static string GetValue(XElement xeAx, string name)
        {
            string val = "";
            foreach (XElement xe in xeAx.Elements())
            {
                if (xe.Name.LocalName == name)
                {
                    val = xe.Value;
                    break;
                }
            }
            return val;
        }

        public static void CollectPoins(XElement xePos, List<Point> points)
        {
            points.Clear();
            int i, j, n;
            double x, y;
            string[] sas;
            IEnumerable<XElement> ies;
            ies = from XElement xe in xePos.Descendants()
                  where xe.Name.LocalName == "posList"
                  select xe;
            foreach (XElement xe in ies)
            {
                sas = xe.Value.Split(' ');
                // Pairs are read from space-separated tokens and the last pair is skipped: "0 0 10
                // 0 10 10 0 0" gives 8 tokens, n = 3, points (0,0), (10,0), (10,10). For a closed
                // ring this keeps each vertex once.
                n = sas.Length / 2 - 1;
                for (i = 0; i < n; i++)
                {
                    j = 2 * i;
                    x = Alkis.StrToDouble(sas[j]);
                    y = Alkis.StrToDouble(sas[j + 1]);
                    points.Add(new Point(x, y));
                }
            }

            // pos elements are used only when no posList yielded a point; each pos must hold at
            // least two tokens.
            if (points.Count == 0)
            {
                ies = from XElement xe in xePos.Descendants()
                      where xe.Name.LocalName == "pos"
                      select xe;
                foreach (XElement xe in ies)
                {
                    sas = xe.Value.Split(' ');
                    x = Alkis.StrToDouble(sas[0]);
                    y = Alkis.StrToDouble(sas[1]);
                    points.Add(new Point(x, y));
                }
            }
        }
    }
}
