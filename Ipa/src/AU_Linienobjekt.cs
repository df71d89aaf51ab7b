using System.Xml.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;
using System.Collections.Generic;
using System.ComponentModel;
using CydaTo;

namespace Ipa
{
	/// <summary>Bestandsdaten des AU_Linienobjekts.<br/>Bestandteil des AAA-Schemas:
	/// <a href="2B27FC26-90F5-4937-9FD1-EC48A19E81E8" target="_blank">AU_Linienobjekt</a>.</summary>
	public class	AU_Linienobjekt :		// Linienobjekt
			AA_Objekt_G					// abgeleitetes Basisobjekt
	{
		/// <summary>
		/// The curve is null until read or created; the geometry members below read it without a
		/// null check.
		/// </summary>
		private	Gml_CompositeCurve	m_cur;		// position vom Linienobjekt
		/// <summary>Konstruktor. Initialisiert den Objektzustand als <i>undef</i>.</summary>
		public	AU_Linienobjekt	()							{ Init(); }
		/// <summary>Konstruktor. Setzt den Objektzustand anhand des übergebenen XML-Fragments.</summary>
		/// <param name="xeParent">XML-Fragment, aus welchem die Attributwerte gelesen werden.</param>
		public	AU_Linienobjekt	(XElement xeParent)			{ Init(); FromXml(xeParent); }
		/// <summary>Initialisiert den Objektzustand als <i>undef</i>.</summary>
		public override void Init()
		{
			base.Init();
			// Null here means "no position" for IsUndef, FillXml, HasGeometry and GetGeometry.
			m_cur =	null;
		}
		/// <summary>Priorisierte Geometrieart des Verweisobjektes.</summary>
		[Browsable(false)]
		public override	IpGeomType	GeomType		{ get { return IpGeomType.CurveCol; } }
		/// <summary>True wenn eine Geometrie geliefert werden kann.</summary>
		[Browsable(false)]
		public override	bool		HasGeometry		{ get { return m_cur != null && m_cur.Geometry != null; } }
		/// <summary>Liefert eine von der Geometriequelle unabhängige Geometrie.</summary>
		public override Geometry GetGeometry		()	 { return m_cur == null? null: m_cur.Geometry; }
		/// <summary>Position des Linienobjekts.<br/>Eigenschaft der Konstruktionsart
		/// <a href="AU_Linienobjekt_Konstruktionsart.htm">AU_Linienobjekt</i></a></summary>
		[Browsable(false)]
		public	Gml_CompositeCurve	position
		{
			set { m_cur = value; }
			get
			{
				// Reading the property creates an empty curve, so later geometry calls find an
				// object.
				if (m_cur == null)
					m_cur = new Gml_CompositeCurve();
				return m_cur;
			}
		}
		/// <summary>Liefert den Ok"-Status. Wenn das Objekt nicht initialisiert ist, wird <i>true</i> zurück gegeben.</summary>
		/// <returns><i>true</i> falls das Objekt nicht initialisiert ist, <i>false</i> sonst.</returns>
		public override bool	IsUndef			()
		{
			// A null or empty curve leaves the object undef if the base is undef too.
			return	base.IsUndef() &&
				(m_cur == null || m_cur.IsUndef());
		}
		/// <summary>Überschreibt den Objektzustand vollständig anhand des XML-Attributs.</summary>
		/// <param name="xeParent">XML-Fragment, aus welchem die Attributwerte gelesen werden.</param>
		public override void	FromXml			(XElement xeParent)
		{
			base.FromXml(xeParent);
			foreach (XElement xe in xeParent.Elements())
			{
				// Only position is read; a repeated element is loaded into the same curve again.
				if (xe.Name.LocalName == "position")
				{
					if (m_cur == null)
						m_cur = new Gml_CompositeCurve(xe);
					else
						m_cur.FromXml(xe);
				}
			}
		}
		/// <summary>Erzeugt ein XML-Fragment des Objektzustandes unterhalb des übergebenen XML-Elements.</summary>
		/// <param name="xeParent">XML-Element unter dem das Attribut eingefügt wird.</param>
		public override void	FillXml			(XElement xeParent)
		{
			base.FillXml(xeParent);
			// The position is written only when the curve holds data.
			if (m_cur != null && !m_cur.IsUndef())
				xeParent.Add(m_cur.ToXml("position"));
		}
		/// <summary>Liefert die Ausdehnung aller Geometrieobjekte in Weltkoordinaten.</summary>
		[Browsable(false)]
		public override Rect	Bounds			{	get { m_cur.Geometry.Transform = null; return m_cur.Geometry.Bounds; } }
		// Zeichnen
		/// <summary>Zeichnen Grafikdarstellung der Geometrie ohne Beschriftung mit aktuell eingestellten Farben.</summary>
		/// <param name="grView">Ansicht auf das Objekt.</param>
		/// <param name="selected">Zeichenfarbe wird selektiert.</param>
		public override void Draw(GraphView grView, bool selected)
		{
			// The layer field is passed by reference so GetAxLayer can set or replace it.
			grView.DrawAxObj(GraphData.GetAxLayer(this, selected, ref layer), m_cur.Geometry);
		}
		/// <summary>Alle Stützunkte des Objektes in den Baum einfügen.</summary>
		public override TreeViewItem FillGeometry	(TreeView tvGeometry, TreeViewItem parent)
		{
			return m_cur.FillGeometry(tvGeometry, parent);
		}
		/// <summary>Neues Geometrieelement erzeugen.</summary>
		public	override TreeViewItem NewGeometry	(TreeView tvGeometry, TreeViewItem parent, string type)
		{
			TreeViewItem tvi = null;
			// Creates a curve only when none exists; otherwise null is returned and the tree stays
			// unchanged.
			if (m_cur == null)
			{
				m_cur = new Gml_CompositeCurve();
				tvi = m_cur.FillGeometry(tvGeometry, parent);
			}
			return tvi;
		}
		/// <summary>Alle linearen Umrandungen des Objektes als Kurven liefern (zur Kartensignatur-Entfernung).</summary>
		public override void CollectCurve(List<IGraph> curves)
		{
			// Adds the curve's segments to the caller's list.
			m_cur.CollectCurve(curves);
		}
	}
}
