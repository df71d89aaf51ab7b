/*
 * Builds the object-class tree from the definition XML file into a WPF TreeView and keeps a static
 * name-to-node index of the third-level entries. Other code reads that index through SetAxDefs and
 * empties it through CollectAxObjs. The constructor loads the tree before wiring the context menu.
 * The menu's Opened handler enables entries by the current selection, and its click handlers
 * expand or collapse the selected branch or the whole tree through CydaTo helpers. The
 * dictionaries and DataType are static, so a second instance clears and refills the same index the
 * first one reads.
 */
using CydaTo;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;
using Menu = System.Windows.Controls.MenuItem;

namespace Ipa
{
    /// <summary>
    /// Pairs a tree node with a counter that starts at zero when the item is created.
    /// </summary>
    public class AxDefItem
    {
        public TreeViewItem m_axItem;
        public int m_axCount;

        public AxDefItem(TreeViewItem axItem)
        {
            m_axItem = axItem;
            m_axCount = 0;
        }

        public override string ToString()
        {
            // Example: a node headed AX_Flurstueck with count 0 renders as "AX_Flurstueck:  0",
            // with two spaces after the colon; Header must be non-null here.
            return m_axItem.Header.ToString() + ":  " + m_axCount.ToString();
        }
    }

    public class IpDataStruct
    {
        #region Member
        /// <summary>
        /// Static and keyed by class name, so it is shared by every IpDataStruct; Add throws on a
        /// duplicate name within one load of the definition.
        /// </summary>
        private static Dictionary<string, AxDefItem> m_AxDefs = new Dictionary<string, AxDefItem>();
        private static Dictionary<string, string> m_PointDefs = new Dictionary<string, string>();
        private static Dictionary<string, string> m_BitmapDefs = new Dictionary<string, string>();

        private TreeView m_tvAxObj = null;
        private TreeView m_tvRes = null;

        /// <summary>
        /// Static, so a value set through DataType is shared by every instance.
        /// </summary>
        private static IpDataType m_dataType;

        private XDocument m_xdAxDef;

        #endregion
        public IpDataStruct(System.Windows.Controls.TreeView tvAx, System.Windows.Controls.TreeView tvRes)
        {
            m_tvAxObj = tvAx;
            m_tvRes = tvRes;

            // LoadAlkisDef runs first so the tree is filled; LinkContextMenu then requires the
            // TreeView to already have a ContextMenu, or the event subscription throws.
            LoadAlkisDef();
            LinkContextMenu();
        }

        private void LinkContextMenu()
        {
            // Handlers are matched by menu item Name; items with other names get no click handler,
            // and entries that are not MenuItems, such as separators, are skipped.
            m_tvAxObj.ContextMenu.Opened += popmiAx_Opened;

            foreach (var item in m_tvAxObj.ContextMenu.Items)
            {
                if (item is MenuItem menuItem)
                {
                    if (menuItem.Name == "popmiContentExpand")
                        menuItem.Click += popmiAxExpand_Click;
                    else if (menuItem.Name == "popmiContentCollapse")
                        menuItem.Click += popmiAxCollapse_Click;
                    else if (menuItem.Name == "popmiContentFullExpand")
                        menuItem.Click += popmiAxFullExpand_Click;
                    else if (menuItem.Name == "popmiContentFullCollapse")
                        menuItem.Click += popmiAxFullCollapse_Click;
                }
            }
        }

        public XDocument AxDef
        {
            get { return m_xdAxDef; }
        }

        public static IpDataType DataType
        {
            get { return m_dataType; }
            set { m_dataType = value; }
        }

        /// <summary>
        /// The file is loaded before anything is cleared, so a load or parse error throws and
        /// leaves the old tree and index in place. On success the tree and the static index are
        /// emptied before the rebuild, so repeated calls do not duplicate entries.
        /// </summary>
        public bool LoadAlkisDef()
        {
            TreeViewItem tviAll = new TreeViewItem();

            m_xdAxDef = XDocument.Load(GlobalData.AlkisDefFile);
            m_tvAxObj.Items.Clear();
            m_AxDefs.Clear();
            SetupAlkisTreeDef(null, m_xdAxDef.Root, 0);

            // The catch-all node "Alle" is appended after the rebuilt tree and tagged 1, the same
            // depth value the top-level nodes get.
            tviAll.Header = "Alle";
            tviAll.Tag = 1;
            m_tvAxObj.Items.Add(tviAll);

            return true;
        }

