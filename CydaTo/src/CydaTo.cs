using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace CydaTo
{
	public static class CydaTo
	{
		/// <summary>
		/// Display the items in TreeView, which is fully expanded.
		/// </summary>
		/// <param name="treeView">A TreeView which is itemized.</param>
		public static void FullExpand(this TreeView treeView)
		{
			// Items that are not TreeViewItem become null and make the recursive call throw.
			for (int i = 0; i < treeView.Items.Count; i++)
			{
				// Get an item in TreeView.
				TreeViewItem item = treeView.Items[i] as TreeViewItem;
				// Itemize the item.
				FullExpand(item);
			}
		}

		/// <summary>
		/// Display the items in TreeView, which is fully collapsed.
		/// </summary>
		/// <param name="treeView">A TreeView which is itemized.</param>
		public static void FullCollapse(this TreeView treeView)
		{
			for (int i = 0; i < treeView.Items.Count; i++)
			{
				// Get an item in TreeView.
				TreeViewItem item = treeView.Items[i] as TreeViewItem;
				// Itemize the item as root and itemize the other item in the item recursively.
				FullCollapse(item);
			}
		}

		/// <summary>
		/// Display the items in TreeViewItem, which is fully expanded.
		/// </summary>
		/// <param name="item">A TreeViewItem which is itemized.</param>
		public static void FullExpand(TreeViewItem item)
		{
			// Itemize the specified TreeViewItem.
			item.IsExpanded = true;
			// If the item does not have the other item, the proceeding will be ignored.
			if (item.HasItems)
			{
				for (int i = 0; i < item.Items.Count; i++)
				{
					// Get the other item in the item.
					TreeViewItem childItem = item.Items[i] as TreeViewItem;
					// Itemize the item as root and itemize the other item in the item recursively.
					FullExpand(childItem);
				}
			}
		}

		/// <summary>
		/// Display the items in TreeViewItem, which is fully collapsed.
		/// </summary>
		/// <param name="item">A TreeViewItem which is itemized.</param>
		public static void FullCollapse(TreeViewItem item)
		{
			// Itemize the specified TreeViewItem.
			item.IsExpanded = false;
			// If the item does not have the other item, the proceeding will be ignored.
			if (item.HasItems)
			{
				for (int i = 0; i < item.Items.Count; i++)
				{
					// Get the other item in the item.
					TreeViewItem childItem = item.Items[i] as TreeViewItem;
					// Itemize the item as root and itemize the other item in the item recursively.
					FullCollapse(childItem);
				}
			}
		}

		public static TreeViewItem FindNode(TreeViewItem item, object obj)
		{
			TreeViewItem found = null;

			// Reference equality on the header object, not Equals.
			if (item.Header == obj)
				found = item;
			else if (item.HasItems)
			{
				int i;
				for (i = 0; i < item.Items.Count && ((found = FindNode(item.Items[i] as TreeViewItem, obj)) == null); i++)
					;
			}

			return found;
		}

		public static TreeViewItem FindNode(TreeView treeView, object obj)
		{
			TreeViewItem item = null;

			int i = 0;
			while (i < treeView.Items.Count && ((item = FindNode(treeView.Items[i] as TreeViewItem, obj)) == null)) i++;

			return item;
		}

		public static string DoubleToStr(double value, int precision)
		{
			string str = "";
			// precision 3 gives format "{0:0.000}"; precision 0 leaves a bare "0." pattern.
			string format = "{0:0." + new string('0', precision) + "}";
			str = string.Format(format, value);
			// Forces '.' as decimal separator whatever the current culture.
			return str.Replace(',', '.');
		}

		public static Color StrToColor(string value)
		{
			return (Color)ColorConverter.ConvertFromString(value);
		}

		public static MenuItem FindContextMenuItem(FrameworkElement fwe, string name)
		{
			MenuItem item;
			MenuItem found = null;

			// Throws when fwe has no ContextMenu; only top-level items are searched.
			for (int i = 0; i < fwe.ContextMenu.Items.Count; i++)
			{
				item = fwe.ContextMenu.Items[i] as MenuItem;

				if (item != null && item.Name == name)
				{
					found = item;
					break;
				}
			}

			return found;
		}

		public static bool FileExist(System.IO.FileInfo fi)
		{
			bool exist = fi.Exists;

			if (!exist)
				MessageBox.Show("Die Datei '" + fi.FullName + "' wurde nicht gefunden!");

			return exist;
		}

		public static string SubtractFileExt(this string filename)
		{
			int i = filename.LastIndexOf('.');

			// i > 0 keeps names that start with a dot, such as ".cfg", unchanged.
			if (i > 0)
				filename = filename.Substring(0, i);

			return filename;
		}

		public static double Distance(double x1, double y1, double x2, double y2)
		{
			double dx = x2 - x1;
			double dy = y2 - y1;

			return Math.Sqrt(dx * dx + dy * dy);
		}

		/// <summary>
		/// Shoelace centroid. For each edge, a = x1*y2 - x2*y1; the halved sum of a is the signed
		/// area. Example: the square (0,0),(2,0),(2,2),(0,2) gives area 4 and xs = 24/(6*4) = 1, ys
		/// = 1. An empty list leaves 0,0.
		/// </summary>
		public static void CalcuMiddlePoint(List<Point> points, out double xs, out double ys)
		{
			xs = 0;
			ys = 0;

			int i, n;
			Point p1;
			double x1, y1, x2, y2;
			if (points.Count == 1)
			{
				p1 = points[0];
				xs = p1.X;
				ys = p1.Y;
			}
			else if (points.Count > 1)
			{
				double area = 0; ;
				for (i = 0; i < points.Count; i++)
				{
					p1 = points[i];
					x1 = p1.X;
					y1 = p1.Y;
					// Wraps the last point to the first, so the closing edge is always included
					// even when the ring is not repeated.
					n = i < points.Count - 1 ? i + 1 : 0;
					p1 = points[n];
					x2 = p1.X;
					y2 = p1.Y;
					double a = x1 * y2 - x2 * y1;
					area += a;
					xs += (x1 + x2) * a;
					ys += (y1 + y2) * a;
				}
				area /= 2;
				// The sign of the area cancels here, so clockwise and counter-clockwise rings give
				// the same point.
				xs /= (6 * area);
				ys /= (6 * area);
			}
		}
	}
}
