/*
 * Adds three strings, art, oberflaechenmaterial and name, to the
 * AX_BauwerkeEinrichtungen_SA_AU_Objekt base. Init must run before FromXml, as both constructors
 * ensure, so that fields whose elements are absent hold the Undef marker. FillXml emits only
 * defined fields, in the same order that IsUndef checks them.
 */
using System.Linq;
using System.Xml.Linq;
using System.ComponentModel;

using CydaTo;

/*
 * Created from 'Alkis-Klassen 0.5', 04.06.2014 08:26:02
 */

namespace Ipa
{
	// Objektbeschreibung aus Tabelle 'Flugverkehrsanlagen'
	public class AX_Flugverkehrsanlage : AX_BauwerkeEinrichtungen_SA_AU_Objekt
	{
		public AX_Flugverkehrsanlage() { Init(); }
		public AX_Flugverkehrsanlage(System.Xml.Linq.XElement xeParent) { Init(); FromXml(xeParent); }
		
		public override void Init() {
		  base.Init();
		  Undef.Set(out m_art) ;
		  Undef.Set(out ofm) ;
		  Undef.Set(out nam) ;
		}

		
		string m_art;
		string ofm;
		string nam;
		
		#region common Properties
		
		[Category("AX_Flugverkehrsanlage")]
		[Editor(typeof(SelectEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public string art { get { return m_art; } set { m_art = value; } }
		
		/// <summary>
		/// Like art, this property is edited with SelectEditor in a property grid; name has no
		/// editor attribute and is edited as plain text.
		/// </summary>
		[Category("AX_Flugverkehrsanlage")]
		[Editor(typeof(SelectEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public string oberflaechenmaterial { get { return ofm; } set { ofm = value; } }
		
		[Category("AX_Flugverkehrsanlage")]
		public string name { get { return nam; } set { nam = value; } }
		#endregion
		
		/// <summary>
		/// A single defined string is enough to make the object count as defined, even when the
		/// base is undefined.
		/// </summary>
		public override bool IsUndef() {
		  return base.IsUndef()
		  && Undef.Is(m_art)
		  && Undef.Is(ofm)
		  && Undef.Is(nam)
		 ;
		}
		public override void FromXml(XElement xeParent) {
		  base.FromXml(xeParent) ;
		  
		  foreach (XElement xe in xeParent.Elements()) {
		    string en=xe.Name.LocalName;
		    if (en=="art")
		      m_art = xe.Value;
		    else if (en=="oberflaechenmaterial")
		      ofm = xe.Value;
		    else if (en=="name")
		      nam = xe.Value;
		  }
		}
		public override void FillXml(XElement xeParent) {
		  base.FillXml(xeParent);
		  if (!Undef.Is(m_art))
		    xeParent.Add(Alkis.Element("art", m_art));
		  if (!Undef.Is(ofm))
		    xeParent.Add(Alkis.Element("oberflaechenmaterial", ofm));
		  if (!Undef.Is(nam))
		    xeParent.Add(Alkis.Element("name", nam));
		}
	}
}
