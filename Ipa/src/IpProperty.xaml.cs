/*
 * Code-behind for a markup-defined WPF user control, whose constructor only loads its XAML.
 */
using System.Windows;
using System.Windows.Controls;
//
//
using CydaTo;

namespace Ipa
{
	/// <summary>
	/// IpProperty.xaml 的互動邏輯
	/// </summary>
	public partial class IpProperty : UserControl
	{
		public IpProperty()
		{
			this.InitializeComponent();
		}
	}
}
