/*
 * Checks helpers of the CydaTo library: reading fixed-column point lines, finding XML nodes by
 * local name, building little-endian binary data and writing float attributes that read back under
 * any culture. Each fact builds its input inline and compares the results with literal expected
 * values.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using CydaTo;
using Xunit;

namespace Tests
{
    public class CydaToTests
    {
        /// <summary>
        /// Id and easting are each padded to 15 characters, so the three fields start at columns 0,
        /// 15 and 30, as ReadPoint expects them.
        /// </summary>
        static string Columns(string id, string y, string x)
        {
            return id.PadRight(15) + y.PadRight(15) + x;
        }

        [Fact]
        public void ReadPointTakesFixedColumnsAndRefusesBlankOrTextFields()
        {
            string id;
            double y, x;

            // The northing "7,25" has a decimal comma and is expected as 7.25, so both separators
            // are read.
            Assert.True(DataTrans.ReadPoint(Columns("P1", "12.5", "7,25"), out id, out y, out x));
            Assert.Equal(("P1", 12.5, 7.25), (id, y, x));

            // A blank easting column reads as undefined.
            Assert.False(DataTrans.ReadPoint(Columns("P2", "", "7.0"), out id, out y, out x));
            // The call returns false, but the test still expects x to be set to 7.0, so the out
            // values are filled even when a field fails.
            Assert.True(Undef.Is(y));
            Assert.Equal(7.0, x);

            // Text in a number column reads as undefined too.
            Assert.False(DataTrans.ReadPoint(Columns("P3", "1.0", "abc"), out id, out y, out x));
            Assert.True(Undef.Is(x));

            // A five-character field holding text is expected to give Undef.I, and ReadStr on a
            // string of only five characters with these arguments is expected to give "".
            Assert.Equal(Undef.I, DataTrans.ReadInt("  x1 ", 0, 5));
            Assert.Equal("", DataTrans.ReadStr("short", 10, 5));
        }

        [Fact]
        public void IpaXmlFindsByLocalNameWhateverTheNamespace()
        {
            XNamespace gml = "http://www.opengis.net/gml/3.2";
            XElement root = XElement.Parse(
                "<r xmlns:gml='http://www.opengis.net/gml/3.2'><a><gml:pos v='1 2'/></a>" +
                "<gml:b n='1' t='x'/><gml:b n='2' t='y'/></r>");

            Assert.Equal(gml + "pos", IpaXml.Child(root, "a", "pos").Name);
            Assert.Null(IpaXml.Child(root, "a", "missing"));
            Assert.Equal("1 2", IpaXml.Descendant(root, "pos").Attribute("v").Value);
            // A "name;value" condition selects the element whose attribute t is y, which is the
            // second b element.
            Assert.Equal("2", IpaXml.FindElement(root, "t;y").Attribute("n").Value);
            // Adding "n;1" makes both conditions apply together, and no element has t=y and n=1,
            // so the result is null.
            Assert.Null(IpaXml.FindElement(root, "t;y", "n;1"));
            Assert.True(IpaXml.HasAttributes(root.Elements().Last(), "n;2", "t;y"));
            Assert.Equal("v", IpaXml.Attribute(IpaXml.Descendant(root, "pos"), "v").Name.LocalName);
        }

        [Fact]
        public void BinaryBuilderWritesLittleEndianWithoutLengthPrefix()
        {
            BinaryBuilder bb = new BinaryBuilder();
            bb.Write((byte)'H');
            bb.Write((short)0x0102);
            bb.Write(0x03040506);
            bb.Write("AB");
            bb.Write(1.5);

            // 'H' is 0x48, the short 0x0102 is written as 02 01 and the int as 06 05 04 03, then
            // "AB" as 41 42 with no length byte; the double adds 8 more, so 1+2+4+2+8 = 17 bytes.
            byte[] expected = new byte[] { 0x48, 0x02, 0x01, 0x06, 0x05, 0x04, 0x03, 0x41, 0x42 };
            byte[] bytes = bb.GetBytes();
            Assert.Equal(expected, bytes.Take(9).ToArray());
            Assert.Equal(1.5, BitConverter.ToDouble(bytes, 9));
            Assert.Equal(17, bytes.Length);
        }

        [Fact]
        public void XmlObjFloatsReadBackUnderAnyCulture()
        {
            // The culture is changed for this thread, so it is restored in finally; otherwise
            // later tests would run under en-US.
            var saved = System.Threading.Thread.CurrentThread.CurrentCulture;
            try
            {
                // de-DE uses a decimal comma, yet the attribute is expected as "1.25".
                System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
                XmlObj.Init("Obj");
                XmlObj.AddFloat("w", 1.25, 2);
                Assert.Equal("1.25", XmlObj.Xml.Attribute("w").Value);
                Assert.Equal(1.25, XmlObj.GetFloat("w"));

                System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");
                Assert.Equal(1.25, XmlObj.GetFloat("w"));
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = saved;
            }
        }
    }
}
