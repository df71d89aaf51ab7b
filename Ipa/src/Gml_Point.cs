/*
 * Wraps one GML point with an optional reference system, an id and up to three coordinates, each
 * of which can be undefined. FromXml fills the fields from a Point element, and ToXml writes them
 * back in the same order x, y, z. For drawing, a map geometry is built lazily from x and y through
 * the layer found by GraphData and then cached until RefreshGeometry discards it. The tree view
 * methods add the point as a leaf, and as a graph object it adds no curves and creates no
 * children.
 */
using System;
using System.Collections.Generic;
using System.Windows.Media;
using System.Windows.Media.Media3D;
using System.Windows;
using System.Xml.Linq;
using CydaTo;

namespace Ipa
{
    /// <summary>
    /// Definition eines Punktes in einer 2 oder 3-dimensionalen Punktliste
    /// Punkt:				gml:Point		       ?			1
    /// 
    /// </summary>

    public class Gml_Point : IGraph
    {
        /// <summary>
        /// Public backing field of srsName; Init sets it to the undefined marker, and ToXml falls
        /// back to Alkis.AddKooSys when it is still undefined.
        /// </summary>
        public String		sys;											/* srsName 2015-06-18 umbenannt, weil der Wert im ident-Attribut gespeichert wird	*/
        /// <summary>
        /// Public backing field of id, read from and written to the GML id attribute.
        /// </summary>
        public string       m_id;										    /* id 2015-06-18 umbenannt, weil der Wert im ident-Attribut gespeichert wird, nach Schnittstellenvorgabe auf Deutsch	*/
 		public double       x;													        /* Y Koordinate (nach Schnittstellendefinition, Eigentlich entspricht x&y der east&north	*/
        public double       y;													        /* X Koordinate												*/
        public double       z;													        /* Z Koordinate												*/
        /// <summary>
        /// Filled by GraphData.GetAxLayer through ref, both when the geometry is built and when
        /// drawing, so it holds the layer from the latest call.
        /// </summary>
        protected GraphLayer layer;
        /// <summary>
        /// Cached map geometry; it stays null until the Geometry getter finds both x and y defined.
        /// </summary>
        public Geometry     geometry;

        /// <summary>
        /// Konstruktur
        /// </summary>
        /// 
        public Gml_Point()
        {
            // Starts with every coordinate undefined, so coordinates that never get a value stay
            // recognisable as undefined.
            Init();
        }
        public Gml_Point(XElement xeParent)
        {
            // Init must come before FromXml so that a pos with fewer than three values leaves the
            // other coordinates undefined instead of zero.
            Init();
            FromXml(xeParent);
        }
        public void Init()
        {
            Undef.Set(out sys);
            Undef.Set(out x);
            Undef.Set(out y);
            Undef.Set(out z);
            geometry = null;
        }

        public override string ToString()
        {
            return "Point";
        }

        public String srsName
        {
            get
            {
                return sys;
            }
            set
            {
                sys = value;
            }
        }
        public string id
        {
            get
            {
                return m_id;
            }
            set
            {
                m_id = value;
            }
        }
        /// <summary>
        /// Public Y maps to field x and public X to field y; a null value stores the undefined
        /// marker, and an undefined field reads back as null.
        /// </summary>
        public double? Y
        {
            get
            {
                return Undef.Is(x) ? (double?)null : (double?)x;
            }
            set
            {
                if (value.HasValue)
                    x = value.Value;
                else
                    Undef.Set(out x);
            }
        }
        public double? X
        {
            get
            {
                return Undef.Is(y) ? (double?)null : (double?)y;
            }
            set
            {
                if (value.HasValue)
                    y = value.Value;
                else
                    Undef.Set(out y);
            }
        }
        public double? Z
        {
            get
            {
                return Undef.Is(z) ? (double?)null : (double?)z;
            }
            set
            {
                if (value.HasValue)
                    z = value.Value;
                else
                    Undef.Set(out z);
            }
        }

        /// <summary>
        /// True only when all three coordinates are undefined; a point with just z counts as
        /// defined.
        /// </summary>
        public bool IsUndef()
        {
            return Undef.Is(x) && Undef.Is(y) && Undef.Is(z);
        }

		public Geometry Geometry
        {
            get 
            {
                // Built only once x and y are both defined; z plays no part in the 2D map
                // geometry, and an existing cached geometry is returned unchanged.
                if (geometry == null && !Undef.Is(x) && !Undef.Is(y))
                {
                    // Resolves the unselected layer into the layer field before asking it for the
                    // point shape.
                    GraphData.GetAxLayer(this, false, ref layer);
                    geometry = layer.PointGeometry(x, y);
                }
                return geometry; 
            }
            
        }
        
        /// <summary>
        /// Initialisieren der Punkt- Informationen als XML-Element 
        /// </summary>
        /// <param name="xeParent">einzuordnendes Parent</param>

