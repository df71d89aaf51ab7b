/*
 * Runs a search window where the user picks, in three dependent combo boxes, a category from the
 * definition XML file, an object name listed under that category, and an attribute path found by
 * reflection on the type with that object's name. It then passes the object, attribute, search
 * text and option flags to GlobalData.m_ipam.LoadAxObjs. Each selection handler clears and refills
 * the next box, so choices flow category, then object, then attribute. The key button opens the
 * shared GlobalData.AkSel dialog to pick a search value, and is enabled only when that dialog
 * loaded more than zero values for the chosen object and attribute.
 */
namespace Ipa
{
    using System;
    using System.ComponentModel;
    using System.Linq;
    using System.Reflection;
    using System.Windows;
    using System.Windows.Controls;
    using System.Xml.Linq;

    public partial class FindObj : Window
    {
        /// <summary>
        /// Loaded in Init; the category handler reads it, so no category can be handled before Init
        /// has run.
        /// </summary>
        private XDocument m_xdAxDef;

        public FindObj() {
            InitializeComponent();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e) {
            GlobalData.PosToGraph(this);

            Init();
        }


        void Init() {
            // Each root child is one category, shown by its Name attribute; the category handler
            // later finds it again by comparing the selected text with the element's first
            // attribute.
            m_xdAxDef = XDocument.Load(GlobalData.AlkisDefFile);
            cobSelCategory.Items.Clear();
            foreach (XElement xeCat in m_xdAxDef.Root.Elements()) {
                cobSelCategory.Items.Add(Alkis.Attribute(xeCat, "Name"));
            }
            cobSelCategory.SelectedIndex = -1;
            btnSelectKey.IsEnabled = false;
            btnFind.IsEnabled = false;
        }

        // public method
        public void Select(string category, string obj) {
            // Setting SelectedIndex runs the category handler, which refills cobSelObj, so the
            // object lookup below searches the new category's objects. An empty obj selects only
            // the category, and unknown names leave the selection unchanged.
            int i = cobSelCategory.Items.IndexOf(category);
            if (i >= 0) {
                cobSelCategory.SelectedIndex = i;
                if (obj != "") {
                    i = cobSelObj.Items.IndexOf(obj);
                    if (i >= 0) {
                        cobSelObj.SelectedIndex = i;
                    }
                }
            }
        }


        private void cobSelCategory_SelectionChanged(object sender, SelectionChangedEventArgs e) {
            cobSelObj.Items.Clear();
            if (cobSelCategory.SelectedValue != null) {
                string cat = cobSelCategory.SelectedValue.ToString();
                // First throws if no element's first attribute equals the selected text. Objects
                // sit two levels below a category: category, then an intermediate element, then
                // the objects.
                XElement xeCat = m_xdAxDef.Root.Elements().Where(xe => xe.FirstAttribute.Value == cat).First();
                foreach (XElement xeAct in xeCat.Elements()) {
                    foreach (XElement xeObj in xeAct.Elements()) {
                        cobSelObj.Items.Add(Alkis.Attribute(xeObj, "Name"));
                    }
                }
            }
        }

