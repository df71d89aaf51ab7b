/*
 * Keeps a geometry TreeView, a GraphView and the shared GeomEditor in step for one selected IGraph
 * object. Setting SelectedObject or calling NewGeometry rebuilds the tree from that object,
 * selects the first node and passes its header to GeomEditor through InitGeom. The constructor
 * finds the tree's context-menu items by name and wires their handlers. Each time the menu opens,
 * the SetPopmi methods enable items from the current selection, graph content and editor state.
 * The click handlers then create, delete or change geometry and refresh the graph view and
 * AxObjEditor.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using CydaTo;

namespace Ipa
{
    /// <summary>
    /// Entwurfsmuster:
    ///   SingleObject.
    /// 
    /// Darstellung und Editing der Geometriedaten.
    /// 
    /// Darstellung und Bearbeitung der Geometriedaten aller in IpaGraph 
    /// gegebenen Objekte. Es kann immer nur ein Objekt selektiert werden.
    /// </summary>
    public class IpObjGeom
    {
        private TreeView m_tvGeom;
        private GraphView m_grView;

        private MenuItem m_miNew;
        private MenuItem m_miNewExterior;
        private MenuItem m_miNewInterior;
        private MenuItem m_miDelete;
        private MenuItem m_miChange;
        private MenuItem m_miExpand;
        private MenuItem m_miCollapse;

        /// <summary>
        /// The object whose geometry the tree shows. It stays null until SelectedObject or
        /// NewGeometry sets it, and miNew_Click and miChange_Click use it directly.
        /// </summary>
        private IGraph m_selectedObject;
        /// <summary>
        /// Selection guard. It is false only inside SelectCurveColItem, so
        /// tvGeom_SelectedItemChanged ignores that selection.
        /// </summary>
        private bool m_eventEnabled;

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="tvGeom">TreeView für die Darstellung der Geometriedaten</param>
        /// <param name="grView">IpaGraph für die graphische Darstellung</param>
        public IpObjGeom(TreeView tvGeom, GraphView grView)
        {            
            // The tree must already have a context menu, because its Opened event is subscribed
            // below.
            ContextMenu menu = tvGeom.ContextMenu;            
            m_tvGeom = tvGeom;
            m_grView = grView;
            m_selectedObject = null;
            m_eventEnabled = true;

            m_tvGeom.SelectedItemChanged += tvGeom_SelectedItemChanged;
            menu.Opened += new System.Windows.RoutedEventHandler(popmi_Opened);
            // Items are matched by Name, and items with no matching name get no handler.
            // popmi_Opened uses the New, Delete, Change, Expand and Collapse items without null
            // checks, so these five must exist in the menu.
            foreach (MenuItem mi in menu.Items.OfType<MenuItem>())
            {
                if (mi.Name == "popmiGeometryNew")
                {
                    m_miNew = mi;
                    mi.Click += new System.Windows.RoutedEventHandler(miNew_Click);
                    // bei Surface "Exterior" / "Interior"
                    m_miNewExterior = m_miNew.Items[0] as MenuItem;
                    m_miNewExterior.Click += new System.Windows.RoutedEventHandler(miNewExterior_Click);
                    m_miNewInterior = m_miNew.Items[1] as MenuItem;
                    m_miNewInterior.Click += new System.Windows.RoutedEventHandler(miNewInterior_Click);
                }
                else if (mi.Name == "popmiGeometryDelete")
                {
                    m_miDelete = mi;
                    mi.Click += new System.Windows.RoutedEventHandler(miDelete_Click);
                }
                else if (mi.Name == "popmiGeometryChange")
                {
                    m_miChange = mi;
                    foreach (MenuItem miSub in m_miChange.Items.OfType<MenuItem>())
                    {
                        // Each Change sub-item carries its target IpGeomType in Tag.
                        // SetPopmiChange and miChange_Click read that Tag back.
                        if (miSub.Name == "popmiGeometryChangeSurface")
                            miSub.Tag = IpGeomType.Surface;
                        else if (miSub.Name == "popmiGeometryChangeCurve")
                            miSub.Tag = IpGeomType.Curve;
                        else if (miSub.Name == "popmiGeometryChangePoint")
                            miSub.Tag = IpGeomType.Point;

                        miSub.Click += miChange_Click;
                    }
                }
                else if (mi.Name == "popmiGeometryExpand")
                {
                    m_miExpand = mi;
                    mi.Click += new System.Windows.RoutedEventHandler(miExpand_Click);
                }
                else if (mi.Name == "popmiGeometryCollapse")
                {
                    m_miCollapse = mi;
                    mi.Click += new System.Windows.RoutedEventHandler(miCollapse_Click);
                }
                else if (mi.Name == "popmiGeometryFullExpand")
                    mi.Click += new System.Windows.RoutedEventHandler(miFullExpand_Click);
                else if (mi.Name == "popmiGeometryFullCollapse")
                    mi.Click += new System.Windows.RoutedEventHandler(miFullCollapse_Click);
            }
        }

        /// <summary>
        /// Setzt das zu bearbeitende Objekt
        /// </summary>
        public IGraph SelectedObject
        {
            set
            {
                TreeViewItem item;

                // Editor and tree are cleared before the null check, so assigning null leaves both
                // empty.
                GeomEditor.Clear();                
                m_tvGeom.Items.Clear();

                m_selectedObject = value;                
                if (m_selectedObject != null)
                {
                    // The geometry type is set even when the object has no geometry yet, so
                    // SetPopmiChange can disable the entry for the current type.
                    GeomEditor.CurrType = m_selectedObject.GeomType;
                    if (m_selectedObject.HasGeometry)
                    {
                        m_selectedObject.FillGeometry(m_tvGeom, null);
                        if (m_tvGeom.HasItems)
                        {
                            item = m_tvGeom.Items[0] as TreeViewItem;
                            // The tree is fully expanded and the first root node is selected. The
                            // explicit InitGeom call then passes that node's header to the editor.
                            CydaTo.CydaTo.FullExpand(m_tvGeom);
                            item.IsSelected = true;
                            InitGeom(item.Header);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Initialisiert die Geometrie eines Objekts.
        /// </summary>
        /// <param name="graph">das Objekt</param>
        public void NewGeometry(IGraph graph)
        {
            TreeViewItem item;

            // Unlike the SelectedObject setter, there is no null or HasGeometry check. graph must
            // be non-null, and it builds fresh geometry with an empty name into the cleared tree.
            GeomEditor.Clear();
            m_tvGeom.Items.Clear();

            m_selectedObject = graph;
            GeomEditor.CurrType = m_selectedObject.GeomType;
            graph.NewGeometry(m_tvGeom, null, "");

            if (m_tvGeom.HasItems)
            {
                item = m_tvGeom.Items[0] as TreeViewItem;
                item.IsSelected = true;
                InitGeom(item.Header);
            }
        }

        /// <summary>
        /// Initialisiert editierte Geometrie.
        /// </summary>
        /// <param name="header">editiertes Geometrieobjekt</param>
        public void InitGeom(object header)
        {
            // The first matching type wins. A header of any other type, such as a patch or ring
            // node, leaves the editor's selection unchanged.
            if (header is Gml_CurveCollection)
                GeomEditor.SelCurveCol = header as Gml_CurveCollection;
            else if (header is Gml_Curve)
                GeomEditor.SelCurve = header as Gml_Curve;
            else if (header is Gml_Point)
                GeomEditor.SelPoint = header as Gml_Point;
        }

        #region Event
        private void tvGeom_SelectedItemChanged(object sender, System.Windows.RoutedPropertyChangedEventArgs<object> e)
        {
            // Die Übergabe der Objekte von hier (SelectedItemChanged TreeView) 
            // ist wegen der nachfolgenden Bearbeitung notwendig !

            if (m_eventEnabled && m_tvGeom.SelectedItem != null)
            {
                TreeViewItem item = m_tvGeom.SelectedItem as TreeViewItem;
                InitGeom(item.Header);
                // Segments are set up only on this selection path. SelectedObject, NewGeometry and
                // miNew_Click call InitGeom alone.
                GeomEditor.SetupSegments(item.Header);
            }
        }

        public void SetPopmiNew(MenuItem miNew, MenuItem miNewEx, MenuItem miNewIn)
        {
            TreeViewItem item;

            // The sub-items are removed on every opening. They return only for a selected
            // Gml_PolygonPatch; for any other creator, New is a plain entry whose click runs
            // miNew_Click.
            miNew.Items.Clear();
            miNew.IsEnabled = false;
            // New is offered only while the graph shows Curve content and the editor is not
            // modifying. Example: no selection gives an enabled New that creates a root. A
            // selected polygon patch gives New with Exterior and Interior. A selected non-creator
            // node with an empty editor gives New for a new surface.
            if (m_grView.Content == GraphContent.Curve && !GeomEditor.IsModifying)
            {
                if (m_tvGeom.SelectedItem == null)
                {
                    miNew.IsEnabled = true;
                    return;
                }
                item = m_tvGeom.SelectedItem as TreeViewItem;
                if (item.Header is IGml_Create)
                {
                    miNew.IsEnabled = true;
                    if (item.Header is Gml_PolygonPatch)
                    {
                        miNew.Items.Add(miNewEx);
                        miNew.Items.Add(miNewIn);
                    }
                }
                else if (!GeomEditor.HasItems)  // neue Surface
                    miNew.IsEnabled = true;
            }
        }

        public void SetPopmiDelete(MenuItem miDelete)
        {
            // Delete is enabled only for a node whose parent node's header is a polygon patch or a
            // surface, the two cases miDelete_Click handles. Root nodes, whose parent is the
            // TreeView itself, cannot be deleted.
            miDelete.IsEnabled = false;
            if (m_tvGeom.SelectedItem != null)
            {
                TreeViewItem sitem = m_tvGeom.SelectedItem as TreeViewItem;
                if (sitem.Parent != null && sitem.Parent is TreeViewItem)
                {
                    TreeViewItem pitem = sitem.Parent as TreeViewItem;
                    if (pitem.Header is Gml_PolygonPatch || pitem.Header is Gml_Surface)
                        miDelete.IsEnabled = true;
                }
            }
        }

        public void SetPopmiChange(MenuItem miChange)
        {
            miChange.IsEnabled = false;
            // Change is offered only on a root node, and only if the object implements
            // IGml_Change. In the loop, the sub-item for the current type is disabled. Example:
            // current type Curve leaves Surface and Point enabled.
            if (m_tvGeom.SelectedItem != null &&
                (m_tvGeom.SelectedItem as TreeViewItem).Parent is TreeView &&
                m_selectedObject is IGml_Change)
            {
                miChange.IsEnabled = true;
                foreach (MenuItem mi in m_miChange.Items.OfType<MenuItem>())
                {
                    mi.IsEnabled = (IpGeomType)mi.Tag != GeomEditor.CurrType;
                }
            }
        }

        private void popmi_Opened(object sender, System.Windows.RoutedEventArgs e)
        {
            // All menu states are recomputed each time the menu opens, so they follow the latest
            // selection and editor state.
            bool hasSelItem = m_tvGeom.SelectedItem != null;

            SetPopmiNew(m_miNew, m_miNewExterior, m_miNewInterior);
            SetPopmiDelete(m_miDelete);
            SetPopmiChange(m_miChange);            
            m_miExpand.IsEnabled = hasSelItem;
            m_miCollapse.IsEnabled = hasSelItem;
        }

        public void miNew_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            TreeViewItem item = null;
            
            // There are three cases. With no selection, the object itself creates a root node.
            // Under a creator node, a child is created and the parent is expanded. Otherwise the
            // selected node is reused as it is.
            if (m_tvGeom.SelectedItem == null)
                item = m_selectedObject.NewGeometry(m_tvGeom, null, "");
            else
            {
                TreeViewItem sitem = m_tvGeom.SelectedItem as TreeViewItem;
                IGml_Create creator = sitem.Header as IGml_Create;
                if (creator != null)
                {
                    item = creator.NewGeometry(m_tvGeom, sitem, "");
                    sitem.IsExpanded = true;
                }
                else
                    item = sitem;
            }
            if (item != null)
            {
                item.IsSelected = true;
                InitGeom(item.Header);
                // A new curve is also added to the graph view under the name "Curve", so it can be
                // drawn while being edited.
                if (item.Header is Gml_Curve)
                    m_grView.AddCurve("Curve", item.Header as Gml_Curve);
            }
             // The editor enters the New state only if InitGeom left it with a selection.
             if (GeomEditor.Selected != null)
                GeomEditor.SetState(IpGeomState.New);

            // AxObjEditor.Edit is called in all cases after a New click, even when no item was
            // created.
            AxObjEditor.Edit();
        }
        
        public void miNewExterior_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (m_tvGeom.SelectedItem != null)
            {
                // der Dialog wird später geöffnet
                // hier wird nur das Item und der Header mit dem
                // für editierbare Geometry gültigen Dummy namens LastPos besetzt

                TreeViewItem sitem = m_tvGeom.SelectedItem as TreeViewItem;
                IGml_Create creator = sitem.Header as IGml_Create;
                if (creator != null)
                {
                    // Only the tree node and its placeholder header are created here. The name
                    // "exterior" or "interior" is what miDelete_Click later compares against the
                    // header's ToString.
                    TreeViewItem curitem = creator.NewGeometry(m_tvGeom, sitem, "exterior");
                    sitem.IsExpanded = true;
                    if (curitem != null)
                        curitem.IsSelected = true;
                }
            }
  
            // Click is a routed event that bubbles to the parent New item. Marking it handled
            // keeps miNew_Click from running as well for these sub-items.
            e.Handled = true;
        }

        public void miNewInterior_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (m_tvGeom.SelectedItem != null)
            {
                // der Dialog wird später geöffnet
                // hier wird nur das Item und der Header mit dem
                // für editierbare Geometry gültigen Dummy namens LastPos besetzt

                TreeViewItem sitem = m_tvGeom.SelectedItem as TreeViewItem;
                IGml_Create creator = sitem.Header as IGml_Create;
                if (creator != null)
                {
                    TreeViewItem curitem = creator.NewGeometry(m_tvGeom, sitem, "interior");
                    sitem.IsExpanded = true;
                    if (curitem != null)
                        curitem.IsSelected = true;
                }
            }

            e.Handled = true;
        }

        public void miDelete_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (IpaMessage.ConfirmOkCancel("Wollen Sie wirklich diesen Knoten löschen?"))
            {
                // The code relies on SetPopmiDelete having enabled the item only when the selected
                // node has a parent TreeViewItem.
                TreeViewItem sitem = m_tvGeom.SelectedItem as TreeViewItem;
                TreeViewItem pitem = sitem.Parent as TreeViewItem;

                if (pitem != null)
                {
                    bool doUpdate = false;

                    if (pitem.Header is Gml_PolygonPatch)
                    {
                        Gml_PolygonPatch pp = pitem.Header as Gml_PolygonPatch;
                        Gml_Ring ring = sitem.Header as Gml_Ring;
                        // Rings are told apart by the header's ToString, matching the names given
                        // at creation.
                        if (sitem.Header.ToString() == "exterior")
                            pp.DeleteExterior(ring);
                        else if (sitem.Header.ToString() == "interior")
                            pp.DeleteInterior(ring);
                        doUpdate = true;
                    }
                    else if (pitem.Header is Gml_Surface)
                    {
                        Gml_Surface surf = pitem.Header as Gml_Surface;
                        surf.DeletePatch(sitem.Header as Gml_SurfacePatch);
                        doUpdate = true;
                    }

                    if (doUpdate)
                    {
                        // The tree node is removed only after the model deletion, then the graph
                        // is redrawn. The curve view is updated only when it is the current
                        // content.
                        pitem.Items.Remove(sitem);
                        m_grView.Refresh();
                        AxObjEditor.Edit();
                        if (m_grView.Content == GraphContent.Curve)
                            m_grView.UpdateCurve();
                    }
                }
            }
        }
        public void miChange_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (IpaMessage.ConfirmOkCancel("Wollen Sie die Geometrie wirklich ändern?"))
            {
                IGml_Change change = m_selectedObject as IGml_Change;
                // The target type comes from the clicked sub-item's Tag, set in the constructor.
                IpGeomType type = (IpGeomType)(sender as MenuItem).Tag;
                GeomEditor.Clear();
                m_tvGeom.Items.Clear();
                // The whole tree is rebuilt from the changed geometry. CurrType is updated
                // afterwards, so the next menu opening disables the new type.
                change.ChangeGeometry(m_tvGeom, null, type);
                GeomEditor.CurrType = type;
                m_grView.UpdateCurve();
                if (m_tvGeom.HasItems)
                {
                    TreeViewItem item = m_tvGeom.Items[0] as TreeViewItem;
                    item.IsSelected = true;
                    InitGeom(item.Header);
                }
            }
        }

        private void miExpand_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Expand and Collapse act on the selected subtree only. The Full variants below act on
            // the whole tree.
            if (m_tvGeom.SelectedItem != null)
                CydaTo.CydaTo.FullExpand(m_tvGeom.SelectedItem as TreeViewItem);
        }

        private void miCollapse_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (m_tvGeom.SelectedItem != null)
                CydaTo.CydaTo.FullCollapse(m_tvGeom.SelectedItem as TreeViewItem);
        }

        private void miFullExpand_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            CydaTo.CydaTo.FullExpand(m_tvGeom);
        }

        private void miFullCollapse_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            CydaTo.CydaTo.FullCollapse(m_tvGeom);
        }
        #endregion

        public void SelectCurveColItem(object sel)
        {
            // FindNode locates the tree node for sel. Selecting it with the guard off updates the
            // tree without running InitGeom or SetupSegments in the selection handler.
            TreeViewItem item = CydaTo.CydaTo.FindNode(m_tvGeom, sel);
            m_eventEnabled = false;
            if (item != null)
                item.IsSelected = true;
            m_eventEnabled = true;
        }
    }
}
