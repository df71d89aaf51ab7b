using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;
using System.Xml.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using CydaTo;

namespace Ipa
{
	/// <summary>Bestandsdaten des TA_MultiSurfaceComponent.<br/>Bestandteil des AAA-Schemas:
	/// <a href="05776D03-DB72-494C-85BD-ED8BCE178FCA" target="_blank">TA_MultiSurfaceComponent</a>.</summary>
	public class TA_MultiSurfaceComponent:	// GeometrieRepresentation
		AA_Objekt_G						// abgeleitetes Basisobjekt
	{
		/// <summary>
		/// The surface is null until read or created; the geometry members below, but for Bounds, read
		/// it without a null check.
		/// </summary>
		private	Gml_Surface	m_sur;			// position von Flaechenobjekt
		/// <summary>Konstruktor. Initialisiert den Objektzustand als <i>undef</i>.</summary>
		public	TA_MultiSurfaceComponent	()						{ Init(); }
		/// <summary>Konstruktor. Setzt den Objektzustand anhand des übergebenen XML-Fragments.</summary>
		/// <param name="xeParent">XML-Fragment, aus welchem die Attributwerte gelesen werden.</param>
		public	TA_MultiSurfaceComponent	(XElement xeParent)		{ Init(); FromXml(xeParent); }
		/// <summary>Initialisiert den Objektzustand als <i>undef</i>.</summary>
		public override void Init()
		{
			base.Init();
			// Null here means "no position" for IsUndef, FillXml, HasGeometry and GetGeometry.
			m_sur =	null;
		}

		/// <summary>Position des Flächenobjekts.<br/>Eigenschaft der Konstruktionsart
		/// <a href="TA_MultiSurfaceComponent_Konstruktionsart.htm">TA_MultiSurfaceComponent</i></a>.</summary>
		[Browsable(false)]
		public	Gml_Surface	position
		{
			set { m_sur = value; }
			get
			{
				// Reading the property creates an empty surface, so later geometry calls find an
				// object.
				if (m_sur == null)
					m_sur = new Gml_Surface();
				return m_sur;
			}
		}
		/// <summary>Liefert den Ok"-Status. Wenn das Objekt nicht initialisiert ist, wird <i>true</i> zurück gegeben.</summary>
		/// <returns><i>true</i> falls das Objekt nicht initialisiert ist, <i>false</i> sonst.</returns>
		public override bool	IsUndef			()
		{
			// A null or empty surface leaves the object undef if the base is undef too.
			return base.IsUndef() &&
				(m_sur == null || m_sur.IsUndef());
		}
		/// <summary>Überschreibt den Objektzustand vollständig anhand des XML-Attributs.</summary>
		/// <param name="xeParent">XML-Fragment, aus welchem die Attributwerte gelesen werden.</param>
		public override void	FromXml			(XElement xeParent)
		{
			base.FromXml(xeParent);
			foreach (XElement xe in xeParent.Elements())
			{
				// Only position is read; a repeated element is loaded into the same surface again.
				if (xe.Name.LocalName == "position")
				{
					if (m_sur == null)
						m_sur = new Gml_Surface(xe);
					else
						m_sur.FromXml(xe);
				}
			}
		}
		/// <summary>Erzeugt ein XML-Fragment des Objektzustandes unterhalb des übergebenen XML-Elements.</summary>
		/// <param name="xeParent">XML-Element unter dem das Attribut eingefügt wird.</param>
		public override void	FillXml			(XElement xeParent)
		{
			base.FillXml(xeParent);
			// The position is written only when the surface holds data.
			if (m_sur != null && !m_sur.IsUndef())
				xeParent.Add(m_sur.ToXml("position"));
		}
		/// <summary>Priorisierte Geometrieart des Verweisobjektes.</summary>
		[Browsable(false)]
		public override	IpGeomType	GeomType		{ get { return IpGeomType.Surface; } }
		/// <summary>True wenn eine Geometrie geliefert werden kann.</summary>
		[Browsable(false)]
		public override	bool		HasGeometry		{ get { return m_sur != null && m_sur.Geometry != null; } }
		/// <summary>Liefert eine von der Geometriequelle unabhängige Geometrie.</summary>
		public override Geometry GetGeometry		()	 { return m_sur == null? null: m_sur.Geometry; }
		/// <summary>Liefert die Ausdehnung aller Geometrieobjekte in Weltkoordinaten.</summary>
		[Browsable(false)]
		public override Rect	Bounds			{	get { if (!HasGeometry) return Rect.Empty; m_sur.Geometry.Transform = null; return m_sur.Geometry.Bounds; } }
		// Zeichnen
		/// <summary>Zeichnen Grafikdarstellung der Geometrie ohne Beschriftung mit aktuell eingestellten Farben.</summary>
		/// <param name="grView">Ansicht auf das Objekt.</param>
		/// <param name="selected">Zeichenfarbe wird selektiert.</param>
		public override void Draw(GraphView grView, bool selected)
		{
			// The layer field is passed by reference so GetAxLayer can set or replace it.
			grView.DrawAxObj(GraphData.GetAxLayer(this, selected, ref layer), m_sur.Geometry);
		}
		/// <summary>Alle Stützunkte des Objektes in den Baum einfügen.</summary>
		public override TreeViewItem FillGeometry	(TreeView tvGeometry, TreeViewItem parent)
		{
			return m_sur.FillGeometry(tvGeometry, parent);
		}
		/// <summary>Neues Geometrieelement erzeugen.</summary>
		public	override TreeViewItem NewGeometry	(TreeView tvGeometry, TreeViewItem parent, string type)
		{
			TreeViewItem tvi = null;
			// Creates a surface only when none exists; otherwise null is returned.
			if (m_sur == null)
			{
				m_sur = new Gml_Surface();
				tvi = m_sur.FillGeometry(tvGeometry, parent);
			}
			return tvi;
		}
		/// <summary>Alle linearen Umrandungen des Objektes als Kurven liefern (zur Kartensignatur-Entfernung).</summary>
		public override void CollectCurve(List<IGraph> curves)
		{
			// Adds the surface's boundaries to the caller's list.
			m_sur.CollectCurve(curves);
		}
	}
}
