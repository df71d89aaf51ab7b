/*
 * Runs the GeoMapperXml export on a temporary directory holding Exp_BerechFolge.xml, the .dat
 * tables of each calculation and a definition text, then inspects the Objects element of the
 * output. The definition text maps point codes, calculation kinds and area uses to object types.
 * Objects refer to each other by id: points to labels and vertices, baselines to baseline points,
 * and areas to labels and polygons, with polygons to segments. The helpers follow these
 * references. One fact covers an orthogonal line with an area; the other covers a cadastre line
 * with a control distance.
 */
using System.Linq;
using System.Xml.Linq;
using VallaRia;
using Xunit;

namespace Tests
{
    public class GeoMapperXmlTests
    {
        /// <summary>
        /// The test expects points with code GR to get the type Grenzpunkt and the others Punkt;
        /// the Orthogonal line becomes Messungslinie, distances become Kontrollmass and areas
        /// Flaeche.
        /// </summary>
        const string Def =
            "[Point_Code-ObjectType]\n$0 Punkt\nGR Grenzpunkt\n" +
            "[Line_Berechnung-ObjectType]\nOrthogonal Messungslinie\nStrecken Kontrollmass\n" +
            "[Area_Nutzung-ObjectType]\n$0 Flaeche\n";

        // As App.ExecuteExportXml runs the job.
        static XElement Export(TempDir dir, string berechFolge, params string[] tables)
        {
            dir.File("Exp_BerechFolge.xml", berechFolge);
            // Tables come as pairs of name and content, hence the step of 2, and each name is
            // written with the Exp_ prefix, for example Exp_1_KooVerz.dat.
            for (int i = 0; i < tables.Length; i += 2) dir.File("Exp_" + tables[i], tables[i + 1]);
            var xml = new GeoMapperXml(dir.File("def.txt", Def), dir.Path, "Demo");
            xml.Export(dir.File("out.xml"));
            return XElement.Load(dir.File("out.xml")).Element("Objects");
        }

        /// <summary>
        /// Single throws when the id is missing or appears twice, so the test also fails on a
        /// dangling or duplicate reference.
        /// </summary>
        static XElement ById(XElement objects, string group, string id)
        {
            return objects.Element(group).Elements().Single(e => (string)e.Attribute("Id") == id);
        }

        /// <summary>
        /// Finds the label by Region and Name, then the point that uses that label, and returns its
        /// vertex id.
        /// </summary>
        static string VertexOfPoint(XElement objects, string region, string name)
        {
            string label = (string)objects.Element("PointLabels").Elements()
                .Single(e => (string)e.Element("Region") == region && (string)e.Element("Name") == name).Attribute("Id");
            return (string)objects.Element("Points").Elements().Single(e => (string)e.Element("PointLabelId") == label).Element("VertexId");
        }

