/*
 * Fills selection lists for object queries. LoadSelect reads the path Alkis_Select, then object,
 * then attribute from an XML file into a WinForms ListView. AxObjSelect lists, by reflection, the
 * browsable property paths of the object type picked in a combo box. The Execute button turns
 * every entry with a value into a query condition for the data list. SetControls must run before
 * Clear, AddAxObj or any event, since it stores the controls and hooks up the handlers.
 */
using System;
using System.Collections.Generic;
using System.Data.Odbc;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;
using System.Xml.Linq;
using System.Windows.Documents;

namespace Ipa {
	/// <summary>LoadSelect selection dialog form</summary>
	public static class LoadSelect {
		/// <summary>
		/// Read once from GlobalData when the class is first used; being public and writable, it
		/// can be pointed at another file before Load.
		/// </summary>
		static public string m_file = GlobalData.AlkisSelectFile;

		/// <summary>Fill ListView with dialog view selection parameter</summary>
		public static void Load(System.Windows.Forms.ListView data, string selObj, string selObjBase, string selAttr) {
		XElement root, elObj = null, elAttr = null;

			XDocument doc = XDocument.Load(m_file);
			data.Items.Clear();
			root = doc.Element("Alkis_Select");
			elObj = root.Element(selObj);
			// Falls back to the base object's element only when the object has none and a base
			// name is given.
			if (elObj == null && selObjBase != "")
				elObj = root.Element(selObjBase);
			if (elObj != null)
				elAttr = elObj.Element(selAttr);
			if (elAttr != null) {
			string attr;

				foreach (XElement xel in elAttr.Elements()) {
					attr = xel.Name.LocalName;
					// Drops the first character of the element name for the first column, e.g.
					// "_Name" shows as "Name"; the element's text fills the second column.
					System.Windows.Forms.ListViewItem item = new System.Windows.Forms.ListViewItem(attr.Substring(1, attr.Length - 1));
					item.SubItems.Add(xel.Value);
					data.Items.Add(item);
				}
			}
		}
	}

	/// <summary>Selection logic for AX objects.</summary>
	public static class AxObjSelect {
		static List<SelectItem> m_items;
		static ListView m_lvSelect;
		static ComboBox m_cobName;
		static Button m_btnExecute, m_btnAll;
		static IpDataList m_dataList;

		static AxObjSelect() {
			m_items = new List<SelectItem>();
		}

		/// <summary>Set referenced controls for AxObjSelection.</summary>
		public static void SetControls(ListView lvSelect, ComboBox cobName, Button btnExecute, Button btnAll, IpDataList dataList) {
			m_lvSelect = lvSelect;
			m_cobName = cobName;
			m_btnExecute = btnExecute;
			m_btnAll = btnAll;
			m_dataList = dataList;
			m_cobName.SelectionChanged += m_cobAxObj_SelectionChanged;
			m_btnExecute.Click += m_btnExecute_Click;
			m_btnAll.Click += m_btnAll_Click;
			// Sorts by the SelectItem Name property, ascending.
			m_lvSelect.Items.SortDescriptions.Add(new SortDescription("Name", ListSortDirection.Ascending));
		}

		/// <summary>Clear AxObjSelect</summary>
		public static void Clear() {
			m_items.Clear();
			m_cobName.Items.Clear();
		}

		/// <summary>Add text element to AxObject ComboBox</summary>
		public static void AddAxObj(AxDefItem item) {
			m_cobName.Items.Add(item);
		}

		// processes selection in AxObject ComboBox
		private static void m_cobAxObj_SelectionChanged(object sender, SelectionChangedEventArgs e) {
		bool br;

			// ItemsSource is cleared first because WPF forbids changing Items while a source is
			// bound.
			m_lvSelect.ItemsSource = null;
			m_lvSelect.Items.Clear();
			m_items.Clear();
			if (m_cobName.SelectedItem != null) {
				// The header names a type in the Ipa namespace, e.g. header "X" gives type
				// "Ipa.X".
				Type type = Type.GetType("Ipa." + (m_cobName.SelectedItem as AxDefItem).m_axItem.Header.ToString());
				foreach (PropertyInfo pInfo in type.GetProperties()) {
					// A property counts as browsable unless its first BrowsableAttribute says
					// otherwise.
					br = true;
					foreach (object attr in pInfo.GetCustomAttributes(false)) {
						if (attr is BrowsableAttribute) {
							br = (attr as BrowsableAttribute).Browsable;
							break;
						}
					}
					if (br) {
						// Properties whose type name starts with "AX_" are expanded one level into
						// "Outer.Inner" paths; other properties are listed under their own name
						// with an empty value.
						if (pInfo.PropertyType.Name.StartsWith("AX_")) {
							foreach (PropertyInfo pInfo2 in pInfo.PropertyType.GetProperties()) {
								br = true;
								foreach (object attr in pInfo2.GetCustomAttributes(false)) {
									if (attr is BrowsableAttribute) {
										br = (attr as BrowsableAttribute).Browsable;
										break;
									}
								}
								if (br) {
									m_items.Add(new SelectItem(pInfo.Name + "." + pInfo2.Name, ""));
								}
							}
						}
						else
							m_items.Add(new SelectItem(pInfo.Name, ""));
					}
				}
				// The same list is read back by the Execute handler.
				m_lvSelect.ItemsSource = m_items;
			}
		}

		// executes selection 
		private static void m_btnExecute_Click(object sender, RoutedEventArgs e) {
		string str;
		SelConditions conditions = new SelConditions();

			foreach (SelectItem item in m_items) {
				// Only entries whose trimmed value is non-empty become conditions, though the
				// untrimmed value is passed on.
				str = item.Value.Trim();
				if (str != "")
					conditions.AddCondition(item.Name, item.Value);
			}
			// With no conditions no query is sent at all.
			if (conditions.Count > 0) {
				AxObjQuery query = new AxObjQuery();
				str = (m_cobName.SelectedItem as AxDefItem).m_axItem.Header.ToString();
				query.AddConditions(str, conditions);
				m_dataList.AxObjSelect(query);
			}
		}

		// executes selection for all objects
		private static void m_btnAll_Click(object sender, RoutedEventArgs e) {
			// Asks the data list for all objects, with no conditions.
			m_dataList.AxObjAll();
		}
	}

}
