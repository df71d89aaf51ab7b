/*
 * Opens the application's secondary windows by IpaForm value, each owned by the main window. Find
 * and print-configuration windows are modeless and kept in static fields, so a second request only
 * activates the open one. CloseForm clears a field so the next request builds a new window;
 * PrintConfig calls it from its Closed handler. Type-selection and text windows are modal and are
 * created fresh each time. Arguments arrive by position in objects and are cast with as, so a
 * wrong type gives null rather than failing at the cast.
 */
using System.Windows;

namespace Ipa
{
    public static class FormMan
    {
        //Only one Dialog of Find and Print can open
        public static FindObj m_findObj = null;

        public static PrintConfig m_printConfig = null;

        public static void StartForm(IpaForm form, params object[] objects)
        {
            switch (form)
            {
                case IpaForm.FindObj:

                    if (m_findObj == null)
                    {
                        //Show Titles and Values
                        m_findObj = new FindObj();
                        m_findObj.Owner = Application.Current.MainWindow;
                        m_findObj.Show();

                        // The two strings are passed to Select only after Show, and only when
                        // exactly two arguments are given; otherwise they are ignored.
                        if (objects.Length == 2)
                            m_findObj.Select(objects[0] as string, objects[1] as string);
                    }
                    else
                        m_findObj.Activate();

                    break;

                case IpaForm.PrintConfig:

                    // A new PrintConfig needs a GraphView at objects[0] and the print-frame
                    // Rectangle at objects[1]; with fewer than two arguments the indexing throws.
                    if (m_printConfig == null)
                    {
                        //Print Config-Form instaniate
                        m_printConfig = new PrintConfig(objects[0] as GraphView, objects[1] as System.Windows.Shapes.Rectangle);
                        m_printConfig.Owner = Application.Current.MainWindow;
                        m_printConfig.Show();
                    }
                    else
                        m_printConfig.Activate();

                    break;

                case IpaForm.Select:

                    //TYP-Auswahl
                    var axTypeSelect = new Ipa.AxTypeSelect(objects[0] as GraphView);
                    axTypeSelect.Owner = Application.Current.MainWindow;
                    // LoadTypes runs before ShowDialog because ShowDialog blocks until the window
                    // closes.
                    axTypeSelect.LoadTypes();

                    axTypeSelect.ShowDialog();
                    break;

                case IpaForm.Text:

                    //Show text-dialog
                    var textObj = new Ipa.TextObj();
                    textObj.Owner = Application.Current.MainWindow;
                    textObj.LoadXml(objects[0] as System.Xml.Linq.XElement);

                    textObj.ShowDialog();
                    break;
            }
        }
        public static void CloseForm(IpaForm form)
        {
            switch (form)
            {
                case IpaForm.FindObj:

                    if (m_findObj != null)
                        m_findObj = null;
                    break;

                case IpaForm.PrintConfig:

                    if (m_printConfig != null)
                        m_printConfig = null;
                    break;
            }
        }
    }
}
