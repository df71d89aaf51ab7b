using System.ComponentModel;
using System.Windows;

namespace VallaRia
{
    /// <summary>
    /// The point dialog of the Digit window. The buffer holds the identifier proposed for the
    /// next point; with auto-save on, a point set at the magnifier takes it without the dialog.
    /// The dialog is hidden, not closed, while it is shown, so it can be shown again.
    /// </summary>
    public partial class PointProperty : Window
    {
        public PkzExist m_pkzExist;
        public GetLastPkz m_lastPkz;
        private PkzPoint m_point;
        private PkzPoint m_buffer;
        private PointEditType m_editType;

        public PointProperty()
        {
            InitializeComponent();
            m_point = new PkzPoint();
            m_buffer = null;
            ParamData.PkzDef.SetupPkz(paPkz, txbPkz0, txbPkz1, txbPkz2);
        }

        /// <summary>
        /// True once the dialog or auto-save accepted the identifier in Point.
        /// </summary>
        public bool Saving { get; set; }

        public PkzPoint Point { get { return m_point; } }

        public PointEditType EditType
        {
            set
            {
                m_editType = value;
                Saving = false;
                Title = value == PointEditType.Append ? "Neuer Punkt" : value == PointEditType.Rename ? "Punkt umbenennen" : "Punkt";
                ShowPoint();
            }
        }

        public void SetAutoSave()
        {
            SetState(true);
        }

        /// <summary>
        /// Auto-save stops after the dialog had to be opened for a point, so the next point is
        /// asked for again.
        /// </summary>
        public void SetState(bool autoSave)
        {
            cbAutoSave.IsChecked = autoSave;
        }

        /// <summary>
        /// Puts the proposal into Point: the buffer, or at first the highest identifier parts
        /// of the points with the point number one higher.
        /// </summary>
        public void LoadBuffer()
        {
            if (m_buffer == null)
            {
                int pkz0, pkz1, pkz2;
                m_lastPkz(out pkz0, out pkz1, out pkz2);
                m_buffer = new PkzPoint();
                m_buffer.Pkz0 = pkz0 > 0 ? pkz0.ToString() : "";
                m_buffer.Pkz1 = pkz1 > 0 ? pkz1.ToString() : "";
                m_buffer.Pkz2 = (pkz2 + 1).ToString();
            }
            m_point.Pkz0 = m_buffer.Pkz0;
            m_point.Pkz1 = m_buffer.Pkz1;
            m_point.Pkz2 = m_buffer.Pkz2;
            Saving = false;
            ShowPoint();
        }

        /// <summary>
        /// Keeps the entered identifier as the buffer; next moves its point number one on, for
        /// the point after an accepted one.
        /// </summary>
        public void SaveBuffer(bool next)
        {
            ReadPoint();
            m_buffer = new PkzPoint() { Pkz0 = m_point.Pkz0, Pkz1 = m_point.Pkz1, Pkz2 = m_point.Pkz2 };
            int pnr;
            if (next && int.TryParse(m_buffer.Pkz2, out pnr)) m_buffer.Pkz2 = (pnr + 1).ToString();
        }

        /// <summary>
        /// Takes the entries into Point; true when a point number is given and no point has the
        /// identifier yet.
        /// </summary>
        public bool CheckPkz()
        {
            ReadPoint();
            return m_point.Pkz2 != "" && !m_pkzExist(m_point.Pkz0, m_point.Pkz1, m_point.Pkz2);
        }

        private void ShowPoint()
        {
            txbPkz0.Text = m_point.Pkz0;
            txbPkz1.Text = m_point.Pkz1;
            txbPkz2.Text = m_point.Pkz2;
        }

        private void ReadPoint()
        {
            m_point.Pkz0 = txbPkz0.Text.Trim();
            m_point.Pkz1 = txbPkz1.Text.Trim();
            m_point.Pkz2 = txbPkz2.Text.Trim();
        }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            if (m_editType != PointEditType.ShowProp)
            {
                if (!CheckPkz())
                {
                    MessageBox.Show("Die Punktkennung fehlt oder ist schon vergeben!");
                    return;
                }
                if (m_editType == PointEditType.Append) SaveBuffer(true);
            }
            Saving = true;
            Hide();
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            ShowPoint();
            Hide();
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            if (IsVisible)
            {
                e.Cancel = true;
                Hide();
            }
        }
    }
}
