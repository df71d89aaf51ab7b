using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using System.Xml.Linq;

namespace Ipa
{
    /// <summary>
    /// Helpers for names in the GML namespace, as Alkis is for the AdV namespace, and for the
    /// xlink relations of the objects.
    /// </summary>
    public static class Gml
    {
        public static XNamespace ns = "http://www.opengis.net/gml/3.2";
        public static XNamespace xlink = "http://www.w3.org/1999/xlink";

        public static XAttribute NsAttribute
        {
            get { return new XAttribute(XNamespace.Xmlns + "gml", ns.NamespaceName); }
        }

        public static XElement Element(string localName)
        {
            return new XElement(ns + localName);
        }

        public static XElement Element(string localName, string value)
        {
            return new XElement(ns + localName, value);
        }

        /// <summary>
        /// A relation of an object: an element of the AdV namespace that refers by xlink:href.
        /// </summary>
        public static XElement ElementLink(string localName, string href)
        {
            return new XElement(Alkis.ns + localName, new XAttribute(xlink + "href", href));
        }

        /// <summary>
        /// One relation element for each href of the ';'-joined list that Alkis.AddRel builds.
        /// </summary>
        public static void ElementLinks(XElement xeParent, string localName, string hrefs)
        {
            foreach (string href in hrefs.Split(';'))
            {
                if (href != "") xeParent.Add(ElementLink(localName, href));
            }
        }

        /// <summary>
        /// Writes a point as &lt;gml:pos&gt;x y&lt;/gml:pos&gt;, with its id as an attribute if it has one.
        /// </summary>
        public static XElement PointToXml(Geo_Point point)
        {
            XElement xePos = Element("pos", Alkis.FormatPos(point.Coord.X) + " " + Alkis.FormatPos(point.Coord.Y));
            if (point.Id != "") xePos.Add(new XAttribute("id", point.Id));
            return xePos;
        }

        /// <summary>
        /// Reads a pos element; the coordinates stand in its text or in its attribute v.
        /// </summary>
        public static Geo_Point XmlToPoint(XElement xePos)
        {
            double[] values = Coordinates(xePos);
            return new Geo_Point(Alkis.Attribute(xePos, "id"), new Point(values[0], values[1]));
        }

        /// <summary>
        /// Reads a posList element: srsDimension values a point, 2 when it is not given.
        /// </summary>
        public static List<Geo_Point> XmlToPointList(XElement xePosList)
        {
            List<Geo_Point> points = new List<Geo_Point>();
            double[] values = Coordinates(xePosList);
            string dim = Alkis.Attribute(xePosList, "srsDimension");
            int n = dim != "" ? Alkis.StrToInt(dim) : 2;
            for (int i = 0; i + 1 < values.Length; i += n)
            {
                points.Add(new Geo_Point("", new Point(values[i], values[i + 1])));
            }
            return points;
        }

        private static double[] Coordinates(XElement xe)
        {
            string text = Alkis.Attribute(xe, "v");
            if (text == "") text = xe.Value;
            return Array.ConvertAll(text.Split(new char[] { ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries), Alkis.StrToDouble);
        }
    }

    /// <summary>
    /// Names in the ISO gmd namespace of the lineage data.
    /// </summary>
    public static class Gmd
    {
        public static XNamespace ns = "http://www.isotc211.org/2005/gmd";

        public static XAttribute NsAttribute
        {
            get { return new XAttribute(XNamespace.Xmlns + "gmd", ns.NamespaceName); }
        }

        public static XElement Element(string localName)
        {
            return new XElement(ns + localName);
        }

        public static XElement Element(string localName, string value)
        {
            return new XElement(ns + localName, value);
        }

        public static XElement Element(string localName, XElement child)
        {
            return new XElement(ns + localName, child);
        }
    }

    /// <summary>
    /// Names in the ISO gco namespace.
    /// </summary>
    public static class Gco
    {
        public static XNamespace ns = "http://www.isotc211.org/2005/gco";

        public static XAttribute NsAttribute
        {
            get { return new XAttribute(XNamespace.Xmlns + "gco", ns.NamespaceName); }
        }

        public static XElement Element(string localName, string value)
        {
            return new XElement(ns + localName, value);
        }
    }
}
