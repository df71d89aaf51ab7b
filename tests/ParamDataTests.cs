using System.IO;
using VallaRia;
using Xunit;

namespace Tests
{
    public class ParamDataTests
    {
        // The Digit and GeoRef windows read their files and point-number parts from this file and
        // write back only what they set, such as GeoRef's Return code.
        [Fact]
        public void ParameterFileGivesFilesAndPointNumberPartsAndKeepsOnlyWhatWasSet()
        {
            using (var dir = new TempDir())
            {
                ParamData.FileName = dir.File("param.txt",
                    "GraphFile=map.jpg;PointFile=pts.bin;TransFile=map.trf;PkzDef0=1,4,0,Nbz;PkzDef1=0,1,1,Pat;PkzDef2=2,5,0,Pnr;");
                ParamData.Clear();
                ParamData.LoadFromFile();
                ParamData.LoadPkzDef();

                Assert.Equal(("map.jpg", "pts.bin", "map.trf", ""), (ParamData.GetValue("GraphFile"),
                    ParamData.GetValue("PointFile"), ParamData.GetValue("TransFile"), ParamData.GetValue("DeleteFile")));
                Assert.Equal(int.MaxValue, ParamData.GetInt("Return"));

                // The parts are given by type and laid out in definition order.
                string pkz = ParamData.PkzDef.MakePkz("A", "12", "345");
                Assert.Equal("   12 A   345", pkz);
                string pkz0, pkz1, pkz2;
                ParamData.PkzDef.DissolvePkz(pkz, out pkz0, out pkz1, out pkz2);
                Assert.Equal(("A", "  12", "  345"), (pkz0, pkz1, pkz2));

                ParamData.SetValue("Return", 2);
                ParamData.SaveToFile();
                Assert.Equal("Return=2;", File.ReadAllText(ParamData.FileName));
            }
        }
    }
}
