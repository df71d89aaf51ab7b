/*
 * Runs LandXmlObs on a small LandXML survey in a temporary folder and checks the XML it writes.
 * Each SO_PM element is a station, with its stp, hi and code, and its Zp children are the
 * observations. The tests cover which station each observation lands under, how numbers are
 * formatted, how decimal degrees are converted, and that an input without Survey is refused.
 */
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Xml.Linq;
using VallaRia;
using Xunit;

namespace Tests
{
    public class LandXmlObsTests
    {
        // As App.ExecuteLandXml runs the job.
        static XElement Run(TempDir dir, string input)
        {
            string outFile = dir.File("out.xml");
            var lxml = new LandXmlObs();
            // Read runs only when Open accepts the input, but Close is called either way.
            if (lxml.Open(dir.File("in.xml", input), outFile))
            {
                lxml.Read();
            }
            lxml.Close();
            // When no output file exists the result is null, and the refusal test relies on that.
            return System.IO.File.Exists(outFile) ? XElement.Load(outFile) : null;
        }

        static string LandXml(string unit, string survey)
        {
            // Only the angularUnit differs between inputs, so each test can pick grads or decimal
            // degrees.
            return "<LandXML xmlns='http://www.landxml.org/schema/LandXML-1.2'><Units><Metric angularUnit='" + unit +
                "'/></Units>" + survey + "</LandXML>";
        }

        [Fact]
        public void ObservationsGoUnderTheirOwnStationWithNumbersReadTheSameEverywhere()
        {
            var saved = Thread.CurrentThread.CurrentCulture;
            // The culture is fixed for this run and restored in finally, so other tests keep their
            // own.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
            try
            {
                using (var dir = new TempDir())
                {
                    // A is registered without observations, B brings its own; the group refers to A.
                    XElement result = Run(dir, LandXml("grads",
                        "<Survey><InstrumentSetup id='A' stationName='100 (1)' instrumentHeight='1.550'><Feature code='STP'/></InstrumentSetup>" +
                        "<InstrumentSetup id='B' stationName='101' instrumentHeight='1.600'>" +
                        "<RawObservation horizAngle='12.3456' zenithAngle='99.8765' slopeDistance='45.678' targetHeight='1.300'>" +
                        "<TargetPoint name='200'/><Feature code='GR'/></RawObservation></InstrumentSetup>" +
                        "<ObservationGroup><RawObservation setupID='A' horizAngle='300.0000' zenithAngle='100.1000' slopeDistance='20.000'>" +
                        "<TargetPoint name='201'/></RawObservation></ObservationGroup></Survey>"));

                    var stations = result.Elements("SO_PM").ToList();
                    // B's station comes first and A's comes after it. A only gets a station when
                    // the group observation names it. The stationName '100 (1)' is written as
                    // '100'.
                    Assert.Equal(new[] { "101", "100" }, stations.Select(s => (string)s.Attribute("stp")));
                    Assert.Equal("1.600", (string)stations[0].Attribute("hi"));
                    XElement zp = stations[0].Element("Zp");
                    // The angles are written with five decimals and the distance with four, for
                    // example 12.3456 becomes 12.34560 and 45.678 becomes 45.6780. The target
                    // height is written as given, and the feature code goes into code.
                    Assert.Equal(("200", "12.34560", "45.6780", "99.87650", "1.300", "GR"),
                        ((string)zp.Attribute("pn"), (string)zp.Attribute("ri"), (string)zp.Attribute("st"),
                         (string)zp.Attribute("zd"), (string)zp.Attribute("hr"), (string)zp.Attribute("code")));
                    // A's own height and feature code appear on the station that the group
                    // observation opened.
                    Assert.Equal(("1.550", "STP"), ((string)stations[1].Attribute("hi"), (string)stations[1].Attribute("code")));
                    Assert.Equal("201", (string)stations[1].Element("Zp").Attribute("pn"));
                }
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = saved;
            }
        }

        [Fact]
        public void GroupObservationsGoUnderTheSetupTheyNameAndAnUnknownSetupLeavesTheFileWhole()
        {
            using (var dir = new TempDir())
            {
                // The first group names two setups; the second an unknown one; the third A again.
                XElement result = Run(dir, LandXml("grads",
                    "<Survey><InstrumentSetup id='A' stationName='1'/><InstrumentSetup id='B' stationName='2'/>" +
                    "<ObservationGroup><RawObservation setupID='A' horizAngle='1'><TargetPoint name='10'/></RawObservation>" +
                    "<RawObservation setupID='B' horizAngle='2'><TargetPoint name='20'/></RawObservation></ObservationGroup>" +
                    "<ObservationGroup><RawObservation setupID='X' horizAngle='3'><TargetPoint name='30'/></RawObservation></ObservationGroup>" +
                    "<ObservationGroup><RawObservation setupID='A' horizAngle='4'><TargetPoint name='40'/></RawObservation></ObservationGroup></Survey>"));

                // Each group observation opens its own SO_PM for the setup it names. So A shows up
                // twice, as 1:10 and as 1:40, rather than the two being merged.
                Assert.Equal(new[] { "1:10", "2:20", "1:40" }, result.Elements("SO_PM")
                    .Select(s => (string)s.Attribute("stp") + ":" + string.Join(",", s.Elements("Zp").Select(z => (string)z.Attribute("pn")))));
                // An observation with an unknown setupID is not dropped. It is written as a Zp
                // directly under the root, and the rest of the file is still produced.
                Assert.Equal("30", (string)result.Element("Zp").Attribute("pn"));
            }
        }

        [Fact]
        public void DecimalDegreesAreTurnedIntoGon()
        {
            using (var dir = new TempDir())
            {
                XElement result = Run(dir, LandXml("decimal degrees",
                    "<Survey><InstrumentSetup id='A' stationName='7'>" +
                    "<RawObservation horizAngle='90' zenithAngle='45'><TargetPoint name='8'/></RawObservation>" +
                    "</InstrumentSetup></Survey>"));

                XElement zp = result.Element("SO_PM").Element("Zp");
                // Degrees are converted to gon by multiplying by 400/360, so 90 becomes 100.00000
                // and 45 becomes 50.00000.
                Assert.Equal(("100.00000", "50.00000"), ((string)zp.Attribute("ri"), (string)zp.Attribute("zd")));
                // Without a slopeDistance no st attribute is written.
                Assert.Null(zp.Attribute("st"));
            }
        }

        [Fact]
        public void FileWithoutSurveyIsRefusedAndNothingIsWritten()
        {
            using (var dir = new TempDir())
            {
                // A LandXML root that has no Survey leaves no output file, so Run returns null.
                Assert.Null(Run(dir, LandXml("grads", "<Project/>")));
            }
        }
    }
}
