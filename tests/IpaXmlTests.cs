using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Xml.Linq;
using Ipa;
using Xunit;

namespace Tests
{
    public class IpaXmlTests
    {
        /// <summary>
        /// These namespaces match the ones declared in the parsed source, so the written names and
        /// attributes can be looked up with them.
        /// </summary>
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
            // Besides gml:id, the written element carries its own xmlns:gml declaration.
            Assert.Equal(GmlNs.NamespaceName, (string)written.Attribute(XNamespace.Xmlns + "gml"));
            // Each hat relation becomes its own element and keeps its order, instead of being
            // merged into one link.
            Assert.Equal(new[] { "urn:adv:oid:DENW2", "urn:adv:oid:DENW3" },
                written.Elements(Adv + "hat").Select(e => (string)e.Attribute(XLink + "href")));
            Assert.Equal("urn:adv:oid:DENW9", (string)written.Element(Adv + "istTeilVon").Attribute(XLink + "href"));

            // What is written reads back to the same object.
            var again = new AX_Person();
            // Reparsing the written text makes the second read go through plain serialized XML,
            // not through the object tree that FillXml built.
            again.FromXml(XElement.Parse(written.ToString()));
            // All three values go into one tuple, so a mismatch shows every field at once.
            Assert.Equal((person.hat, person.istTeilVon, person.nachnameOderFirma), (again.hat, again.istTeilVon, again.nachnameOderFirma));
        }

        [Fact]
        public void PointQualityReadsBackItsFlagAndSourceDescription()
        {
            var quality = new AX_DQPunktort();
            quality.lagezuverlaessigkeit = true;
            // The nested herkunft.source is set straight away, so a new AX_DQPunktort has to
            // provide these parts before anything is read.
            quality.herkunft.source.description = "Vermessung";
            XElement written = quality.ToXml("qualitaetsangaben");

            var again = new AX_DQPunktort(XElement.Parse(written.ToString()));
            // The expected flag is cast to bool?, so both tuples hold the same element types.
            Assert.Equal(((bool?)true, "Vermessung"), (again.lagezuverlaessigkeit, again.herkunft.source.description));
        }

        // The property grid's drop-down; a user clicks the date Pick in the calendar.
        class DropDown : IServiceProvider, IWindowsFormsEditorService
        {
            public DateTime Pick;
            /// <summary>
            /// Returns itself for any service type, so the editor gets this object as its
            /// IWindowsFormsEditorService.
            /// </summary>
            public object GetService(Type type) { return this; }
            public void CloseDropDown() { }
            public DialogResult ShowDialog(Form dialog) { return DialogResult.None; }
            public void DropDownControl(Control control)
            {
                var calendar = (MonthCalendar)control;
                calendar.SetDate(Pick);
                // OnDateSelected is protected, so reflection calls it to raise DateSelected, as a
                // user's click in the calendar would.
                typeof(MonthCalendar).GetMethod("OnDateSelected", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .Invoke(calendar, new object[] { new DateRangeEventArgs(Pick, Pick) });
            }
        }

        [Fact]
        public void DatePickedInTheGridIsTheNewValueAlsoFromTheMinimumDate()
        {
            var person = new AX_Person();
            PropertyDescriptor property = TypeDescriptor.GetProperties(person)["geburtsdatum"];
            var editor = (UITypeEditor)property.GetEditor(typeof(UITypeEditor));
            var pick = new DropDown { Pick = new DateTime(2001, 2, 3) };

            // The value goes back through the property descriptor, the way the grid stores an
            // edited value.
            property.SetValue(person, editor.EditValue(null, pick, new DateTime(1970, 1, 2)));
            Assert.Equal(pick.Pick, person.geburtsdatum);
            // Starting from DateTime.MinValue must still give the picked date and not keep the
            // start value.
            Assert.Equal(pick.Pick, editor.EditValue(null, pick, DateTime.MinValue));
        }
    }
}