        private void cobSelObj_SelectionChanged(object sender, SelectionChangedEventArgs e) {
            cobSelAttr.Items.Clear();
            if (cobSelObj.SelectedItem != null) {
                // The object name must also be a type name in the Ipa namespace; GetType returns
                // null otherwise.
                Type t = Type.GetType("Ipa." + cobSelObj.SelectedValue.ToString());
                foreach (PropertyInfo pi in t.GetProperties()) {
                    bool isVisable = true;
                    // A property is listed unless the first BrowsableAttribute found on it is
                    // false; with no such attribute it stays visible.
                    object[] attrs = pi.GetCustomAttributes(false);
                    if (attrs != null) {
                        foreach (Object behavior in attrs) {
                            if (behavior is BrowsableAttribute) {
                                isVisable = (behavior as BrowsableAttribute).Browsable;
                                break;
                            }
                        }
                    }
                    if (isVisable) {
                        // A property whose type name starts with AX_ is not listed itself but
                        // expanded one level, e.g. a property Pos whose type has a visible
                        // property X gives the entry "Pos.X".
                        if (pi.PropertyType.Name.StartsWith("AX_")) {
                            foreach (PropertyInfo piSubs in pi.PropertyType.GetProperties()) {
                                isVisable = true;
                                attrs = piSubs.GetCustomAttributes(false);
                                if (attrs != null) {
                                    foreach (Object behavior in attrs) {
                                        if (behavior is BrowsableAttribute) {
                                            isVisable = (behavior as BrowsableAttribute).Browsable;
                                            break;
                                        }
                                    }
                                }
                                if (isVisable) {
                                    cobSelAttr.Items.Add(pi.Name + "." + piSubs.Name);
                                }
                            }
                        }
                        else {
                            cobSelAttr.Items.Add(pi.Name);
                        }
                    }
                }
            }
        }

        private void cobSelAttr_SelectionChanged(object sender, SelectionChangedEventArgs e) {
            bool can = false;
            if (cobSelCategory.SelectedValue != null && cobSelObj.SelectedValue != null
                                                                            && cobSelAttr.SelectedValue != null) {
                // The attribute box only enables the key button when the shared selection dialog
                // loaded more than zero values for this object and attribute.
                can = GlobalData.AkSel.LoadDataByName(cobSelObj.SelectedValue.ToString(), cobSelAttr.SelectedValue.ToString()) > 0;
            }
            btnSelectKey.IsEnabled = can;
        }


        private void btnFind_Click(object sender, RoutedEventArgs e) {
            if (cobSelObj.SelectedValue == null || cobSelAttr.SelectedValue == null) return;

            SelOptions option = new SelOptions();
            // Each checked box adds one option; the Checked handlers below keep the Part and
            // RegExp boxes from both being set.
            if (cbxCase.IsChecked == true) option.Add(SelOption.CaseSensive);
            if (cbxPart.IsChecked == true) option.Add(SelOption.PartString); 
            if (cbxRegExp.IsChecked == true) option.Add(SelOption.RegularString);

            GlobalData.m_ipam.LoadAxObjs(cobSelObj.SelectedValue.ToString(), cobSelAttr.SelectedValue.ToString(), txbFindText.Text, option);
        }

        private void btnSelectKey_Click(object sender, RoutedEventArgs e) {
            GlobalData.AkSel.SaveEnabled = true;
            // Places the dialog 8 units right of this window's right edge and 5 units above its
            // top.
            GlobalData.AkSel.InitPos(this.Left + this.Width + 8, this.Top - 5);
            // Only an OK result copies the chosen value, which then enables Find through the text
            // handler.
            if (GlobalData.AkSel.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
                txbFindText.Text = GlobalData.AkSel.SelectValue;
            }
        }

        private void txbFindText_TextChanged(object sender, TextChangedEventArgs e) {
            // Find stays disabled while the search text is empty, matching the state Init leaves
            // it in.
            btnFind.IsEnabled = txbFindText.Text != "";
        }

        private void cbxPart_Checked(object sender, RoutedEventArgs e) {
            // Checking Part clears RegExp, so at most one of the two string modes is passed to the
            // search.
            if (cbxPart.IsChecked == true && cbxRegExp.IsChecked == true) cbxRegExp.IsChecked = false;
        }


        private void cbxRegExp_Checked(object sender, RoutedEventArgs e) {
            if (cbxRegExp.IsChecked == true && cbxPart.IsChecked == true) cbxPart.IsChecked = false;
        }

        private void Window_Closed(object sender, EventArgs e) {
            // Reports the closing to FormMan under the FindObj entry.
            FormMan.CloseForm(IpaForm.FindObj);
        }
    }
}
