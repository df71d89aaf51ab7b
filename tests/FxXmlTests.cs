/*
 * Runs the two FX XML conversions end to end on temporary files: FxXmlObs turns the active polar
 * programs of a Stapel into SO_PM stations with Zp observations, and FxXmlPnt turns Punktdaten
 * into SO_KO points. The inputs are built from constant fragments joined inside an FX root. Both
 * helpers follow the same call order: attribute definitions first, then Open with the input and
 * output paths, Read only when Open succeeded, and Close in every case. A null result means that
 * Open refused the input.
 */
using System.Linq;
using System.Xml.Linq;
using VallaRia;
using Xunit;

namespace Tests
{
    public class FxXmlTests
    {
        /// <summary>
        /// Point 200 has a measured position, an averaged position under Mittelung and a height;
        /// point 201 has only a position, with a decimal comma in X.
        /// </summary>
        const string Points =
            "<Punktdaten><Punkte>" +
            "<Punkt Name='200'><Attribute><Art>GR</Art><Code>X1</Code></Attribute>" +
            "<Lagen><Lage Name='GPS'><Y>32500123.456</Y><X>5700123.456</X><Mittelung><Y>32500123.450</Y><X>5700123.450</X></Mittelung></Lage></Lagen>" +
            "<Hoehen><Hoehe Name='NN'><Z>45.123</Z></Hoehe></Hoehen></Punkt>" +
            "<Punkt Name='201'><Attribute><Art>AP</Art></Attribute>" +
            "<Lagen><Lage Name='T'><Y>10.5</Y><X>20,25</X></Lage></Lagen></Punkt>" +
            "</Punkte></Punktdaten>";

        /// <summary>
        /// The first program is active, with station 100 and two measurements; the second has Quer
        /// and Laengs offsets and no reflector. The second program has Aktiv='nein'.
        /// </summary>
        const string Stapel =
            "<Stapel><Programm Name='Polar' Aktiv='ja'><Kennzeichen>100</Kennzeichen><Instrumentenhoehe>1.550</Instrumentenhoehe>" +
            "<Messung><Kennzeichen>200</Kennzeichen><Reflektor>Mini</Reflektor><Reflektorhoehe>1.300</Reflektorhoehe>" +
            "<HZ>12.3456</HZ><SD>100.000</SD><VZ>99.8765</VZ></Messung>" +
            "<Messung><Kennzeichen>201</Kennzeichen><HZ>100.0000</HZ><SD>50.000</SD><Quer>0.1</Quer><Laengs>0.5</Laengs></Messung>" +
            "</Programm><Programm Name='Polar' Aktiv='nein'><Kennzeichen>9</Kennzeichen><Messung><Kennzeichen>1</Kennzeichen><HZ>1</HZ></Messung></Programm></Stapel>";

        /// <summary>
        /// The Mini reflector, used by the first measurement, has the constant -0.0175.
        /// </summary>
        const string Reflector =
            "<Konfiguration><Messgeraete><Reflektor><Bezeichnung>Mini</Bezeichnung><Konstante>-0.0175</Konstante></Reflektor></Messgeraete></Konfiguration>";

        // As App.ExecuteFxXml runs the OBS job: attribute definitions, then the two files.
        static XElement RunObs(TempDir dir, string input, params string[] pars)
        {
            var fx = new FxXmlObs();
            // The definitions stay at the front of pars, so after the concatenation pars[nAdcs] is
            // the input path and pars[nAdcs + 1] the output path; with two definitions these are
            // indexes 2 and 3.
            int nAdcs = pars.Length;
            pars = pars.Concat(new[] { dir.File("in.xml", input), dir.File("out.xml") }).ToArray();
            if (nAdcs > 0) fx.SetAttrDefs(pars, 0, nAdcs, fx.m_fieldAttrs);
            bool open = fx.Open(pars[nAdcs], pars[nAdcs + 1]);
            if (open) fx.Read();
            fx.Close();
            return open ? XElement.Load(pars[nAdcs + 1]) : null;
        }

