using System;
using System.Windows;
using System.Windows.Controls;
using System.Linq;
using System.Collections.ObjectModel;

namespace Ipa
{
    /// <summary>
    /// Datenklasse für Meldungsobjekt
    /// </summary>
    public class MsgData
    {
        /// <summary>
        /// Konstruktor für Datenklasse
        /// </summary>
        /// <param name="objName">ID des Objektes</param>
        /// <param name="attrName">Name des zugeordneten Attributes</param>
        /// <param name="msg">Nachricht</param>
        public MsgData(string objName, string attrName, string msg)
        {
            ObjName = objName;
            AttrName = attrName;
            Msg = msg;
        }
        /// <summary>
        /// Two-argument form: the message has no attribute, so AttrName is empty.
        /// </summary>
        public MsgData(string objName, string msg)
        {
            ObjName = objName;
            AttrName = "";
            Msg = msg;
        }
        public string ObjName { get; set; }
        public string AttrName { get; set; }
        public string Msg { get; set; }
    }

    /// <summary>
    /// Klasse für Konfigurierung und globale Fehlermeldungsfunktionen
    /// </summary>
    public static class IpaMessage
    {
        /// <summary>
        /// The message list is created in the static constructor, so AddMsg works even before
        /// SetControls.
        /// </summary>
        private static ObservableCollection<MsgData> m_msgs;
        private static Grid m_grid;
        private static TabControl m_tacInfo;
        private static TabItem m_taiMsg;
        private static TabItem m_taiRel;
        private static ListView m_lvMsg;
        /// <summary>
        /// Status text blocks in the order passed to SetControls; the index used by SetStatus and
        /// ClearStatus must be within that array.
        /// </summary>
        private static TextBlock[] m_tblStbs;
        static IpaMessage()
        {
            m_msgs = new ObservableCollection<MsgData>();
        }
        /// <summary>
        /// Zuweisung der Control-Objekte
        /// </summary>
        /// <param name="grid">Grid-Control der Grafik</param>
        /// <param name="lvMsg">ListView-Control für die Meldungen</param>
        public static void SetControls(Grid grid, TabControl tacInfo, ListView lvMsg, params TextBlock[] tbls)
        {
            m_grid = grid;
            m_tacInfo = tacInfo;
            m_lvMsg = lvMsg;
            m_tblStbs = tbls;
            ClearStatus();
        }
        /// <summary>
        /// Meldung der Kategorie Frage (Abbruch/OK)
        /// </summary>
        /// <param name="text">Meldungstext</param>
        /// <returns>true bei OK, false bei Abbruch</returns>
        public static bool ConfirmOkCancel(string text)
        {
            return MessageBox.Show(text, "BRAVADOR-A-Reader", MessageBoxButton.OKCancel, MessageBoxImage.Question) == MessageBoxResult.OK;
        }
        /// <summary>
        /// Meldung der Kategorie Frage (Nein/Ja)
        /// </summary>
        /// <param name="text">Meldungstext</param>
        /// <returns>true bei Ja, false bei Nein</returns>
        public static bool ConfirmYesNo(string text)
        {
            return MessageBox.Show(text, "BRAVADOR-A-Reader", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes;
        }
        /// <summary>
        /// Meldung der Kategorie Frage (Abbruch/Nein/Ja)
        /// </summary>
        /// <param name="text">Meldungstext</param>
        /// <returns>MessaggeBoxResult.Yes/.No/.Cancel</returns>
        public static MessageBoxResult ConfirmYesNoCancel(string text)
        {
            return MessageBox.Show(text, "BRAVADOR-A-Reader", MessageBoxButton.YesNoCancel, MessageBoxImage.Question);
        }

        ////Edit-Menü öffnet sich: Menüpunkte gemäß aktuellem Zustand anzeigen
        private static void popmi_Opened(object sender, RoutedEventArgs e)
        {
            // Clear is enabled only on the first tab (messages) when it has entries; Close is
            // always enabled.
            var popupi = m_tacInfo.ContextMenu.Items.OfType<MenuItem>();
            foreach (var mi in popupi)
            {
                if (mi.Name == "popmiInfoClear")
                    mi.IsEnabled = m_tacInfo.SelectedIndex == 0 && m_msgs.Count > 0;
                else if (mi.Name == "popmiInfoClose")
                    mi.IsEnabled = true;
            }
        }
        ////Tabelle löschen
        private static void popmiClear_Click(object sender, RoutedEventArgs e)
        {
            m_msgs.Clear();
        }
        ////Tabelle schließen
        private static void popmiClose_Click(object sender, RoutedEventArgs e)
        {
            SetInfoVisible(false);
        }
        ////Tabelle löschen
        public static void Clear()
        {
            m_msgs.Clear();
        }
        ////Anzahl
        public static int MsgCount { get{ return m_msgs.Count; } }
        /// <summary>
        /// Meldung in die Meldungstabelle aufnehmen
        /// </summary>
        /// <param name="objName">ID des Objektes</param>
        /// <param name="msg">Nachricht</param>
        public static void AddMsg(string objName, string msg)
        {
            m_msgs.Add(new MsgData(objName, msg));
        }
        /// <summary>
        /// Anzeige der Meldungstabelle setzen
        /// </summary>
        /// <param name="visible">Anzeige der Meldungstabelle unter Anzeigeobjekt</param>
        private static void SetInfoVisible(bool visible)
        {
            // Rows 2 and 3 of the grid hold the splitter (4 px) and the info panel (300 px); both
            // collapse to 0 when hidden.
            if (visible)
            {
                m_grid.RowDefinitions[2].Height = new GridLength(4, GridUnitType.Pixel);
                m_grid.RowDefinitions[3].Height = new GridLength(300, GridUnitType.Pixel);
            }
            else
            {
                m_grid.RowDefinitions[2].Height = new GridLength(0, GridUnitType.Pixel);
                m_grid.RowDefinitions[3].Height = new GridLength(0, GridUnitType.Pixel);
            }
        }
        public static void SetInfoMsgVisible(bool visible)
        {
            // Tab 0 holds the messages, tab 1 the relations.
            if (visible)
                m_tacInfo.SelectedIndex = 0;
            SetInfoVisible(visible);
        }
        public static void SetInfoRelVisible(bool visible)
        {
            if (visible)
                m_tacInfo.SelectedIndex = 1;
            SetInfoVisible(visible);
        }
        public static void SetStatus(int index, string msg)
        {
            m_tblStbs[index].Text = msg;
        }
        public static void ClearStatus(int index)
        {
            m_tblStbs[index].Text = "";
        }
        public static void ClearStatus()
        {
            for (var i = 0; i < m_tblStbs.Length; i++)
                m_tblStbs[i].Text = "";
        }
        /// <summary>
        /// Start must be called before Time or ShowTime; otherwise the time span is measured from
        /// DateTime.MinValue.
        /// </summary>
        static DateTime m_t0;
        public static void Start()
        {
            m_t0 = DateTime.Now;
        }
        public static string Time()
        {
            var ts = DateTime.Now - m_t0;
            // Seconds and Milliseconds are components, not totals: for 1.25 s they give 1 and 250.
            return ts.ToString() + String.Format("  s = {0} ms = {1}", ts.Seconds, ts.Milliseconds);
        }
        public static void ShowTime()
        {
            var ts = DateTime.Now - m_t0;
            MessageBox.Show(ts.ToString() + String.Format("  s = {0} ms = {1}", ts.Seconds, ts.Milliseconds));
        }

    }
}
