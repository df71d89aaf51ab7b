/*
 * Holds the result of a point search: the point that was found, what kind it is, and the curve
 * segments before and after it. It also keeps one reusable circle of radius 5 for marking the
 * point.
 */
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;

namespace Ipa
{
	public class FoundPoint
	{
		public Geo_Point			Pt = null;
		public FoundType			PointType = FoundType.None;
		public Gml_CurveSegment		PriorSegment = null;
		public Gml_CurveSegment		NextSegment = null;

		private EllipseGeometry		Symbol;
		public FoundPoint()
		{
			Symbol = new System.Windows.Media.EllipseGeometry(new System.Windows.Point(0, 0), 5, 5);
			Clear();
		}

		public void Clear()
		{
			Pt = null;
			PointType = FoundType.None;
			PriorSegment = null;
			NextSegment = null;
		}

		/// <summary>
		/// A search counts as successful only when Pt is set. PointType and the segments are not
		/// checked.
		/// </summary>
		public bool IsFound => Pt != null;

		public EllipseGeometry GetSymbol(System.Windows.Point pt)
		{
			// The same geometry object is moved and returned on every call, so a symbol returned
			// earlier moves as well.
			Symbol.Center = pt;
			return Symbol;
		}
	}
}
