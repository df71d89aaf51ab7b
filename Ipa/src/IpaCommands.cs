/*
 * Declares five routed UI commands for graph editing: replace, insert, append, delete and cancel.
 * Each is created once in the static constructor and is read through a get-only property, so every
 * binding and caller gets the same instance.
 */
using System.Windows.Controls;
using System.Windows.Input;


namespace Ipa
{
    public class IpaCommands
    {

        static RoutedUICommand m_graphReplace;
        static RoutedUICommand m_graphInsert;
        static RoutedUICommand m_graphAppend;
        static RoutedUICommand m_graphDelete;
        static RoutedUICommand m_graphCancel;

        
        static IpaCommands()
        {
            // The first argument is the display text shown in menus or buttons, the second the
            // command name, and the third the owner type.
            m_graphReplace = new RoutedUICommand("Ersetzen"   , "GraphReplace", typeof(IpaCommands));
            m_graphInsert  = new RoutedUICommand("Einfügen"   , "GraphInsert" , typeof(IpaCommands));
            m_graphAppend  = new RoutedUICommand("Hinzufügen" , "GraphAppend" , typeof(IpaCommands));
            m_graphDelete  = new RoutedUICommand("Löschen"    , "GraphDelete" , typeof(IpaCommands));
            m_graphCancel  = new RoutedUICommand("Abbrechen"  , "GraphCancel" , typeof(IpaCommands));
        }

        static public RoutedUICommand GraphReplace
        {
            get { return m_graphReplace; }
        } 

        static public RoutedUICommand GraphInsert
        {
            get { return m_graphInsert; }
        }

        static public RoutedUICommand GraphAppend
        {
            get { return m_graphAppend; }
        } 

        static public RoutedUICommand GraphDelete
        {
            get { return m_graphDelete; }
        }

        static public RoutedUICommand GraphCancel
        {
            get { return m_graphCancel; }
        }
    }
}
