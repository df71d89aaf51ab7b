/*
 * Runs the example NAS file shipped beside the program through ImportData's write steps, then
 * reads the binary project files back to check index offsets, type numbers, which members reach
 * the geometry file and the position PreGeom gives a boundary point. A second test feeds members
 * and small hand-built elements to PreSig and checks the signature numbers and label texts it
 * derives. A third test checks that the Ipa_Data folder holds every expected file and that each
 * catalog element has an object definition. Members supplies the same member list to the first two
 * tests, and Records decodes the tagged, length-prefixed records.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Ipa;
using Xunit;

namespace Tests
{
    public class ImportTests
    {
        /// <summary>
        /// The folder the test assembly runs from, where the example file and the Ipa_Data folder
        /// are looked up.
        /// </summary>
        static readonly string Base = AppDomain.CurrentDomain.BaseDirectory;

        static List<XElement> Members()
        {
            // The feature collection sits under the root's enthaelt element.
            XElement fc = Alkis.ChildElement(Alkis.ChildElement(XDocument.Load(Path.Combine(Base, "Beispiel_NAS.xml")).Root, "enthaelt"), "FeatureCollection");
            // XDocument.Load without options drops whitespace-only text, so each featureMember's
            // first node is the member element itself and the cast holds.
            return fc.Elements().Where(e => e.Name.LocalName == "featureMember").Select(e => (XElement)e.FirstNode).ToList();
        }

        // Records of a project file: 'A' (or 'I' in the index), a length and the text.
        static List<string> Records(string file, bool index = false)
        {
            var records = new List<string>();
            using (var br = new BinaryReader(File.OpenRead(file)))
            {
                while (br.BaseStream.Position < br.BaseStream.Length)
                {
                    // A wrong tag fails the test at once, so a misread length shows up here
                    // instead of producing garbled text.
                    Assert.Equal(index ? 'I' : 'A', br.ReadChar());
                    // Index records carry an Int64 offset before the length; it is kept in front
                    // of the text as "offset:" so one string holds both.
                    string offset = index ? br.ReadInt64() + ":" : "";
                    int len = br.ReadInt32();
                    records.Add(offset + Encoding.Default.GetString(br.ReadBytes(len)));
                }
            }
            return records;
        }

        // The members of the shipped example, written as AxObjData.ImportFile routes them (its
        // class needs WPF), then PreGeom's point and label steps.
        [Fact]
        public void ExampleImportWritesIndexedRecordsAndPointsWithTheirPositions()
        {
            using (var dir = new TempDir())
            {
                var data = new ImportData();
                data.OpenFiles(dir.Path, "proj");
                data.Crs = "ETRS89_UTM32";
                foreach (XElement m in Members())
                {
                    string name = m.Name.LocalName;
                    // The element is renamed to its encoded type number before writing, while name
                    // keeps the original for routing; the .dat check below shows 11001 written as
                    // A11001.
                    m.Name = m.Name.Namespace + AxTypeData.EncodeAxNo(AxTypeData.GetAxNo(name));
                    // Every member goes to .dat; at most one of the branches below also sends it
                    // to a specialised file.
                    data.WriteDat(m);
                    if (name == "AX_Grenzpunkt") data.WritePnt(m);
                    else if (name.StartsWith("AX_Punktort")) data.WritePot(m);
                    else if (name.StartsWith("AP_")) data.WritePre(m);
                    else if (name.StartsWith("AX_Lage")) data.WriteLag(m);
                    else if (Alkis.ChildElement(m, "position") != null) data.WriteGeo(m);
                }
                // Closing first ensures everything is written before the files are read back.
                data.CloseFiles();

                // The index points at each object's record in .dat.
                List<string> inx = Records(dir.File("proj.inx"), true);
                List<string> dat = Records(dir.File("proj.dat"));
                // An index text is the type number and the object id, separated by ';'.
                Assert.Equal("0:11001;DENW12AL0000F01A", inx[0]);
                // One index record for each of the eight members, in file order.
                Assert.Equal(new[] { "11001", "11001", "11003", "14003", "31001", "12002", "2341", "41001" },
                    inx.Select(r => r.Split(':')[1].Split(';')[0]));
                long second = long.Parse(inx[1].Split(':')[0]);
                // The offset counts the 1-byte tag and 4-byte length of each .dat record, so a
                // first text of 300 bytes puts the second record at 305.
                Assert.Equal(5 + Encoding.Default.GetByteCount(dat[0]), second);
                Assert.Equal("A11001", XElement.Parse(dat[0]).Name.LocalName);
                // Four of the eight members have geometry records.
                Assert.Equal(new[] { "A11001", "A11001", "A31001", "A41001" }, Records(dir.File("proj.geo")).Select(r => XElement.Parse(r).Name.LocalName));

                // PreGeom reopens the same project by folder and name and writes .pnt from the
                // files above.
                var geom = new PreGeom(dir.Path, "proj");
                geom.WriteAxPnt();
                geom.LoadPre();
                geom.Close();

                // The boundary point gets the position of the Punktort that is part of it.
                XElement pnt = XElement.Parse(Records(dir.File("proj.pnt")).Single());
                Assert.Equal(("A11003", "350050.000 5600010.000", "1100"),
                    (pnt.Name.LocalName, (string)pnt.Element("pos"), (string)Alkis.ChildElement(pnt, "abmarkung_Marke")));
            }
        }

        // The signature rules PreGeom applies to each geometry record of the example.
        [Fact]
        public void ParcelsAndBuildingGetTheirSignaturesAndLabels()
        {
            // Indices match the index order above: 0 and 1 are 11001, 4 is 31001 and 7 is 41001.
            List<XElement> members = Members();
            var preSig = new PreSig(new Dictionary<string, string>());
            string sn;
            double x, y;

            preSig.Init(11001, members[0]);
            // Init selects the rules by type number and element; GetSn needs no SetPre first.
            Assert.Equal("2028", preSig.GetSn());
            preSig.SetPre();
            Assert.True(preSig.GetRestTPO(out sn, out x, out y));
            Assert.Equal(("4111-12/3", 350030.0, 5600030.0), (sn, x, y));

            preSig.Init(11001, members[1]);
            preSig.SetPre();
            Assert.True(preSig.GetRestTPO(out sn, out x, out y));
            Assert.Equal("4111-13", sn);

            preSig.Init(31001, members[4]);
            // Several signature numbers come back joined by ';'.
            Assert.Equal("2505;1301", preSig.GetSn());
            preSig.SetPre();
            Assert.True(preSig.GetRestTPO(out sn, out x, out y));
            Assert.Equal("4074-II", sn);

            preSig.Init(41001, members[7]);
            Assert.Equal("2515;1401", preSig.GetSn());

            // A Flur gets its designation, a building work its state.
            string text;
            // GetTPO returns the number for a key and puts the text in its out argument.
            preSig.Init(73008, XElement.Parse("<AX_GemarkungsteilFlur><bezeichnung>3</bezeichnung></AX_GemarkungsteilFlur>"));
            preSig.SetPre();
            Assert.Equal(("4200", "Flur 3"), (preSig.GetTPO("BEZ", out text), text));
            preSig.Init(51001, XElement.Parse("<AX_Turm><bauwerksfunktion>1002</bauwerksfunktion><zustand>2100</zustand></AX_Turm>"));
            preSig.SetPre();
            Assert.Equal(("4070", "(außer Betrieb)"), (preSig.GetTPO("BWF_ZUS", out text), text));
        }

        [Fact]
        public void DataFolderBesideTheProgramHoldsEveryFileTheStartChecks()
        {
            foreach (string name in new[] { "Ipa_Struct.xml", "Ipa_Select.xml", "Ipa_ObjektDef.xml", "Ipa_GraphStyle.xml",
                "SigArea.dat", "SigArea.inx", "SigLine.dat", "SigLine.inx", "SigSymbol.dat", "SigSymbol.inx", "SigText.dat", "SigText.inx" })
            {
                // The file name is the assertion message, so a failure names the missing file.
                Assert.True(File.Exists(Path.Combine(Base, "Ipa_Data", name)), name);
            }
            // The catalog's object classes are the ones the object definitions describe.
            var defs = XDocument.Load(Path.Combine(Base, "Ipa_Data", "Ipa_ObjektDef.xml")).Root;
            foreach (XElement element in XDocument.Load(Path.Combine(Base, "Ipa_Data", "Ipa_Struct.xml")).Descendants("Element"))
            {
                // Each catalog Element's Name must match a child element of the object
                // definitions' root.
                Assert.NotNull(defs.Element((string)element.Attribute("Name")));
            }
        }
    }
}
