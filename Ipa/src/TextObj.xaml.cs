using System.Windows;
using System.Xml.Linq;

namespace Ipa
{
    /// <summary>
    /// Shows the XML of the selected object as text.
    /// </summary>
    public partial class TextObj : Window
    {
        public TextObj()
        {
            InitializeComponent();
        }

        public void LoadXml(XElement xeObj)
        {
            txbXml.Text = xeObj != null ? xeObj.ToString() : "";
        }
    }
}
