/*
 * WPF user control that shows a point's id and X/Y coordinates in three text boxes; each
 * constructor loads the XAML first and then pushes values through write-only setters, so the
 * values can be set but not read back.
 */
using System.Windows;
using System.Windows.Controls;

namespace Ipa
{
	/// <summary>
	/// Interaction logic for CoordItem.xaml
	/// </summary>
	public partial class CoordItem : UserControl
	{
		public CoordItem ()
		{
			this.InitializeComponent();
		}

		public CoordItem(Geo_Point point)
		{
			// Must run before the setters, because it creates the text boxes they write to.
			this.InitializeComponent();
			this.PntId = point.Id;
			this.X = point.Coord.X;
			this.Y = point.Coord.Y;
		}

		public CoordItem (string pntId, double x, double y)
		{
			this.InitializeComponent() ;

			this.PntId = pntId;
			this.X = x;
			this.Y = y;
		}

		public CoordItem (double x, double y)
		{
			this.InitializeComponent();

			this.X = x;
			this.Y = y;
		}

		public string PntId { set { tbxId.Text = value; } }
		/// <summary>
		/// Rounds to three decimals in the current culture, so 1.23456 shows as "1.235"; a null
		/// value shows as an empty box.
		/// </summary>
		public double? X { set { tbxX.Text = string.Format("{0:0.000}", value); } }
		public double? Y { set { tbxY.Text = string.Format("{0:0.000}", value); } }
	}
}
