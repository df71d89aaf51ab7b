/*
 * Code-behind for a markup-defined WPF user control with no added logic.
 */
using System.Windows;
using System.Windows.Controls;

namespace Ipa
{
	/// <summary>
	/// IpCatalog.xaml 的互動邏輯
	/// </summary>
	public partial class IpCatalog : UserControl
	{

		public IpCatalog()
		{
			this.InitializeComponent();
		}
	}
}
