/*
 * Lets the user choose which AxType entries the GraphView draws. LoadTypes fills the list with
 * entries whose Count is above zero. Each checkbox, context menu item or the all-checkbox sets
 * Visible on the affected items and then calls m_grView.Draw. CheckIsAll then brings cbxAll back
 * in step with the list.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace Ipa
{
    /// <summary>
    /// Interaction logic for AxTypeSelect.xaml
    /// </summary>
    public partial class AxTypeSelect : Window
    {
        public GraphView m_grView;

        public AxTypeSelect(GraphView grView)
        {
            m_grView = grView;
            InitializeComponent();
        }
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            GlobalData.PosToGraph(this);
        }
        private void btnFilter_Click(object sender, RoutedEventArgs e)
        {
            m_grView.Draw();
        }
        public void LoadTypes()
        {
            // Types with a Count of zero are left out, so they cannot be toggled here.
            lvSelect.ItemsSource = AxTypeData.Items.Values.Where(x => x.Count > 0);
            CheckIsAll();
        }
        /// <summary>
        /// alle selecktierten oder alle Typen setzen
        /// </summary>
        /// <param name="selecting"></param>
        /// <param name="all"></param>
        public void GroupSelect(bool selecting, bool all)
        {
            // The action covers the selection only when all is false and more than one row is
            // selected. For example, two selected rows change just those two rows, while a single
            // selected row changes every listed item.
            System.Collections.IList obj = lvSelect.Items;
            if (!all)
            {
                if (lvSelect.SelectedItems.Count > 1)
                    obj = lvSelect.SelectedItems;
            }
            var list = obj.OfType<AxType>();

            foreach (var d in list)
            {
                d.Visible = selecting;
            }
            // Refresh re-reads the items so their checkboxes show the changed Visible values.
            lvSelect.Items.Refresh();
            m_grView.Draw();
            CheckIsAll();
        }

        private void CheckBox_Click(object sender, RoutedEventArgs e)
        {
            m_grView.Draw();
            CheckIsAll();
        }
        private void popmiSelectAll_Click(object sender, RoutedEventArgs e)
        {
            GroupSelect(true, false);
        }
        private void popmiSelectNone_Click(object sender, RoutedEventArgs e)
        {
            GroupSelect(false, false);
        }

        private void CheckIsAll()
        {
            // Starts as true, so an empty list leaves cbxAll checked.
            bool sel = true;
            var list = lvSelect.Items.OfType<AxType>();

            foreach (var d in list)
            {
                if (d.Visible == false)
                {
                    sel = false;
                    break;
                }
            }

            cbxAll.IsChecked = sel;
        }

        private void cbxAll_Click(object sender, RoutedEventArgs e)
        {
            // IsChecked is nullable; any value but true counts as unchecked and hides every listed
            // item.
            GroupSelect(cbxAll.IsChecked == true, true);
        }
    }
}
