/*
 * Enables and shows File and Edit menu items according to the project state. Init finds items by
 * Name among the direct MenuItem children of the main menu and of the File and Edit submenus, and
 * keeps them in static fields. Init must run before SetState, which uses every field and expects
 * all of them to have been found. SetState first disables every item and makes the File items
 * visible, then turns on what the given state allows. Separators in the File menu are collapsed in
 * Show and made visible in every other state.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Ipa
{
    public static class ProjectMenu
    {
        //Shortcut for Menu-Items in Project-Menu
        public static MenuItem miFile = null;
        public static MenuItem miOpen = null;
        public static MenuItem miLast = null;
        public static MenuItem miImport = null;
        public static MenuItem miDelete = null;
        public static MenuItem miClose = null;
        public static MenuItem miPrint = null;
        public static MenuItem miFind = null;

        public static void Init(Menu muMain)
        {
            string sName;
            MenuItem miEdit = null;

            //Find File- and Edit-Main-MenuItems
            foreach (var mi in muMain.Items.OfType<MenuItem>())
            {
                sName = mi.Name;
                switch (sName)
                {
                    case "miFile":
                        miFile = mi;
                        break;

                    case "miEdit":
                        miEdit = mi;
                        break;
                }
            }

            //Find Open and Print MenuItems
            foreach (var mj in miFile.Items.OfType<MenuItem>())
            {
                sName = mj.Name;
                // Items with other names, or nested deeper, are not picked up and their fields
                // stay null.
                switch (sName)
                {
                    case "miFileOpen":
                        miOpen = mj;
                        break;

                    case "miFileLast":
                        miLast = mj;
                        break;

                    case "miFileImport":
                        miImport = mj;
                        break;

                    case "miFileDelete":
                        miDelete = mj;
                        break;

                    case "miFileClose":
                        miClose = mj;
                        break;

                    case "miFilePrint":
                        miPrint = mj;
                        break;
                }
            }

            //Find miEditFind
            foreach (var mj in miEdit.Items.OfType<MenuItem>())
            {
                sName = mj.Name;
                switch (sName)
                {
                    case "miEditFind":
                        miFind = mj;
                        // Returns as soon as the find item is found, since it is the only item
                        // taken from the Edit menu.
                        return;
                }
            }
        }

        public static void SetState(ProjectState state)
        {
            Visibility viHideState;
            viHideState = Visibility.Collapsed;

            //Initially set all possibly menu states to disabled
            miOpen.IsEnabled = false;
            miLast.IsEnabled = false;
            miImport.IsEnabled = false;
            miDelete.IsEnabled = false;
            miClose.IsEnabled = false;
            miPrint.IsEnabled = false;
            miFind.IsEnabled = false;
            miOpen.Visibility = Visibility.Visible;
            miLast.Visibility = Visibility.Visible;
            miImport.Visibility = Visibility.Visible;
            miDelete.Visibility = Visibility.Visible;
            miClose.Visibility = Visibility.Visible;

            // Everything was reset above, so an item stays disabled unless its case enables it;
            // any other state value leaves all items disabled.
            switch (state)
            {
                //Set the allowed states of menu
                case ProjectState.None:
                    // No project: only open, recent files and import are available.
                    miOpen.IsEnabled = true;
                    miLast.IsEnabled = true;
                    miImport.IsEnabled = true;
                    break;

                case ProjectState.Open:
                    // Open project: delete, close, print and find, but not opening or importing
                    // another.
                    miDelete.IsEnabled = true;
                    miClose.IsEnabled = true;
                    miPrint.IsEnabled = true;
                    miFind.IsEnabled = true;
                    break;

                // Show mode collapses the file items; every call first sets them visible again,
                // so switching to None or Open after Show shows them.
                case ProjectState.Show:
                    miOpen.Visibility = viHideState;
                    miLast.Visibility = viHideState;
                    miImport.Visibility = viHideState;
                    miDelete.Visibility = viHideState;
                    miClose.Visibility = viHideState;
                    // In Show mode print and find stay visible and enabled; only the five file
                    // items are collapsed.
                    miPrint.IsEnabled = true;
                    miFind.IsEnabled = true;

                    break;
            }

            //In Anzeige-Mode die Separatoren im "Datei"-Menu verstecken

            if (state == ProjectState.Show)
                foreach (var mi in miFile.Items.OfType<Separator>())
                    mi.Visibility = viHideState;
            else
                foreach (var mi in miFile.Items.OfType<Separator>())
                    mi.Visibility = Visibility.Visible;
        }
    }
}
