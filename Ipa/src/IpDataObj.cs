/*
 * Shows one object in a Windows Forms PropertyGrid. OpenAxObj turns the object's XML into a typed
 * object, puts it in the grid, sets the title and opens the link panel. It can also keep a deep
 * copy of the XML so Recover can reopen the state from before any edits. Clear resets the grid,
 * title, link panel and stored references, every grid edit is reported to AxObjEditor, and the
 * constructor builds a two-entry context menu in code that expands or collapses all grid items.
 */
using System;
using System.Data;
using System.Windows.Controls;
using System.Xml.Linq;

namespace Ipa
{
    public class IpDataObj
    {
        #region Member

        private System.Windows.Forms.PropertyGrid m_propGrid = null;
        private IpObjLink m_objLink = null;
        private TextBlock m_tblPropTitle = null;
        /// <summary>
        /// Deep copy of the XML, taken when an object is opened with backup true; Recover reopens
        /// from it.
        /// </summary>
        private XElement m_xeBackup = null;
        private AA_Objekt m_currObj = null;
        /// <summary>
        /// Public because IpDataList reads it to decide whether the text view can be opened.
        /// </summary>
        public XElement m_xeObj = null;

        #endregion

        #region PropertyGrid

        private System.Windows.Forms.ContextMenuStrip cmsProperty;
        private System.Windows.Forms.ToolStripMenuItem miPropertyExpandAll;
        private System.Windows.Forms.ToolStripMenuItem miPropertyCollapseAll;

        #endregion

        public IpDataObj(System.Windows.Forms.PropertyGrid propGrid, IpObjLink objLink, TextBlock tblPropTitle)
        {
            m_propGrid = propGrid;
            m_objLink = objLink;
            m_tblPropTitle = tblPropTitle;
            m_xeBackup = null;

            m_currObj = null;
            m_xeObj = null;

            // Subscribed once here; each property edit in the grid then calls AxObjEditor.Edit.
            m_propGrid.SelectedGridItemChanged += m_propGrid_SelectedGridItemChanged;
            m_propGrid.PropertyValueChanged += m_propGrid__PropertyValueChanged;

            CreatePropertyContext();
        }

        public void Clear()
        {
            m_tblPropTitle.Text = "";
            m_propGrid.SelectedObject = null;
            // Closing the link panel keeps it in step with the now-empty grid.
            m_objLink.Close();
            m_xeBackup = null;
            m_currObj = null;
            m_xeObj = null;
        }

        public AA_Objekt CurrentObj
        {
            get { return m_currObj; }
        }

        private void m_propGrid_SelectedGridItemChanged(object sender, System.Windows.Forms.SelectedGridItemChangedEventArgs e)
        {
        }

        private void m_propGrid__PropertyValueChanged(object s, System.Windows.Forms.PropertyValueChangedEventArgs e)
        {
            AxObjEditor.Edit();
        }

        public bool OpenAxObj(XElement xeAx, bool backup)
        {
            string axName;

            // The element's local name is decoded into the class name, which is used both for
            // creation and as the title.
            axName = AxTypeData.DecodeAxName(xeAx.Name.LocalName);
            if (m_currObj != null)
            {
                m_currObj = null;
            }

            // If creation yields null, m_currObj becomes null and false is returned, while the
            // title, grid, link panel, m_xeObj and backup keep what they held before.
            m_currObj = AxObjCreation.Create(axName, xeAx);
            if (m_currObj != null)
            {
                AxObjDef.Init(m_currObj);
                m_tblPropTitle.Text = axName;
                m_propGrid.SelectedObject = m_currObj;
                m_objLink.Open(m_currObj);
                m_xeObj = xeAx;

                if (backup)
                {
                    // The XElement copy constructor copies the whole subtree, so later edits to
                    // xeAx or m_xeObj leave the backup unchanged.
                    m_xeBackup = new XElement(xeAx);
                }
            }

            return (m_currObj != null);
        }

        public void Recover()
        {
            if (m_xeBackup != null)
            {
                // A copy of the backup becomes m_xeObj, so edits made after a recover do not reach
                // the backup.
                OpenAxObj(new XElement(m_xeBackup), false);
            }
        }

        public void OpenPoint(System.Data.DataRow row)
        {
            // The row needs string columns Typ and PntId and double columns Y and X; Field<double>
            // throws on DBNull. Y is passed before X. Only the grid changes here, so m_currObj and
            // m_xeObj keep the previously opened object.
            IpPoint point = new IpPoint(row.Field<string>("Typ"),
                                  row.Field<string>("PntId"),
                                  row.Field<double>("Y"),
                                  row.Field<double>("X"));

            m_propGrid.SelectedObject = point;
        }

        private void CreatePropertyContext()
        {
            this.cmsProperty = new System.Windows.Forms.ContextMenuStrip();
            //
            // cmsProperty
            //
            this.cmsProperty.Name = "cmsProperty";
            this.cmsProperty.Size = new System.Drawing.Size(153, 48);
            this.cmsProperty.Opened += new System.EventHandler(this.cmsProperty_Opened);
            //
            // miPropertyExpandAll
            // 
            this.miPropertyExpandAll = new System.Windows.Forms.ToolStripMenuItem();
            // The item Names differ from the field names, so a lookup by Name must use
            // tsmiExpandAll and tsmiCollapseAll.
            this.miPropertyExpandAll.Name = "tsmiExpandAll";
            this.miPropertyExpandAll.Size = new System.Drawing.Size(152, 22);
            this.miPropertyExpandAll.Text = "Übersicht";
            this.miPropertyExpandAll.Click += new System.EventHandler(this.miPropertyExpandAll_Click);
            this.cmsProperty.Items.Add(miPropertyExpandAll);
            // 
            // miPropertyCollapseAll
            // 
            this.miPropertyCollapseAll = new System.Windows.Forms.ToolStripMenuItem();
            this.miPropertyCollapseAll.Name = "tsmiCollapseAll";
            this.miPropertyCollapseAll.Size = new System.Drawing.Size(152, 22);
            this.miPropertyCollapseAll.Text = "Zusammenfassung";
            this.miPropertyCollapseAll.Click += new System.EventHandler(this.miPropertyCollapseAll_Click);
            this.cmsProperty.Items.Add(miPropertyCollapseAll);
            this.m_propGrid.ContextMenuStrip = this.cmsProperty;
        }

        private bool PropertyCanLink()
        {
            bool canLink = false;

            System.Windows.Forms.GridItem currGridItem = m_propGrid.SelectedGridItem;

            // A relation counts as linkable only when the selected grid item has a non-empty value
            // and sits directly under the category labelled "Relationen".
            if (currGridItem != null && currGridItem.Value.ToString() != "" && currGridItem.Parent != null && currGridItem.Parent.Label == "Relationen")
            { // eine Relation, die verlinkbar ist
                canLink = true;
            }

            return canLink;
        }

        private void cmsProperty_Opened(object sender, EventArgs e)
        {
            // Both entries are enabled only while the grid holds an object, whether an AX object
            // or a point.
            bool canExpand = (m_propGrid.SelectedObject != null);

            miPropertyExpandAll.Enabled = canExpand;
            miPropertyCollapseAll.Enabled = canExpand;
        }

        private void miPropertyExpandAll_Click(object sender, EventArgs e)
        {
            m_propGrid.ExpandAllGridItems();
        }

        private void miPropertyCollapseAll_Click(object sender, EventArgs e)
        {
            m_propGrid.CollapseAllGridItems();
        }
    }
}
