/*
 * Shows an object's relation properties as a three-level tree: the object at the root, one node
 * per relation definition, and one leaf per identifier read from that property. Open stores the
 * object and rebuilds the tree through Clear and Load. Each relation node's tooltip lists its
 * target type, and the drag handlers compare a dragged item's name against that text to decide
 * whether a link is allowed. A drop adds or replaces a leaf and then calls AxObjEditor.Edit. Each
 * node carries a NodeAttr whose depth (1, 2 or 3) is what the handlers use to tell the levels
 * apart.
 */
using System;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;
using System.Reflection;
using System.Windows.Forms;

using CydaTo;

namespace Ipa {
    public class IpObjLink {
        private AA_Objekt m_aaObj;
        private System.Windows.Controls.TreeView m_tvRel;

        /// <summary>
        /// Drag and drop on the tree control as a whole is switched off here.
        /// </summary>
        public IpObjLink(System.Windows.Controls.TreeView tvRel, PropertyGrid prgRel, Path pathRel, System.Windows.Controls.ComboBox cobSel, System.Windows.Controls.ListView lvSel) {
            m_tvRel = tvRel;
            m_tvRel.AllowDrop = false;
        }
        public void Open(AA_Objekt aaObj) {
            m_aaObj = aaObj;
            Clear();
            Load();
        }
        public void Clear() {
            m_tvRel.Items.Clear();
        }
        public void Close() {
            Clear();
        }
        /// <summary>
        /// Requires Open to have set m_aaObj, since each relation property is read from it by
        /// reflection.
        /// </summary>
        public void Load() {
            int n;
            string attr, v, rest;

            // root AX_Shape - AX_Objekt
            TreeViewItem root0, rel, atv;
            root0 = new TreeViewItem();
            root0.Header = m_aaObj;
            root0.Tag = new NodeAttr(IpDataType.AxObj, 1, null);
            m_tvRel.Items.Add(root0);

            // prop - attr, 
            TextBlock tbi;
            PropertyInfo pi;
            foreach (ObjDefData od in AxObjDef.RelDefs) {
                pi = od.PropInfo;
                rel = new TreeViewItem();
                rel.Header = od.PropInfo.Name;
                rel.Tag = new NodeAttr(IpDataType.AxAttr, 2, pi);
                root0.Items.Add(rel);
                attr = od.Attr.Ziel;
                tbi = new TextBlock();
                tbi.Text = "Zielobjekt:";
                // An empty target adds no line; for AA_ZUSO the tooltip shows that name and then
                // the target that LinkZuso.ZusoZiel computes from the root header's text.
                if (attr != "") {
                    if (attr == "AA_ZUSO") {
                        tbi.Text += "\nAA_ZUSO";
                        attr = LinkZuso.ZusoZiel(root0.Header.ToString());
                    }
                    tbi.Text += "\n" + attr;
                }
                rel.ToolTip = tbi;
                // children
                v = pi.GetValue(m_aaObj, null).ToString();
                if (v != "") {
                    rest = v;
                    // Splits on ';' and keeps the text after the last ':' of each part; e.g.
                    // "x:A1;y:B2" yields leaves "A1" and "B2". A ';' at index 0 is not taken as a
                    // separator, so the whole rest becomes one part.
                    while (rest != "") {
                        n = rest.IndexOf(';');
                        if (n > 0) {
                            v = rest.Substring(0, n);
                            rest = rest.Substring(n + 1, rest.Length - n - 1);
                        }
                        else {
                            v = rest;
                            rest = "";
                        }
                        // attribut item
                        n = v.LastIndexOf(':');
                        if (n > 0) {
                            v = v.Substring(n + 1, v.Length - n - 1);
                        }
                        atv = new TreeViewItem();
                        atv.Header = v;
                        atv.Tag = new NodeAttr(IpDataType.AxAttr, 3, null);
                        rel.Items.Add(atv);
                    }
                }
            }
            CydaTo.CydaTo.FullExpand(m_tvRel);
        }
        // Events ///////////////////////////////////////////////////////////
        private void m_tvRelItem_DragOver(object sender, System.Windows.DragEventArgs e) {
            bool ok = false;
            
            // A link is allowed only when the dragged AxItem's AxName occurs as a substring of the
            // relation's tooltip; leaves use their parent relation's tooltip.
            if (e.Data.GetDataPresent(typeof(AxItem))) {
                TreeViewItem tvi = sender as TreeViewItem;
                AxItem ax = (AxItem)e.Data.GetData(typeof(AxItem));
                NodeAttr na = tvi.Tag as NodeAttr;
                TextBlock tb = null;
                if (na.Depth == 2) {
                    tb = tvi.ToolTip as TextBlock;
                }
                else if (na.Depth == 3) {
                    tb = (tvi.Parent as TreeViewItem).ToolTip as TextBlock;
                }
                if (tb != null) {
                    ok = tb.Text.IndexOf(ax.AxName) >= 0;
                }
                else {
                    ok = false;
                }
            }
            if (ok) {
                e.Effects = System.Windows.DragDropEffects.Link;
            }
            else {
                e.Effects = System.Windows.DragDropEffects.None;
            }
            e.Handled = true;
        }
        private void m_tvRelItem_Drop(object sender, System.Windows.DragEventArgs e) {
            TreeViewItem tvi = sender as TreeViewItem;
            TreeViewItem item;
            AxItem ax = (AxItem)e.Data.GetData(typeof(AxItem));
            NodeAttr na = tvi.Tag as NodeAttr;
            // Dropping on a relation adds a new leaf holding the dragged Oid, wired to these same
            // handlers; dropping on a leaf replaces its text with the Oid. Other depths leave the
            // tree unchanged but still call AxObjEditor.Edit.
            if (na.Depth == 2) {
                item = new TreeViewItem();
                item.Header = ax.Oid;
                item.Tag = new NodeAttr(IpDataType.AxAttr, 3, null);
                item.DragOver += new System.Windows.DragEventHandler(m_tvRelItem_DragOver);
                item.Drop += new System.Windows.DragEventHandler(m_tvRelItem_Drop);
                tvi.Items.Add(item);
            }
            else if (na.Depth == 3) {
                tvi.Header = ax.Oid;
            }
            AxObjEditor.Edit();
            e.Handled = true;
        }
        private TreeViewItem GetItemAtLocation(Point location) {
            TreeViewItem dropItem = null;

            System.Windows.Media.HitTestResult hitTestResult = System.Windows.Media.VisualTreeHelper.HitTest(m_tvRel, location);
            System.Windows.Controls.Control vh = hitTestResult.VisualHit as System.Windows.Controls.Control;
            if (vh != null) {
                System.Windows.MessageBox.Show(vh.GetType().ToString());
            }
            // Perform actions on hit result if it's a tree view item
            if (hitTestResult.VisualHit is TreeViewItem) {
                dropItem = hitTestResult.VisualHit as TreeViewItem;
            }
            return dropItem;
        }
    }
}
