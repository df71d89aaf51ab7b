/*
 * Shows a sizable tool-window dialog that lists codes with their descriptions for one attribute of
 * an object and returns the picked code through SelectValue. Callers set SaveEnabled and
 * optionally SelectValue, place the form, then call LoadDataByProperty or LoadDataByName, both of
 * which feed LoadData. LoadData fills the list via LoadSelect.Load, resizes the form and
 * preselects the current value.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Ipa {
    public partial class AlkisSelect : Form {
		/// <summary>
		/// Read only on selection change, so setting it after a selection enables OK only once the
		/// selection changes again.
		/// </summary>
		public bool      SaveEnabled;			// false: dirty -> kein Abgabe
		private string   selValue;

		public AlkisSelect() {
	      InitializeComponent();
	      FormBorderStyle      = FormBorderStyle.SizableToolWindow;
          StartPosition        = FormStartPosition.Manual;
		  selValue = "";
		  btnOk.Enabled = false;
		  SaveEnabled = false;
		}

		private void AlkisSelect_Shown(object sender, EventArgs e) {
		  lvSelect.Focus();
		}

		private void lvSelect_SelectedIndexChanged(object sender, EventArgs e) {
			// Disabled first so a cleared selection leaves OK off; sub-item 1 is the description
			// column, the item text is the code.
			btnOk.Enabled = false;
			if (lvSelect.SelectedItems.Count > 0) {
				tbxDesc.Text = lvSelect.SelectedItems[0].SubItems[1].Text;
				selValue = lvSelect.SelectedItems[0].Text;
				if (SaveEnabled == true) {
					btnOk.Enabled = true;
				}
			}
		}
    
        public void InitPosToGraph() {
			GlobalData.PosToGraph(this);
        }

	    public void InitPos(double x, double y) {
		  Location = new Point((int)x, (int)y);
		}

		public string SelectValue {
			get { return selValue; }
			set { selValue = value; }
		}
	
		public void LoadDataByProperty() {
			string selObj;
			string selObjBase = "";
			string selAttr;

			GridItem grdAct = GlobalData.PropGrid.SelectedGridItem;
			// For a property nested under another, the object name is the parent's value string;
			// otherwise the grid object's runtime type name and its base type name are used.
			if (grdAct.Parent != null && grdAct.Parent.GridItemType == GridItemType.Property) {
				selObj = grdAct.Parent.Value.ToString();
			} else {
				Type type = GlobalData.PropGrid.SelectedObject.GetType();
				selObj = type.Name;
			    if (type.BaseType != null) selObjBase = type.BaseType.Name;
		    }

		    selAttr = grdAct.Label;

            LoadData(selObj, selObjBase, selAttr);	
		}

		public int LoadDataByName(string selObj, string selAttr) {
			string selObjBase = "";
			Type type = Type.GetType("Ipa." + selObj);
            // For an attribute "A.B", the object becomes the type name of property A and the
            // attribute B; other part counts are left as given.
            string[] parts = selAttr.Split(new char[] {'.'});
            if (parts.Length == 2) {
               	selObj = type.GetProperty(parts[0]).PropertyType.Name; 
	            type = Type.GetType("Ipa." + selObj);
	            selAttr = parts[1];
            }
         
            if (type.BaseType != null) selObjBase = type.BaseType.Name;
            LoadData(selObj, selObjBase, selAttr);	
            return(lvSelect.Items.Count);
		}
		
		public void LoadData(string selObj, string selObjBase, string selAttr) {
			int posY;
			int maxHeight = 505;
			laObj.Text = "Objekt:    " + selObj;
			laAttr.Text = "Attribut:  " + selAttr;
			LoadSelect.Load(lvSelect, selObj, selObjBase, selAttr);
			int iHeight = 14;
			if (lvSelect.Items.Count > 0) {
				lvSelect.GetItemRect(0);
			}
			// With 10 items and a list height of 305, newHeight is 12*14+22-305 = -115, so the
			// form shrinks by 115 but stays within 350 to 505.
			int newHeight = ((lvSelect.Items.Count +2) * iHeight + 8 + 14) - lvSelect.Height;
			posY = this.Height + newHeight;
			posY = Math.Max(posY, 350);
			this.Height = Math.Min(posY, maxHeight);
			tbxDesc.Text = "";
			if (selValue != "") {
			    ListViewItem item = lvSelect.FindItemWithText(selValue);
			    if (item != null) {
			        item.Selected = true;
    			    item.Focused = true;
    				if (item.Index > 0) {
    			  	    // Scrolls so the row above the match stays visible.
    			  	    lvSelect.TopItem = lvSelect.Items[item.Index - 1];
    				}           
    			}
            }
            
		}

		private void lvSelect_MouseDoubleClick(object sender, MouseEventArgs e) {
		}
	}
}