        private void SetupAlkisTreeDef(TreeViewItem tviParent, XElement xeParent, int nDepth)
        {
            // The first call passes 0, so the root's direct children get depth 1. Example: root >
            // group (1) > subgroup (2) > class (3); only the depth-3 nodes enter m_AxDefs.
            nDepth++;
            foreach (XElement xElem in xeParent.Elements())
            {
                TreeViewItem tviChild = new TreeViewItem();

                // Each element needs at least one attribute: its first attribute becomes the node
                // text and, at depth 3, the index key.
                tviChild.Header = xElem.FirstAttribute.Value;
                tviChild.Tag = nDepth;

                if (tviParent == null)
                {
                    m_tvAxObj.Items.Add(tviChild);
                }
                else
                {
                    tviParent.Items.Add(tviChild);
                }

                // Auflistung nach ax_Klassen
                if (nDepth == 3)
                { // firstAttribute ist der Name der AX-Objektart
                    m_AxDefs.Add(tviChild.Header.ToString(), new AxDefItem(tviChild));
                }

                if (xElem.HasElements)
                {
                    SetupAlkisTreeDef(tviChild, xElem, nDepth);
                }
            }
        }

        /// <summary>
        /// On a missing key, TryGetValue writes null into bez, so the caller gets null rather than
        /// the empty initial value.
        /// </summary>
        public static string PointGroupBez(string typ)
        {
            string bez = "";
            m_PointDefs.TryGetValue(typ, out bez);

            return bez;
        }

        /// <summary>
        /// Indexes each node whose Tag equals NodeType.Obj without descending below it, and
        /// searches every other node's children recursively. Tag must hold a boxed int. This method
        /// does not clear m_AxDefs first, so a name already present makes Add throw.
        /// </summary>
        public static void CollectAxDefs(TreeViewItem item)
        {
            if ((int)item.Tag == (int)NodeType.Obj)
            { // firstAttribute ist der Name der AX-Objektart
                m_AxDefs.Add(item.Header.ToString(), new AxDefItem(item));
            }
            else if (item.HasItems)
            {
                for (int i = 0; i < item.Items.Count; i++)
                {
                    CollectAxDefs(item.Items[i] as TreeViewItem);
                }
            }
        }


        /// <summary>Sammelt die AX-Objekte per Typ.</summary>
        /// <param name="item">angeklickter AX-Objekt-Typ</param>
        /// <param name="items">zu füllende Liste</param>
        public static void CollectAxObjs(TreeViewItem item, IList<AxItem> items, GraphView graphView)
        {
            // Clearing the shared index means SetAxDefs adds nothing until LoadAlkisDef or
            // CollectAxDefs refills it. The list itself is filled by AxObjData.SelectAxObjs from
            // the clicked node's text.
            m_AxDefs.Clear();
            AxObjData.SelectAxObjs(item.Header.ToString(), items);
        }

        /// <summary>Ergänzen der Objekttypen in der Combobox aus dem Dictionary</summary>
        /// <param name="items">zu füllende Combobox</param>
        public static void SetAxDefs(ItemsControl items)
        {
            // Adds only the keys, in dictionary enumeration order, and does not clear the target
            // first, so a second call lists each name twice.
            foreach (var item in m_AxDefs)
            {
                items.Items.Add(item.Key);
            }
        }

        private void popmiAx_Opened(object sender, RoutedEventArgs e)
        {
            // Expand and Collapse act on the selection, so they are disabled when nothing is
            // selected; the full-tree entries are left unchanged.
            bool enable = (m_tvAxObj.SelectedItem != null);

            foreach (var item in m_tvAxObj.ContextMenu.Items)
            {
                if (item is MenuItem menuItem)
                {
                    if (menuItem.Name == "popmiContentExpand" ||
                        menuItem.Name == "popmiContentCollapse")
                    {
                        menuItem.IsEnabled = enable;
                    }
                    else if (menuItem.Name == "popmiContentNew")
                    {
                        TreeViewItem tviSel = m_tvAxObj.SelectedItem as TreeViewItem;
                        // The && short-circuits, so tviSel is only dereferenced when something is
                        // selected; New is enabled only for class-level nodes.
                        menuItem.IsEnabled = ((enable) && (int)tviSel.Tag == (int)NodeType.Obj);
                    }
                }
            }
        }

        private void popmiAxExpand_Click(object sender, RoutedEventArgs e)
        {
            if (m_tvAxObj.SelectedItem != null)
            {
                // Both this handler and the collapse handler act on the whole selected branch, not
                // just one level.
                CydaTo.CydaTo.FullExpand(m_tvAxObj.SelectedItem as TreeViewItem);
            }
        }

        private void popmiAxCollapse_Click(object sender, RoutedEventArgs e)
        {
            if (m_tvAxObj.SelectedItem != null)
            {
                CydaTo.CydaTo.FullCollapse(m_tvAxObj.SelectedItem as TreeViewItem);
            }
        }

        private void popmiAxFullExpand_Click(object sender, RoutedEventArgs e)
        {
            // The full variants pass the TreeView itself, so they cover every top-level node
            // whether or not anything is selected.
            CydaTo.CydaTo.FullExpand(m_tvAxObj);
        }

        private void popmiAxFullCollapse_Click(object sender, RoutedEventArgs e)
        {
            CydaTo.CydaTo.FullCollapse(m_tvAxObj);
        }
    }
}
