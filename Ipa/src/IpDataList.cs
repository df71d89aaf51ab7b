/*
 * Drives the object list view. It fills the collection m_items from a class node, a list of graphs
 * or a text search, and a query can swap the view to the filtered collection m_selItems. Selecting
 * a row looks up the object's stored XML by id and hands it to IpDataObj; the object that
 * IpDataObj then holds decides which context-menu entries are enabled. The graph entry and a
 * double-click highlight the object in the GraphView. Every fill starts with Clear, and every
 * rebind unbinds ItemsSource before touching Items.
 */
using CydaTo;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Windows;
using System.Xml.Linq;

namespace Ipa
{
    public class IpDataList
    {
        #region Member

        private GraphView m_grView = null;
        private System.Windows.Controls.ListView m_lvObjs = null;
        private IpDataObj m_dataObj = null;

        private ObservableCollection<AxItem> m_items;
        private ObservableCollection<AxItem> m_selItems;

        private System.Windows.Controls.MenuItem m_miGraph;

        #endregion

        /// <summary>
        /// The ListView must have a ContextMenu. The graph item is kept in m_miGraph so the
        /// double-click handler can read its enabled state.
        /// </summary>
        public IpDataList(System.Windows.Controls.ListView lvObjs, GraphView grView, IpDataObj dataObj)
        {
            m_lvObjs = lvObjs;
            m_grView = grView;
            m_dataObj = dataObj;

            m_items = new ObservableCollection<AxItem>();
            m_selItems = new ObservableCollection<AxItem>();

            m_lvObjs.SelectionChanged += m_lvObjs_SelectionChanged;
            m_lvObjs.MouseDoubleClick += m_lvObjs_MouseDoubleClick;
            m_lvObjs.ContextMenu.Opened += m_lvObjs_popmi_Opened;

            foreach (var item in m_lvObjs.ContextMenu.Items.OfType<System.Windows.Controls.MenuItem>())
            {
                if (item.Name == "popmiDetailGraph")
                {
                    item.Click += m_lvObjs_popmi_Graph_Click;
                    m_miGraph = item;
                }
                else if (item.Name == "popmiDetailText")
                {
                    item.Click += m_lvObjs_popmi_Text_Click;
                }
            }
        }

        public void Clear()
        {
            // ItemsSource is set to null before Items.Clear because WPF throws
            // InvalidOperationException when Items is modified while an ItemsSource is bound.
            m_selItems.Clear();
            m_items.Clear();
            m_lvObjs.ItemsSource = null;
            m_lvObjs.Items.Clear();
        }

        /// <summary>
        /// Ermittelt die Objektliste im Auswahlmodus
        /// </summary>
        public bool IsSelected
        {
            // True only while the view shows query results from AxObjSelect; AxObjAll and each
            // FillAxObjs overload rebind to m_items or leave the view unbound.
            get { return (m_lvObjs.ItemsSource != null && m_lvObjs.ItemsSource == m_selItems); }
        }

        /// <summary>
        /// Spalteninhalte ergänzen
        /// </summary>
        /// <param name="titel0">Titeltext in Spalte 0</param>
        /// <param name="path0">DataBinding-Path für Spalte 0</param>
        /// <param name="titel1">Titeltext in Spalte 1</param>
        /// <param name="path1">DataBinding-Path für Spalte 1</param>
        public void SetColumns(string titel0, string path0, string titel1, string path1)
        {
            // 1. Column
            System.Windows.Controls.GridViewColumn gvColumn;
            // Requires the view to be a GridView with at least two columns whose
            // DisplayMemberBinding is a Binding; otherwise a cast yields null and the assignment
            // throws.
            gvColumn = (m_lvObjs.View as System.Windows.Controls.GridView).Columns[0];
            gvColumn.Header = titel0;
            (gvColumn.DisplayMemberBinding as System.Windows.Data.Binding).Path.Path = path0;

            // 2. Column
            gvColumn = (m_lvObjs.View as System.Windows.Controls.GridView).Columns[1];
            gvColumn.Header = titel1;
            (gvColumn.DisplayMemberBinding as System.Windows.Data.Binding).Path.Path = path1;
        }

