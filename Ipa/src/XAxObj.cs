/*
 * Widens a bounding rectangle, given by ptMin and ptMax, to take in the coordinates stored in an
 * object element's position child. Each descendant whose local name starts with "pos" holds
 * space-separated numbers, read as x y pairs. At most six numbers, three points, are used per
 * element; a seventh shows an error message and stops reading that element.
 */
using System;
using System.Linq;
using System.Windows;
using System.Xml.Linq;

namespace Ipa
{
    //############################################################################################################################################################

    public static class XAxObj
    {
        public static void UniteRect(XElement xeAxObj, ref Point ptMin, ref Point ptMax)
        {
            int i, j;
            string posList;
            double[] posVal = new double[6];
            XElement xePosition = Alkis.Element(xeAxObj, "position");
            if (xePosition != null)
            {
                foreach (XElement xePos in xePosition.Descendants().Where(el => el.Name.LocalName.Substring(0, 3) == "pos"))
                {
                    posList = xePos.Value;
                    // The index restarts for each pos element, so the limit applies per element.
                    i = 0; 
                    while (posList != "")
                    {
                        if (i > 5)
                        {
                            MessageBox.Show("Fehler: Punktanzahl darf nicht größer als 3 sein.");
                            break;
                        }
                        // Splits at the first space, so "10 20 30 40" is read as 10, 20, 30 and
                        // 40, one per pass; the last number has no space after it and takes the
                        // rest of the string.
                        j = posList.IndexOf(' ');
                        if (j > 0)
                        {
                            posVal[i++] = Alkis.StrToDouble(posList.Substring(0, j));
                            posList = posList.Substring(j + 1, posList.Length - j - 1);
                        }
                        else
                        {
                            posVal[i++] = Alkis.StrToDouble(posList);
                            posList = "";
                        }
                        // After each y value i is even, so the pair at i-2 and i-1 is compared
                        // with the rectangle; an odd value left over at the end is stored but
                        // never compared.
                        if (i % 2 == 0)
                        {
                            if (posVal[i - 2] < ptMin.X)
                            {
                                ptMin.X = posVal[i - 2];
                            }
                            else if (posVal[i - 2] > ptMax.X)
                            {
                                ptMax.X = posVal[i - 2];
                            }
                            if (posVal[i - 1] < ptMin.Y)
                            {
                                ptMin.Y = posVal[i - 1];
                            }
                            else if (posVal[i - 1] > ptMax.Y)
                            {
                                ptMax.Y = posVal[i - 1];
                            }
                        }
                    }
                }
            }
        }
    }
}