        public void FromXml(XElement xeParent)
        {
            // srsName and id are read from the Point element that Alkis.Element returns for the
            // parent, not from the parent itself.
            XElement xePos = Alkis.Element(xeParent, "Point");
            sys = Alkis.Attribute(xePos, "srsName");                                    /* die Punktinformation finden */
            m_id = Alkis.Attribute(xePos, "id");
            foreach (XElement xePunkt in xePos.Elements())
	        {
                if (xePunkt.Name.LocalName == "pos" )
	            {
	                // The number of space-separated values decides which fields are set: "12.5
	                // 40.0" sets x=12.5 and y=40.0 and leaves z as it was, while a count other
	                // than 1, 2 or 3 changes no coordinate.
	                String[] strKoos = xePunkt.Value.Split(' ');                    /* Koordinaten-Information in der Form X,Y aufspalten */
                    if (strKoos.Length == 1)                                        // only Z coordinate
                        z = Alkis.StrToDouble(strKoos[0]);                          
                    else if (strKoos.Length == 2)                                   // two-dimensional
                    { 
                        x = Alkis.StrToDouble(strKoos[0]);
                        y = Alkis.StrToDouble(strKoos[1]);
                    }
                    else if (strKoos.Length == 3)                                   // three-dimensional
                    {
                        x = Alkis.StrToDouble(strKoos[0]);
                        y = Alkis.StrToDouble(strKoos[1]);
                        z = Alkis.StrToDouble(strKoos[2]);
                    }
		        }
                    
	        } 
         }

        public XElement ToXml(string strParent)
        {
            // The coordinates are joined in the order x, y, z, and undefined ones are skipped;
            // with x=1, y=2 and z undefined the pos text is the formatted "1 2".
            string strKoord = "";
            XElement xePoint = Gml.Element("Point");
            if (!Undef.Is(sys))
                xePoint.Add(new XAttribute("srsName", sys));
            else
                Alkis.AddKooSys(xePoint);
            if (!Undef.Is(m_id))
                xePoint.Add(new XAttribute(Gml.ns + "id", m_id));
            if (!Undef.Is(x))
                    strKoord = Alkis.FormatPos(x) + " ";
            if (!Undef.Is(y))
                    strKoord = strKoord + Alkis.FormatPos(y) + " ";
            // A point holding only z writes a single value, which FromXml reads back as z, so that
            // case round-trips.
            if (!Undef.Is(z))
                strKoord = strKoord + Alkis.FormatPos(z);
            strKoord = strKoord.TrimEnd();  // remove trailing blank
            xePoint.Add(Gml.Element("pos", strKoord));
            // The finished Point is passed with strParent to Alkis.Element, and that result is
            // what the caller receives.
            xePoint = Alkis.Element(strParent, xePoint);
            return xePoint;
        }

        /// <summary>
        /// Umhüllende Objekt-Box nach Implementierung im Graph-Interface
        /// </summary>
        /// <returns></returns>
        /// 
		[System.ComponentModel.Browsable(false)]
		public virtual Rect Bounds
		{
			get
			{
				// Rect.Empty only when all coordinates are undefined; otherwise a zero-size
				// rectangle at (x, y) in field order.
				if (IsUndef())
					return Rect.Empty;
				return new Rect(x, y, 0.0, 0.0);
			}
		}

		/// <summary>
		/// Anzeige des Punktes in der Karte
		/// </summary>
		/// <param name="grView"></param>
		/// <param name="selected"></param>
		public virtual void Draw(GraphView grView, bool selected)
		{
			// Gets the layer for the current selection state, so a selected point is drawn with
			// that layer while the cached geometry is reused.
			grView.DrawAxObj (GraphData.GetAxLayer(this, selected, ref layer), Geometry);
		}

		[System.ComponentModel.Browsable(false)]
		public IpGeomType GeomType
		{
			get { return IpGeomType.Point; }
		}

		public bool HasGeometry
		{
			// Same condition the Geometry getter uses before it builds a shape.
			get { return !Undef.Is(x) && !Undef.Is(y); }
		}

		public virtual Geometry GetGeometry()
		{
			return Geometry;
		}

		public System.Windows.Controls.TreeViewItem FillGeometry(System.Windows.Controls.TreeView tvGeometry, 
								System.Windows.Controls.TreeViewItem parent)
		{
			System.Windows.Controls.TreeViewItem item = new System.Windows.Controls.TreeViewItem();
            // The header is the point itself, so the tree shows its ToString text "Point".
            item.Header = this;
            // With no parent item the node goes to the top level of the tree.
            if (parent == null)
                tvGeometry.Items.Add(item); 
            else
                parent.Items.Add(item);
            return item;
		}

        public System.Windows.Controls.TreeViewItem FillPointGeometry(System.Windows.Controls.TreeView tvGeometry,
                                System.Windows.Controls.TreeViewItem parent)
        {
            System.Windows.Controls.TreeViewItem item = new System.Windows.Controls.TreeViewItem();
            item = new System.Windows.Controls.TreeViewItem();
            // Unlike FillGeometry, this leaf shows the id and the x and y fields through a
            // CoordItem header.
            item.Header = new CoordItem(m_id, x, y);
            if (parent == null)
                tvGeometry.Items.Add(item);
            else
                parent.Items.Add(item);
            return item;
        }

        public void RefreshGeometry()
		{ 
			geometry = null;                                            // discard current geometry 
			// Rebuilding through the getter picks up changed x or y values; if either is undefined
			// the geometry stays null.
			geometry = this.Geometry;                                   // create new one
        }

		/// <summary>
		/// Neuer Punkt (nur über dxf-Import möglich)
		/// </summary>
		/// <param name="tvGeometry"></param>
		/// <param name="parent"></param>
		/// <param name="type"></param>
		/// <returns></returns>
		public  virtual System.Windows.Controls.TreeViewItem NewGeometry(System.Windows.Controls.TreeView tvGeometry, System.Windows.Controls.TreeViewItem parent, string type)
		{
			// A point has no sub-geometries, so no new tree item is created.
			return null;
		}

		/// <summary>
		/// A point contributes no curves to the collection.
		/// </summary>
		public virtual void CollectCurve(List<IGraph>curves)
        {
        }

        public Gml_Point GetPoint()
        {
            return this;
        }
    }
}
