/*
 * Holds a filter entry's group, block and type strings and an optional GraphGroup, and notifies
 * listeners when Visible or Enabled is assigned.
 */
using System.ComponentModel;

namespace Ipa
{
    public class FilterItem : INotifyPropertyChanged
    {
        private bool m_visible;
        private bool m_enabled;

        public event PropertyChangedEventHandler PropertyChanged;
        public void OnPropertyChanged(PropertyChangedEventArgs e)
        { 
            // With no handler attached, the event is skipped.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, e);
            }
        }        
        public FilterItem(string groupId, string blockId, string typ)
        {
            this.GroupId = groupId;
            this.BlockId = blockId;
            this.Typ = typ;
            this.Graph = null;
            // These setters raise no event here, since no handler can be attached yet.
            this.Visible = false;
            this.Enabled = false;
        }

        public string GroupId	{ get; set; }
        public string BlockId	{ get; set; }
        public string Typ	{ get; set; }
        public GraphGroup Graph	{ get; set; }
        public bool Visible
        {
            get { return m_visible; }
            set { 
                    // Notifies on every assignment, even when the value is unchanged.
                    m_visible = value;
                    OnPropertyChanged(new PropertyChangedEventArgs("Visible")); 
                }
        }

        public bool Enabled
        {
            get { return m_enabled; }
            set { 
                    m_enabled = value;
                    OnPropertyChanged(new PropertyChangedEventArgs("Enabled"));
                }
        }

        public override string ToString()
        {
            // Returns null when no group id was given.
            return GroupId;
        }
    }
}