        [Fact]
        public void OrthogonalLineAndAreaBecomeVerticesLabelsSegmentsAndArea()
        {
            using (var dir = new TempDir())
            {
                // PkzId 1000100001 is looked up below as region "1000", name "1". FlGesamt names
                // area 5, whose part is FlTeil row 7; row 8 belongs to area 6. The pfl 1.0 on
                // point 11 gives the side from 11 to 12 an arc.
                XElement objects = Export(dir, "<BerechFolge><B Typ='OT'>1</B><B Typ='FL'>2</B></BerechFolge>",
                    "1_KooVerz.dat", "PkzId;Y;X;H;code\n1000100001;100.0;200.0;;GR\n1000100002;105.0;198.0;12.5;\n1000100003;112.0;200.0;;\n",
                    "1_OeLinien.dat", "drehung\n100\n",
                    "1_OePunkte.dat", "pkz_OePunkt0;pkz_OePunkt1;pkz_OePunkt2;ordi\n1000;1;1;0\n1000;1;2;2\n1000;1;3;0\n",
                    "2_KooVerz.dat", "PkzId;Y;X;H;code\n000011;0;0;;\n000012;10;0;;\n000013;10;10;;\n000014;0;10;;\n",
                    "2_FlGesamt.dat", "Lfd\n5\n",
                    "2_FlTeil.dat", "Lfd;PLfd;flurst;nart\n7;5;12/3;\n8;6;99;X\n",
                    "2_FlTeilPkt.dat", "PLfd;pkz_tfl0;pkz_tfl1;pkz_tfl2;rad;pfl\n7;;;11;;1.0\n7;;;12;;\n7;;;13;;\n7;;;14;;\n8;;;11;;\n");

                // Each object group starts its own id range.
                XElement vertex = ById(objects, "Vertices", VertexOfPoint(objects, "1000", "1"));
                // Vertex ids start at 1001 and label ids at 2001. An empty H gives an empty
                // Elevation, and 12.5 gives "12.500".
                Assert.Equal(("1001", "100.000", "200.000", ""), ((string)vertex.Attribute("Id"), (string)vertex.Element("East"),
                    (string)vertex.Element("North"), (string)vertex.Element("Elevation")));
                Assert.Equal("12.500", (string)ById(objects, "Vertices", VertexOfPoint(objects, "1000", "2")).Element("Elevation"));
                Assert.Equal("2001", (string)objects.Element("PointLabels").Elements().First().Attribute("Id"));
                Assert.Equal(new[] { "Grenzpunkt", "Punkt" }, objects.Element("Points").Elements().Select(e => (string)e.Element("ObjectType")).Distinct());

                // The measuring line runs from the foot of its first to that of its last point.
                XElement dim = objects.Element("BaselineDimensions").Elements().Single();
                Assert.Equal("Messungslinie", (string)dim.Element("ObjectType"));
                var blIds = dim.Element("BaselinePointList").Elements().Select(e => (string)e).ToList();
                // Point 3 has ordi 0, so the last of the five baseline points, the foot of point
                // 3, keeps its coordinates 112 / 200.
                Assert.Equal(5, blIds.Count);
                XElement end = ById(objects, "Vertices", (string)ById(objects, "BaselinePoints", blIds[4]).Element("VertexId"));
                Assert.Equal(("112.000", "200.000"), ((string)end.Element("East"), (string)end.Element("North")));

                // Only the part of area 5 is taken; its first side is an arc of height 1 on a chord of 10.
                XElement area = objects.Element("Areas").Elements().Single();
                // The area label is expected at 5 / 5, the middle of the square from 0 to 10.
                Assert.Equal(("Flaeche", "5.000", "5.000"), ((string)area.Element("ObjectType"),
                    (string)area.Descendants("East").Single(), (string)area.Descendants("North").Single()));
                // The label name is the flurst field of the part.
                Assert.Equal("12/3", (string)ById(objects, "AeraLabels", (string)area.Element("AreaLabelId")).Element("Name"));
                XElement polygon = ById(objects, "Polygons", (string)area.Element("PolygonList").Element("PolygonId"));
                var segments = polygon.Descendants("SegmentId").Select(e => ById(objects, "Segments", (string)e)).ToList();
                Assert.Equal(4, segments.Count);
                // A height of 1 on the chord of 10 from 11 to 12 gives a bulge of 2 × 1 / 10 =
                // 0.2, written with ten decimals; straight sides have no Bulge.
                Assert.Equal("0.2000000000", (string)segments[0].Element("Bulge"));
                Assert.Null(segments[1].Element("Bulge"));
                // The last segment ends where the first starts, so the polygon is closed.
                Assert.Equal((string)segments[3].Element("EndVertexId"), (string)segments[0].Element("StartVertexId"));
            }
        }

        [Fact]
        public void CadastreLineIsTurnedOntoItsTwoBasePoints()
        {
            // In ObsDiff, group 1 marks points 1 and 2 with Be as the base, and group 2 holds the
            // distances 1–3 and 1–9. The base from (0,0) to (30,40) has a length of 50. Going 25
            // along it reaches (15,20), and 5 to the right adds (4,-3), which gives (19,17), the
            // coordinates of point 3.
            using (var dir = new TempDir())
            {
                // P1 and P2 are the base, P3 lies 25 along the line and 5 to its right.
                XElement objects = Export(dir, "<BerechFolge><B Typ='KT'>3</B></BerechFolge>",
                    "3_KooVerz.dat", "PkzId;Y;X;H;code\n000001;0;0;;\n000002;30;40;;\n000003;19;17;;\n",
                    "3_KatStatus.dat", "Lfd\n1\n",
                    "3_KatGroup.dat", "Lfd;PLfd;Typ\n1;1;OT\n2;1;ST\n3;9;OT\n",
                    "3_ObsDiff.dat", "PLfd;Be;pkz_Obs10;pkz_Obs11;pkz_Obs12;pkz_Obs20;pkz_Obs21;pkz_Obs22;y0;x0\n" +
                        "1;x;;;1;;;;0;0\n1;x;;;2;;;;0;\n1;;;;3;;;;5;25\n2;;;;1;;;3;;\n2;;;;1;;;9;;\n");

                var blIds = objects.Element("BaselineDimensions").Elements().Single()
                    .Element("BaselinePointList").Elements().Select(e => (string)e).ToList();
                Assert.Equal(5, blIds.Count);
                XElement start = ById(objects, "Vertices", (string)ById(objects, "BaselinePoints", blIds[0]).Element("VertexId"));
                XElement end = ById(objects, "Vertices", (string)ById(objects, "BaselinePoints", blIds[4]).Element("VertexId"));
                // Turning the line onto its base puts its first and last baseline points on points
                // 1 and 2.
                Assert.Equal(("0.000", "0.000", "30.000", "40.000"), ((string)start.Element("East"), (string)start.Element("North"),
                    (string)end.Element("East"), (string)end.Element("North")));

                // The control distance to point 9, which no coordinate file holds, is left out.
                XElement aligned = objects.Element("AlignedDimensions").Elements().Single();
                // Only the distance from 1 to 3 remains, and its type comes from the ST group.
                Assert.Equal((VertexOfPoint(objects, "", "1"), VertexOfPoint(objects, "", "3"), "Kontrollmass"),
                    ((string)aligned.Element("StartVertexId"), (string)aligned.Element("EndVertexId"), (string)aligned.Element("ObjectType")));
            }
        }
    }
}
