/*
 * Organises drawable items into GraphGroup sets keyed by a string id, and passes drawing,
 * hit-testing, bounds, image-transform and point-search calls on to those groups. Groups are
 * created when first needed by AddGraph and both LoadPoints overloads. The block's own Visible
 * flag is only stored here. Each group's Visible flag decides whether Draw, TextOut, selection,
 * RefreshPoint and CollectPointGraph reach it. Bounds, TransImage and FindPoint visit every group.
 * Searches that stop at the first hit depend on the dictionary's enumeration order.
 */
using System.Collections;
using System.Collections.Generic;
using System.Data;	
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;

namespace Ipa
{
	public class GraphBlock
	{
		private string						m_id;
		private IpDataType					m_dataType;
		private Dictionary<string, GraphGroup> m_items;
		private bool						m_visible;

		public GraphBlock(IpDataType type, string id)
		{
			m_dataType = type;
			m_id = id;
			m_items = new Dictionary<string, Ipa.GraphGroup>();
			m_visible = true;
		}

		public IpDataType BlockType => m_dataType;

		public string BlockId => m_id;

		public Dictionary<string, GraphGroup> Items => m_items;

		public void Add(string groupId, GraphGroup group)
		{
			// Dictionary.Add throws if groupId is already present. AddGraph reuses an existing
			// group instead.
			m_items.Add(groupId, group);
		}

		public void Clear()
		{
			// Each group's item list is emptied before the dictionary drops the groups, so
			// anything still holding a GraphGroup reference sees it empty.
			foreach (var item in m_items)
			{
				item.Value.Clear();
			}
			m_items.Clear();
		}

		public bool Visible
		{
			get { return m_visible; }
			set { m_visible = value; }
		}

		public void AddGraph(string groupId, IGraph graph)
		{
			GraphGroup group = null;
			// An unknown groupId creates a new visible group, so adding the first graph for an id
			// cannot fail on lookup.
			if (!m_items.TryGetValue(groupId, out group))
			{
				group = new GraphGroup(groupId);
				m_items.Add(groupId, group);
			}
			group.Add(graph);
		}

		public void RemoveGraph(string groupId, IGraph graph)
		{
			GraphGroup group = null;
			// An unknown groupId is ignored here, and in SetGroupVisible as well.
			if (m_items.TryGetValue(groupId, out group))
			{
				group.RemoveGraph(graph);
			}
		}

		public void SetGroupVisible(string groupId, bool visible)
		{
			GraphGroup group = null;
			if (m_items.TryGetValue(groupId, out group))
			{
				group.Visible = visible;
			}
		}

		public IGraph GetFirstGraphWithBounds()
		{
			IGraph graph = null;
			// Returns null when no group has an item with non-empty Bounds. Otherwise it returns
			// the first such item in dictionary order.
			if (m_items.Count > 0)
			{
				foreach(var pair in m_items)
				{
					graph = pair.Value.GetFirstGraphWithBounds();
					if (graph != null)
						break;
				}
			}
			return graph;
		}

		public void GraphMaxRect(ref Rect maxRect)
		{
			// Groups are unioned whether or not they are visible, so hidden groups still widen
			// maxRect.
			foreach (var item in m_items.Values)
			{
				item.GraphMaxRect(ref maxRect);
			}
		}

		public void PointMaxRect(ref Rect maxRect)
		{
			foreach (var item in m_items.Values)
			{
				item.PointMaxRect(ref maxRect);
			}
		}

		public void TransImage(MatrixTransform trans)
		{
			foreach (var item in m_items.Values)
			{
				item.TransImage(trans);
			}
		}

		public void Draw(GraphView view, bool selected)
		{
			foreach (var item in m_items.Values)
			{
				if (item.Visible)
					item.Draw(view, selected);
			}
		}

		public void TextOut(GraphView view)
		{
			foreach (var item in m_items.Values)
			{
				if (item.Visible)
					item.TextOut(view);
			}
		}

		public bool SelectGraph(System.Windows.Point point, out IGraph selGraph)
		{
			selGraph = null;
			foreach (var item in m_items.Values)
			{
				// The loop stops at the first visible group that reports a hit. Since every call
				// overwrites selGraph, the result comes from that group alone.
				if (item.Visible && item.SelectGraph(point, out selGraph))
					break;
			}
			return selGraph != null;
		}

		public bool SelectPoint(System.Windows.Point point, out IGraph selGraph)
		{
			selGraph = null;
			foreach (var item in m_items.Values)
			{
				if (item.Visible && item.SelectPoint(point, out selGraph))
					break;
			}
			return selGraph != null;
		}

		public void LoadPoints(ListView lvPoints)
		{
			string pntId;
			string typ;
			DataRow row = null;
			GraphGroup group = null;
			for (int i = 0; i < lvPoints.Items.Count; i++)
			{
				// Each list item must be a DataRowView whose row has string PntId and Typ and
				// double Y and X. Typ becomes the group key.
				row = (lvPoints.Items[i] as DataRowView).Row;
				pntId = row.Field<string>("PntId");
				typ = row.Field<string>("Typ");
				if (!m_items.TryGetValue(typ, out group))
				{
					group = new GraphGroup(typ);
					m_items.Add(typ, group);
				}
				// Y is passed as the first coordinate and X as the second. For example, a row with
				// Y 5 and X 10 calls AddPoint(id, 5, 10), which becomes x 5, y 10.
				group.AddPoint(pntId, row.Field<double>("Y"), row.Field<double>("X"));
			}
		}

		public void LoadPoints()
		{
			string pntId;
			string typ;
			GraphGroup group = null;
			// Reads all rows of PointData.GetTable called with an empty string, and groups them
			// the same way as the ListView overload.
			foreach (DataRow row in PointData.GetTable("").Rows)
			{
				pntId = row.Field<string>("PntId");
				typ = row.Field<string>("Typ");
				if (!m_items.TryGetValue(typ, out group))
				{
					group = new GraphGroup(typ);
					m_items.Add(typ, group);
				}
				group.AddPoint(pntId, row.Field<double>("Y"), row.Field<double>("X"));
			}
		}

		public void RefreshPoint(GraphView view)
		{
			foreach (var item in m_items.Values)
			{
				if (item.Visible)
					item.RefreshPoint(view);
			}
		}

		public bool FindPoint(Point p0, double r0, ref FoundPoint found)
		{
			foreach (var item in m_items.Values)
			{
				// Every group is searched whether or not it is visible, and the loop ends once a
				// group reports a hit. The result is then read from found, not from the group
				// calls.
				if (item.FindPoint(p0, r0, ref found))
					break;
			}
			return found.IsFound;
		}

		public void CollectPointGraph(Point midPnt, int radius, SortedList selPoints, ref int pointCount)
		{
			foreach (var item in m_items.Values)
			{
				// The same pointCount runs across all groups, so the 1000-point cap in GraphGroup
				// applies to the block's points taken together.
				if (item.Visible)
					item.CollectPointGraph(midPnt, radius, selPoints, ref pointCount);
			}
		}
	}
}