        static XElement RunKoo(TempDir dir, string input, params string[] pars)
        {
            var fx = new FxXmlPnt();
            int nAdcs = pars.Length;
            pars = pars.Concat(new[] { dir.File("in.xml", input), dir.File("out.xml") }).ToArray();
            if (nAdcs > 0) fx.SetAttrDefs(pars, 0, nAdcs, fx.m_fieldAttrs);
            bool open = fx.Open(pars[nAdcs], pars[nAdcs + 1]);
            if (open) fx.Read();
            fx.Close();
            return open ? XElement.Load(pars[nAdcs + 1]) : null;
        }

        [Fact]
        public void ObsWritesStationsObservationsAndDefinedAttributes()
        {
            using (var dir = new TempDir())
            {
                XElement result = RunObs(dir, "<FX>" + Reflector + Points + Stapel + "</FX>", "Art-Punktart", "nolabel");

                // Single means that the inactive program gives no station.
                XElement stp = result.Elements("SO_PM").Single();
                Assert.Equal(new[] { "stp", "hi" }, stp.Attributes().Select(a => a.Name.LocalName));
                Assert.Equal("1.550", (string)stp.Attribute("hi"));

                // SD 100.000 plus the constant -0.0175 gives st 99.9825, and HZ and VZ are written
                // with five decimals. In the second observation, Laengs 0.5 makes the distance
                // 50.5, and Quer 0.1 gives sqrt(50.5² + 0.1²) = 50.5001 and a turn of 0.1 / 50.5
                // rad, which is 0.12606 gon, so ri is 100.12606.
                var zps = stp.Elements("Zp").ToList();
                // The reflector constant shortens the slope distance; only the defined attribute goes out.
                Assert.Equal(("200", "12.34560", "99.9825", "99.87650", "1.300", "GR"),
                    ((string)zps[0].Attribute("pn"), (string)zps[0].Attribute("ri"), (string)zps[0].Attribute("st"),
                     (string)zps[0].Attribute("zd"), (string)zps[0].Attribute("hr"), (string)zps[0].Attribute("Punktart")));
                // Only Art is defined, so Code does not appear.
                Assert.Null(zps[0].Attribute("Code"));
                // The eccentric offsets turn the direction and lengthen the distance.
                Assert.Equal(("100.12606", "50.5001", "AP"),
                    ((string)zps[1].Attribute("ri"), (string)zps[1].Attribute("st"), (string)zps[1].Attribute("Punktart")));
            }
        }

        [Fact]
        public void KooWritesAveragedPositionHeightAndDefinedAttributes()
        {
            using (var dir = new TempDir())
            {
                XElement result = RunKoo(dir, "<FX>" + Points + "</FX>", "Art-Punktart");

                // The attribute order is pn, then the defined attributes, then y, x and h.
                var pts = result.Elements("SO_KO").ToList();
                Assert.Equal(new[] { "pn", "Punktart", "y", "x", "h" }, pts[0].Attributes().Select(a => a.Name.LocalName));
                // The expected y and x end in .4500, which is the Mittelung value, not the
                // measured .456, written with four decimals.
                Assert.Equal(("200", "GR", "32500123.4500", "5700123.4500", "45.1230"),
                    ((string)pts[0].Attribute("pn"), (string)pts[0].Attribute("Punktart"), (string)pts[0].Attribute("y"),
                     (string)pts[0].Attribute("x"), (string)pts[0].Attribute("h")));
                // The X "20,25" with a decimal comma comes out as 20.2500.
                Assert.Equal(("AP", "10.5000", "20.2500"),
                    ((string)pts[1].Attribute("Punktart"), (string)pts[1].Attribute("y"), (string)pts[1].Attribute("x")));
                // Point 201 has no Hoehen, so it gets no h attribute.
                Assert.Null(pts[1].Attribute("h"));
            }
        }

        [Fact]
        public void InputWithoutStapelOrPunktdatenIsRefused()
        {
            using (var dir = new TempDir())
            {
                // The OBS job refuses input without Stapel, and the point job refuses input
                // without Punktdaten.
                Assert.Null(RunObs(dir, "<FX>" + Reflector + Points + "</FX>", "Art-Punktart"));
                Assert.Null(RunKoo(dir, "<FX>" + Stapel + "</FX>"));
            }
        }
    }
}