        /// <summary>
        /// Fills only when the node's Tag equals NodeType.Obj; for any other node the list stays
        /// empty and 0 is returned. Setting SelectedIndex to 0 fires SelectionChanged, which opens
        /// the first object in the detail view.
        /// </summary>
        public int FillAxObjs(System.Windows.Controls.TreeViewItem tviSel)
        {
            Clear();

            if ((int) tviSel.Tag == (int)NodeType.Obj) // AX-Klasse ist angewählt
            {
                IpDataStruct.CollectAxObjs(tviSel, m_items, m_grView);
                m_lvObjs.ItemsSource = m_items;
                if (m_lvObjs.Items.Count > 0)
                {
                    m_lvObjs.SelectedIndex = 0;
                }
            }

            return m_lvObjs.Items.Count;
        }

        public int FillAxObjs(List<IGraph> graphs, IGraph selGraph)
        {
            int selInd = -1;

            Clear();

            for (int i = 0; i < graphs.Count; i++)
            {
                // Each graph must be an AxGraph, and its type name and id form the row. If
                // selGraph occurs more than once, the last index wins; if it is absent, nothing is
                // selected and the detail view stays cleared.
                AxGraph graph = graphs[i] as AxGraph;
                AxItem item = new AxItem(graph.Type.AxName, graph.m_axId);
                m_items.Add(item);
                if (graph == selGraph)
                {
                    selInd = i;
                }
            }
            m_lvObjs.ItemsSource = m_items;
            if (selInd >= 0)
            {
                m_lvObjs.SelectedIndex = selInd;
            }

            return m_lvObjs.Items.Count;
        }

        public int FillAxObjs(string objName, string attrName, string selText, SelOptions selOpts)
        {
            Clear();

            // FindAxObj adds its matches straight into m_items; the returned count is the number
            // of rows the view then shows.
            AxObjData.FindAxObj(objName, attrName, selText, selOpts, m_items);
            m_lvObjs.ItemsSource = m_items;
            if (m_lvObjs.Items.Count > 0)
            {
                m_lvObjs.SelectedIndex = 0;
            }

            return m_lvObjs.Items.Count;
        }

        private void m_lvObjs_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            AxItem item = m_lvObjs.SelectedItem as AxItem;
            string ax = "";

            // A null selection occurs when the list is emptied or rebound; returning early leaves
            // the detail view unchanged.
            if (m_lvObjs.SelectedItem == null)
            {
                return;
            }

            // The detail view is cleared before the lookup, so an id for which FindDat returns ""
            // leaves it empty. Otherwise the XML text is parsed and opened with backup true, so
            // Recover can later restore this state.
            m_dataObj.Clear();
            ax = AxObjData.FindDat(item.Oid);
            if (ax != "")
            {
                XElement xeAx;

                xeAx = XElement.Parse(ax);
                m_dataObj.OpenAxObj(xeAx, true);
            }
        }

        private void m_lvObjs_popmi_Opened(object sender, RoutedEventArgs e)
        {
            _ = m_lvObjs.SelectedItem;

            foreach (var item in m_lvObjs.ContextMenu.Items.OfType<System.Windows.Controls.MenuItem>())
            {
                // Every item is disabled first, so entries other than the two named ones stay
                // disabled. Graph needs the current object to implement IGraph; Text needs loaded
                // XML.
                item.IsEnabled = false;
                if (item.Name == "popmiDetailGraph")
                {
                    item.IsEnabled = (m_dataObj.CurrentObj is IGraph);
                }
                else if (item.Name == "popmiDetailText")
                {
                    item.IsEnabled = (m_dataObj.m_xeObj != null);
                }
            }
        }

        private void m_lvObjs_popmi_Graph_Click(object sender, RoutedEventArgs e)
        {
            AxItem aiSel = m_lvObjs.SelectedItem as AxItem;
            if (aiSel != null)
            {
                ShowAxObjGraph(aiSel);
            }
        }

