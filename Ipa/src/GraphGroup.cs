/*
 * Holds an ordered list of graph items under one name and runs bounds, drawing, hit-testing and
 * searches over them. PointMaxRect, RefreshPoint, SelectPoint and CollectPointGraph cast each item
 * to PointGraph, so they expect a group built from points, for example by AddPoint. FindPoint
 * looks only at Gml_Curve items, TransImage only at ImageGraph items, and TextOut only at
 * PointGraph items. CollectPointGraph fills a SortedList owned by the caller, keyed by
 * whole-number distance. Points at the same distance are chained through PointGraph.Next, and the
 * total is capped by pointCount.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;

namespace Ipa
{
	public class GraphGroup
	{
		private string					m_name;
		private List<IGraph>			m_items;
		private bool					m_visible;

		public GraphGroup(string name)
		{
			m_name = name;
			m_items = new List<IGraph>();
			m_visible = true;
		}

		public string Name => m_name;

		public List<IGraph> Items => m_items;

		public bool Visible
		{
			get { return m_visible; }
			set { m_visible = value; }
		}

		public void Add(IGraph graph)
		{
			m_items.Add(graph);
		}

		public void AddPoint(string id, double x, double y)
		{
			// x and y are passed on as given. GraphBlock supplies the Y column as x.
			Add(new PointGraph(id, x, y));
		}

		public void Clear()
		{
			m_items.Clear();
		}

		public IGraph GetFirstGraphWithBounds()
		{
			IGraph graph = null;
			foreach (var item in m_items)
			{
				// Items with empty Bounds are skipped. The result is null if every item has empty
				// Bounds or the list is empty.
				if (!item.Bounds.IsEmpty)
				{
					graph = item;
					break;
				}
			}
			return graph;
		}

		public void GraphMaxRect(ref Rect maxRect)
		{
			foreach (var item in m_items)
			{
				if (!item.Bounds.IsEmpty)
				{
					// A union with an empty maxRect produces the item's bounds, so callers can
					// start from Rect.Empty.
					maxRect.Union(item.Bounds);
				}
			}
		}

		public void PointMaxRect(ref Rect maxRect)
		{
			// An empty group leaves maxRect unchanged.
			if (m_items.Count > 0)
			{
				double minX, minY;
				minX = minY = double.MaxValue;
				double maxX, maxY;
				maxX = maxY = double.MinValue;
				PointGraph point;
				foreach (var item in m_items)
				{
					// Taking min and max over all points gives one rectangle. For example, points
					// (1,5) and (4,2) give the rectangle from (1,2) to (4,5).
					point = item as PointGraph;
					if (point.position.x < minX)
						minX = point.position.x;
					if (point.position.x > maxX)
						maxX = point.position.x;
					if (point.position.y < minY)
						minY = point.position.y;
					if (point.position.y > maxY)
						maxY = point.position.y;
				}
				maxRect.Union(new Rect(new Point(minX, minY), new Point(maxX, maxY)));
			}
		}

		public bool FindPoint(Point p0, double r0, ref FoundPoint found)
		{
			for (int i = 0; i < m_items.Count; i++)
			{
				if (m_items[i] is Gml_Curve)
				{
					var curve = m_items[i] as Gml_Curve;
					// A curve that has a Parent is searched through its parent. The loop ends at
					// the first item that reports a hit.
					if (curve.Parent != null)
					{
						if (curve.Parent.FindPoint(p0, r0, ref found))
							break;
					}
					else
					{
						if (curve.FindPoint(p0, r0, ref found))
							break;
					}
				}
			}
			return found.IsFound;
		}

		public void TransImage(MatrixTransform trans)
		{
			foreach (var item in m_items)
			{
				if (item is ImageGraph)
				{
					(item as ImageGraph).Trans(trans);
				}
			}
		}

		public void Draw(GraphView view, bool selected)
		{
			foreach (var item in m_items)
			{
				item.Draw(view, selected);
			}
		}

		public void TextOut(GraphView view)
		{
			foreach (var item in m_items)
			{
				if (item is PointGraph)
					(item as PointGraph).TextOut(view);
			}

		}

		public bool SelectGraph(System.Windows.Point point, out IGraph selGraph)
		{
			selGraph = null;
			foreach (var item in m_items)
			{
				// Each item's outline is tested with the shared select pen at an absolute
				// tolerance of 1. The first item hit in list order wins.
				if (item.GetGeometry().StrokeContains(GraphData.SelectPen, point, 1, ToleranceType.Absolute))
				{
					selGraph = item;
					break;
				}
			}
			return selGraph != null;
		}

		public void RefreshPoint(GraphView view)
		{
			foreach (var item in m_items)
			{
				(item as PointGraph).RefreshGeometry(view);
			}
		}

		public bool SelectPoint(System.Windows.Point point, out IGraph selGraph)
		{
			selGraph = null;
			PointGraph pt;
			foreach (var item in m_items)
			{
				pt = item as PointGraph;
				// The first point in list order that lies closer than GraphData.SearchRadius wins,
				// which is not necessarily the nearest point.
				if (CydaTo.CydaTo.Distance(pt.position.x, pt.position.y, point.X, point.Y) < GraphData.SearchRadius)

				{
					selGraph = pt;
					break;
				}
			}
			return selGraph != null;
		}

		public void CollectPointGraph(Point midPnt, int radius, SortedList selPoints, ref int pointCount)
		{
			int dist, lastIdx;
			PointGraph last;
			PointGraph g;
			foreach (var item in m_items)
			{
				g = item as PointGraph;
				// Next is reset for every point, even one outside the radius, so chains left from
				// an earlier collection are dropped.
				g.Next = null;
				// The distance is cut to an int key. For example, points 3.2 and 3.9 away both
				// fall under key 3 and are chained together.
				dist = (int)CydaTo.CydaTo.Distance(midPnt.X, midPnt.Y, g.position.x, g.position.y);
				if (dist < radius)
				{
					// The SortedList indexer returns null for a key that is not present, so a new
					// distance starts a new chain. At an existing distance, the earlier point
					// becomes the tail behind the new one.
					last = selPoints[dist] as PointGraph;
					if (last == null)
					{
						selPoints.Add(dist, g);
						// Once there are more than 1000 distinct distances, the largest key is
						// dropped.
						if (selPoints.Count > 1000)
						{
							selPoints.RemoveAt(selPoints.Count - 1);
						}
					}
					else
					{
						selPoints[dist] = g;
						g.Next = last;
					}
					++pointCount;
					// Once pointCount passes 1000, the farthest key is removed and pointCount
					// falls by the length of its chain. For example, a count of 1001 with a chain
					// of 3 at the last key leaves 998.
					if (pointCount > 1000)
					{
						lastIdx = selPoints.Count - 1;
						last = selPoints.GetByIndex(lastIdx) as PointGraph;
						while (last != null)
						{
							--pointCount;
							last = last.Next;
						}
						selPoints.RemoveAt(lastIdx);
					}
				}
			}
		}

		public void RemoveGraph(IGraph graph)
		{
			m_items.Remove(graph);
		}
	}
}
