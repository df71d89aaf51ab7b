/*
 * Keeps a static list of filter entries, shows them grouped in a ListBox, and applies them to
 * graph groups. SetControls must run before any method that touches the list box, checkboxes or
 * view, because those fields start out null. Fixed entries come first through AddFix, and FixCount
 * then records how many there are. AddAxObjs later inserts the AX entries at the front, which is
 * what lets ClearAxObjs remove just those. LinkPoints connects fixed entries to point groups, and
 * the filter button copies each entry's Visible onto its group before redrawing the view.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Data;
using System.Windows.Controls;
using System.ComponentModel;

namespace Ipa
{
	public static class GraphFilter
	{
		static List<FilterItem>			m_items;
		static ListBox					m_lbxFilter = null;
		static CheckBox					m_chPoint = null;
		static CheckBox					m_chImage = null;
		static GraphView				m_grView = null;

		/// <summary>
		/// This is the number of entries ClearAxObjs keeps. They sit at the end of m_items.
		/// </summary>
		static int						m_fixedItemsCount;

		static GraphFilter()
		{
			m_items = new List<FilterItem>();
			m_fixedItemsCount = 0;
		}

		public static void SetControls(ListBox lbxFilter, CheckBox chPoint, CheckBox chImage, Button btnFilter, GraphView grView)
		{
			m_lbxFilter = lbxFilter;
			m_chPoint = chPoint;
			m_chImage = chImage;
			m_grView = grView;

			chPoint.Click += Point_Click;
			chImage.Click += Image_Click;
			btnFilter.Click += Filter_Click;
			// The point checkbox starts out checked.
			m_chPoint.IsChecked = true;
		}

		public static void AddFix(string groupId, string blockId, string typ)
		{
			m_items.Add(new FilterItem(groupId, blockId, typ));
		}

		public static void FixCount()
		{
			m_fixedItemsCount = m_items.Count;
		}

		public static void AddAxObjs(GraphBlock block)
		{
			// Inserting at a rising index keeps the block's groups in dictionary order ahead of
			// the fixed entries. For example, groups A and B land at positions 0 and 1.
			int idx = 0;
			FilterItem item;
			foreach (var pair in block.Items)
			{
				item = new FilterItem(pair.Key, "AX_Objekte", pair.Key);
				item.Graph = pair.Value;
				item.Visible = true;
				item.Enabled = true;
				m_items.Insert(idx++, item);
			}
		}

		public static FilterItem FindPointGraph(string typ)
		{
			return m_items.Find(o => o.Typ == typ);
		}

		public static void LinkPoints(GraphBlock block)
		{
			FilterItem item;
			GraphGroup group;
			foreach (var pair in block.Items)
			{
				group = pair.Value;
				// Only the first entry whose Typ equals the group name is linked, and the group
				// takes its visibility from that entry. Groups with no matching entry stay
				// unlinked.
				if ((item = FindPointGraph(group.Name)) != null)
				{
					item.Graph = group;
					group.Visible = item.Visible;
					item.Enabled = true;
				}
			}
		}

		public static void ClearAxObjs()
		{
			// For example, 12 entries with 8 fixed removes entries 0 to 3. The list box is
			// detached first, and Display attaches it again.
			int count = m_items.Count - m_fixedItemsCount;
			m_lbxFilter.ItemsSource = null;
			if (count > 0)
			{
				m_items.RemoveRange(0, count);
			}
		}

		public static void Clear()
		{
			ClearAxObjs();
			// The fixed entries remain but lose their group link and are disabled until LinkPoints
			// runs again.
			foreach (var item in m_items)
			{
				item.Graph = null;
				item.Enabled = false;
			}
		}

		public static bool ShowPoint
		{
			get { return m_chPoint.IsChecked == true; }
			set { m_chPoint.IsChecked = value; }
		}

		public static bool ShowImage()
		{
			return m_chImage.IsChecked == true;
		}

		public static void Display()
		{
			ICollectionView view = CollectionViewSource.GetDefaultView(m_items);
			// The list box groups entries by BlockId, such as AX_Objekte for the entries added by
			// AddAxObjs.
			view.GroupDescriptions.Clear();
			view.GroupDescriptions.Add(new PropertyGroupDescription("BlockId"));
			m_lbxFilter.ItemsSource = m_items;
		}

		/// <summary>
		/// Hides every linked group first, then shows only the groups whose entries are selected in
		/// the list box.
		/// </summary>
		static void DoFilter()
		{
			foreach (var item in m_items)
			{
				if (item.Graph != null)
					item.Graph.Visible = false;
			}
			foreach (FilterItem item in m_lbxFilter.SelectedItems)
			{
				if (item.Graph != null)
					item.Graph.Visible = true;
			}
		}

		private static void Point_Click(object sender, RoutedEventArgs e)
		{
			if ((sender as CheckBox).IsChecked == false)
			{
				foreach (var item in m_items)
				{
					// Unchecking disables only the entries of the Punkte block. This handler
					// changes nothing when the box is checked.
					if (item.BlockId == "Punkte")
					{
						item.Visible = false;
						item.Enabled = false;
					}
				}
			}
			e.Handled = true;
		}

		private static void Image_Click(object sender, RoutedEventArgs e)
		{
			if ((sender as CheckBox).IsChecked == true)
			{
				System.Windows.MessageBox.Show("Image Hallo");
			}
			e.Handled = true;
		}


		private static void Filter_Click(object sender, RoutedEventArgs e)
		{
			// Groups follow each entry's Visible flag, not the list selection. Afterwards the
			// view's selection is cleared and the view redraws.
			foreach (var item in m_items)
			{
				if (item.Graph != null)
					item.Graph.Visible = item.Visible;
			}
			m_grView.ClearSelect();
			m_grView.Refresh();
			e.Handled = true;
		}
	}

}
