using System.Linq;
using System.Windows;
using System.Xml.Linq;
using Ipa;
using Xunit;

namespace Tests
{
    public class IpaXmlTests
    {
        static readonly XNamespace Adv = "http://www.adv-online.de/namespaces/adv/gid/6.0";
        static readonly XNamespace GmlNs = "http://www.opengis.net/gml/3.2";
        static readonly XNamespace XLink = "http://www.w3.org/1999/xlink";

        [Fact]
        public void ObjectWritesBackItsIdAndEachRelationAsOneLink()
        {
            XElement source = XElement.Parse(
                "<AX_Person xmlns='http://www.adv-online.de/namespaces/adv/gid/6.0' xmlns:gml='http://www.opengis.net/gml/3.2' " +
                "xmlns:xlink='http://www.w3.org/1999/xlink' gml:id='DENW1'><nachnameOderFirma>Muster</nachnameOderFirma>" +
                "<hat xlink:href='urn:adv:oid:DENW2'/><hat xlink:href='urn:adv:oid:DENW3'/>" +
                "<istTeilVon xlink:href='urn:adv:oid:DENW9'/></AX_Person>");
            var person = new AX_Person();
            person.FromXml(source);

            var written = new XElement(Adv + "AX_Person");
            person.FillXml(written);

            Assert.Equal("DENW1", (string)written.Attribute(GmlNs + "id"));
            Assert.Equal(GmlNs.NamespaceName, (string)written.Attribute(XNamespace.Xmlns + "gml"));
            Assert.Equal(new[] { "urn:adv:oid:DENW2", "urn:adv:oid:DENW3" },
                written.Elements(Adv + "hat").Select(e => (string)e.Attribute(XLink + "href")));
            Assert.Equal("urn:adv:oid:DENW9", (string)written.Element(Adv + "istTeilVon").Attribute(XLink + "href"));

            // What is written reads back to the same object.
            var again = new AX_Person();
            again.FromXml(XElement.Parse(written.ToString()));
            Assert.Equal((person.hat, person.istTeilVon, person.nachnameOderFirma), (again.hat, again.istTeilVon, again.nachnameOderFirma));
        }

        // The curve segments of the .geo records read and write their points this way.
        [Fact]
        public void PositionsReadFromTextOrAttributeAndWriteBack()
        {
            Geo_Point pt = Gml.XmlToPoint(XElement.Parse("<gml:pos xmlns:gml='http://www.opengis.net/gml/3.2'>350050.5 5600010.25</gml:pos>"));
            Assert.Equal(new Point(350050.5, 5600010.25), pt.Coord);
            Assert.Equal(new Point(548165.96, 5105325.79), Gml.XmlToPoint(XElement.Parse("<pos v='548165.96 5105325.79' u='dm'/>")).Coord);

            var list = Gml.XmlToPointList(XElement.Parse("<posList srsDimension='3'>1 2 9 3 4 9</posList>"));
            Assert.Equal(new[] { new Point(1, 2), new Point(3, 4) }, list.Select(p => p.Coord));
            Assert.Equal(3, Gml.XmlToPointList(XElement.Parse("<posList>0 0 10 0 10 10</posList>")).Count);

            XElement xe = Gml.PointToXml(new Geo_Point("P7", new Point(12.5, 7)));
            Assert.Equal((GmlNs + "pos", "12.500 7.000"), (xe.Name, xe.Value));
            Geo_Point back = Gml.XmlToPoint(xe);
            Assert.Equal(("P7", new Point(12.5, 7)), (back.Id, back.Coord));
        }

        // Ip_Arc gives the ArcSegment of a GML arc: radius and whether the arc through the middle
        // point is the larger one, whichever way it runs.
        [Theory]
        [InlineData(1, 0, 0.7071067811865476, 0.7071067811865476, 0, 1, false)]
        [InlineData(0, 1, 0.7071067811865476, 0.7071067811865476, 1, 0, false)]
        [InlineData(1, 0, -0.7071067811865476, -0.7071067811865476, 0, 1, true)]
        [InlineData(0, 1, -0.7071067811865476, -0.7071067811865476, 1, 0, true)]
        public void ArcThroughThreePoints(double x0, double y0, double x1, double y1, double x2, double y2, bool large)
        {
            var arc = new Ip_Arc(new Point(10 + 5 * x0, 20 + 5 * y0), new Point(10 + 5 * x1, 20 + 5 * y1), new Point(10 + 5 * x2, 20 + 5 * y2));
            Assert.Equal(5, arc.Radius, 9);
            Assert.Equal(large, arc.IsLargeArc);
        }
    }
}