        private void m_lvObjs_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // m_miGraph.IsEnabled reflects the state from the last time the context menu was
            // opened, so a double-click relies on that state instead of rechecking the current
            // object.
            if (m_miGraph.IsEnabled)
            {
                m_lvObjs_popmi_Graph_Click(sender, e);
            }
        }

        /// <summary>
        /// Selektiertes AX-Objekt hervorheben
        /// </summary>
        /// <param name="aaSel">das zu selektierendeAX-Objekt</param>
        public bool SelectAxObjListViewItem(AA_Objekt aaSel)
        {
            bool bRes = false;

            for (int i = 0; i < m_lvObjs.Items.Count; i++)
            {
                _ = m_lvObjs.Items[i];
            }

            return bRes;
        }
        /// <summary>
        /// Textausgabe
        /// </summary>
        private void m_lvObjs_popmi_Text_Click(object sender, RoutedEventArgs e)
        {
            if (m_dataObj.m_xeObj != null)
            {
                FormMan.StartForm(IpaForm.Text, m_dataObj.m_xeObj);
            }
        }

        /// <summary>
        /// Selektiertes AX-Objekt hervorheben
        /// </summary>
        /// <param name="oid">die Objekt-Id des zu selektierenden AX-Objekts</param>
        public bool SelectAxObjListViewItem(string oid)
        {
            bool bRes = false;

            // Selects and scrolls to the first row whose Oid matches exactly. When none matches,
            // it returns false and leaves the selection unchanged.
            for (int i = 0; i < m_lvObjs.Items.Count; i++)
            {
                AxItem item = m_lvObjs.Items[i] as AxItem;
                if (item.Oid == oid)
                {
                    m_lvObjs.SelectedIndex = i;
                    m_lvObjs.ScrollIntoView(item);
                    bRes = true;
                    break;
                }
            }

            return bRes;
        }

        /// <summary>
        /// Grafische Selektion von AX-Objekten mit Bezugspunkten
        /// </summary>
        /// <param name="aiSel">das selektierte AX-Objekt</param>
        public void ShowAxObjGraph(AxItem aiSel)
        {
            bool found = false;

            // There are three outcomes. If SelectById fails, a message is shown and the reference
            // points are removed. If the object is an AX_Flurstueck with stored data, its
            // reference points are drawn. In every other case, previously drawn points are removed
            // so they do not linger from an earlier selection.
            if (m_grView.SelectById(aiSel.Oid, out object sel))
            {
                if (aiSel.AxName == "AX_Flurstueck" && sel != null)
                { // falls Bezugspunkte des Objektes vorhanden sind, werden diese hervorgehoben
                    string axFst = AxObjData.FindDat(aiSel.Oid);

                    if ((axFst != ""))
                    {
                        AxObjData.ShowPoints(XElement.Parse(axFst), m_grView, sel);
                        found = true;
                    }
                }
            }
            else
            {
                MessageBox.Show("Die Grafik des Objektes ist nicht sichtbar!");
            }

            if (!found)
            {
                AxObjData.RemovePoints(m_grView);
            }
        }

        public void ShowAxObjGraphs()
        {
            // InitDraw must come before LoadPoints and StartDraw; points are loaded only when
            // GraphFilter.ShowPoint is set.
            m_grView.InitDraw(GraphContent.AxObj);
            for (int i = 0; i < m_lvObjs.Items.Count; i++)
            {
                _ = m_lvObjs.Items[i];
            }

            if (GraphFilter.ShowPoint)
            {
                m_grView.LoadPoints();
            }

            m_grView.StartDraw();
        }
        #region Query AX-Objekte

        public void AxObjSelect(AxObjQuery query)
        {
            string text = "";

            // Unbinds before clearing for the same reason as Clear. m_items is kept, so the query
            // filters the current full list into m_selItems.
            m_lvObjs.ItemsSource = null;
            m_lvObjs.Items.Clear();
            m_selItems.Clear();
            query.Select(m_items, m_selItems);
            m_lvObjs.ItemsSource = m_selItems;

            // Example: 5 of 20 objects selected gives "Selektierte AX_Objekte: 5 von 20"; with an
            // empty m_items the text is only "Selektierte AX_Objekte: 0".
            text = "Selektierte AX_Objekte: " + m_selItems.Count.ToString();
            if (m_items.Count > 0)
            {
                text += " von " + m_items.Count.ToString();
            }

            if (m_lvObjs.Items.Count > 0)
            {
                m_lvObjs.SelectedIndex = 0;
            }

            // The graphics are redrawn only while the graph view shows AX objects; otherwise only
            // the list changes.
            if (m_grView.Content == GraphContent.AxObj)
            {
                ShowAxObjGraphs();
            }

            IpaMessage.SetStatus(0, text);
        }

        public void AxObjAll()
        {
            // Returns to the full list after a query; the query never altered m_items, so nothing
            // is fetched again.
            m_lvObjs.ItemsSource = null;
            m_lvObjs.Items.Clear();
            m_selItems.Clear();
            m_lvObjs.ItemsSource = m_items;
            if (m_lvObjs.Items.Count > 0)
            {
                m_lvObjs.SelectedIndex = 0;
            }

            if (m_grView.Content == GraphContent.AxObj)
            {
                ShowAxObjGraphs();
            }

            IpaMessage.SetStatus(0, "AX_Objekte: " + m_items.Count.ToString());
        }

        #endregion

    }

}
