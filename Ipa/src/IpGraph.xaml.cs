/*
 * Turns mouse input on the graph border, three zoom images and a slider into calls on the
 * GraphView assigned through View, and shows the cursor's map coordinates and a scale bar.
 * Dragging the canvas pans the view, a click without a drag selects an object and hands it to the
 * m_showAxGraph callback, and the wheel scales the view. The slider rectangle rtScale moves
 * vertically between m_minScaleTop and m_maxScaleTop. Refresh converts its top margin into a
 * magnification, and AdjustScale sets that margin back from the view's ratio. The input handlers
 * are attached only when View is set.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace Ipa
{
	/// <summary>
	/// Interaction logic for IpGraph.xaml
	/// </summary>
	public partial class IpGraph : UserControl
	{
		private GraphView m_grView;

		private Point startPoint;
		private Point currentPoint;
		private Point geoPoint;

		/// <summary>
		/// Wheel delta collected while GlobalData.IsBusy is set; it is added to the next wheel step
		/// handled when not busy and is then reset.
		/// </summary>
		double m_ds;
		/// <summary>
		/// Set once a canvas or slider drag has changed something, so the following button-up
		/// refreshes instead of selecting.
		/// </summary>
		private bool m_mouseMoving;

		private double m_minScaleTop;
		private double m_maxScaleTop;

		public ShowAxGraph m_showAxGraph;

		//--------------------------------------------
		//  ***   Initialization   ***
		//--------------------------------------------
		public IpGraph()
		{
			InitializeComponent();

			m_minScaleTop = rtLinear.Margin.Top;
			// The slider track starts at rtLinear's top margin, and the slider's top can move down
			// no further than the end of the track minus the slider's own height.
			m_maxScaleTop = m_minScaleTop + rtLinear.Height - rtScale.Height;

			m_grView = null;
			rectPrint.Visibility = Visibility.Hidden;
		}

		public GraphView View
		{
			get { return m_grView; }
			// Each assignment attaches the handlers. The border carries the canvas mouse events,
			// and the slider grid uses preview events so it receives them before its child
			// elements do.
			set
			{
				m_grView = value;
				Border bEvent = bodGraph;

				bEvent.MouseLeftButtonDown += gcaCanvas_MouseLeftButtonDown;
				bEvent.MouseLeftButtonUp += gcaCanvas_MouseLeftButtonUp;
				bEvent.MouseWheel += gcaCanvas_MouseWheel;
				bEvent.MouseMove += gcaCanvas_MouseMove;
				bEvent.MouseEnter += gcaCanvas_MouseEnter;

				imgZoomIn.MouseLeftButtonDown += imgZoomIn_MouseLeftButtonDown;
				imgZoomOut.MouseLeftButtonDown += imgZoomOut_MouseLeftButtonDown;
				imgZoomFit.MouseLeftButtonDown += imgZoomFit_MouseLeftButtonDown;

				gridScale.PreviewMouseMove += Scale_MouseMove;
				gridScale.PreviewMouseLeftButtonDown += Scale_MouseLeftButtonDown;
				gridScale.PreviewMouseLeftButtonUp += Scale_MouseLeftButtonUp;
			}
		}

		//--------------------------------------------
		//  ***   event handling   ***
		//--------------------------------------------
		private void gcaCanvas_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			m_mouseMoving = false;
			// Without a valid transform, no press point is stored and the mouse is not captured,
			// so the move handler cannot pan.
			if (m_grView.TransValid == true)
			{
				startPoint = e.GetPosition(gcaCanvas);
				gcaCanvas.CaptureMouse();

				IpaMessage.ClearStatus(2);
			}
		}

		private void gcaCanvas_MouseMove(object sender, MouseEventArgs e)
		{
			double x, y;

			currentPoint = e.GetPosition(gcaCanvas);

			if (gcaCanvas.IsMouseCaptured == true)
			{
				if (m_grView.Transform != null)
				{
					Vector move = currentPoint - startPoint;
					// Panning begins only after the pointer passes the system drag distance;
					// startPoint then moves to the current point, so each move pans by the step
					// taken since the previous one.
					if ((Math.Abs(move.X) > SystemParameters.MinimumHorizontalDragDistance) ||
						(Math.Abs(move.Y) > SystemParameters.MinimumVerticalDragDistance))
					{
						// While busy, no pan happens and startPoint stays where it was, so the
						// whole offset is applied at the next move made when not busy.
						if (GlobalData.IsBusy == false)
						{
							m_grView.TranslateBy(move.X, move.Y, true);
							startPoint = currentPoint;
							m_mouseMoving = true;
						}
					}
				}
			}

			// Runs on every move, captured or not, so the status line follows the cursor.
			if (m_grView.TransPoint(currentPoint, ref geoPoint))
			{
				x = geoPoint.X;
				y = geoPoint.Y;
				IpaMessage.SetStatus(1, string.Format("Y= {0:0.000}  X= {1:0.000}", x, y));
			}
			else
			{
				IpaMessage.ClearStatus(1);
			}
		}

		private void gcaCanvas_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
		{
			object obj;
			var axObjs = new System.Collections.Generic.List<IGraph>();

			gcaCanvas.ReleaseMouseCapture();
			// A drag ends with a refresh and no selection; only a press and release without a pan
			// selects at the press point.
			if (m_mouseMoving == true)
			{
				m_grView.Refresh();
				return;
			}

			if (m_grView.Select(startPoint, out obj, axObjs) == true)
			{
				if (m_grView.Content == GraphContent.AxObj)
				{
					if (m_showAxGraph != null)
					{
						m_showAxGraph(m_grView.Selected, obj, axObjs);
					}
				}
			}
		}

		private void gcaCanvas_MouseWheel(object sender, MouseWheelEventArgs e)
		{
			if (m_grView.Transform != null)
			{
				if (GlobalData.IsBusy == false)
				{
					// A wheel notch of 120 gives a ratio of 1.12, and -120 gives 0.88; with m_ds
					// at -240 carried over from busy time, a -120 notch gives 1 - 0.36 = 0.64.
					double ratio = 1 + ((e.Delta + m_ds) / 1000);
					if (ratio < 0)
					{
						// Accumulated deltas below -1000 would give a negative ratio, so in that
						// case the step leaves the scale unchanged.
						ratio = 1;
					}
					m_grView.ScaleBy(ratio);

					AdjustScale();
					ShowScale();
					m_ds = 0;
				}
				else
				{
					m_ds += e.Delta;
				}
			}
		}

		private void imgZoomIn_MouseLeftButtonDown(object sender, RoutedEventArgs e)
		{
			// Moving the slider two units up zooms in, because a smaller top margin gives a larger
			// magnification in Refresh.
			if (Scale(rtScale.Margin.Top - 2) == true)
			{
				Refresh();
			}
		}

		private void imgZoomOut_MouseLeftButtonDown(object sender, RoutedEventArgs e)
		{
			if (Scale(rtScale.Margin.Top + 2) == true)
			{
				Refresh();
			}
		}

		private void imgZoomFit_MouseLeftButtonDown(object sender, RoutedEventArgs e)
		{
			m_grView.Maximize();
			AdjustScale();
		}

		private void Scale_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			m_mouseMoving = false;

			// Only a press on the slider rectangle itself starts a slider drag; presses elsewhere
			// on the grid are left unhandled.
			if (e.Source == rtScale)
			{
				startPoint = e.GetPosition(gridScale);
				gridScale.CaptureMouse();
				e.Handled = true;
			}
		}

		private void Scale_MouseMove(object sender, MouseEventArgs e)
		{
			currentPoint = e.GetPosition(gridScale);

			if (gridScale.IsMouseCaptured == true)
			{
				Vector move = currentPoint - startPoint;
				if ((Math.Abs(move.X) > SystemParameters.MinimumHorizontalDragDistance) ||
					(Math.Abs(move.Y) > SystemParameters.MinimumVerticalDragDistance))
				{
					if (GlobalData.IsBusy == false)
					{
						// The pointer's y position within the grid becomes the slider's new top
						// margin; the OR keeps the flag true once any step has moved it.
						m_mouseMoving |= Scale(currentPoint.Y);
						startPoint = currentPoint;
						e.Handled = true;
					}
				}
			}
		}

		private void Scale_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
		{
			if (gridScale.IsMouseCaptured == true)
			{
				gridScale.ReleaseMouseCapture();
				// The view is rescaled only once, at release, from the final slider position.
				if (m_mouseMoving == true)
				{
					Refresh();
				}
				e.Handled = true;
			}
		}

		private bool Scale(double h)
		{
			bool bResult = false;

			// Changes of half a unit or less are ignored and return false; larger ones are clamped
			// to the track before being applied.
			if (Math.Abs(h - rtScale.Margin.Top) > 0.5)
			{
				Thickness th = rtScale.Margin;

				if (h < m_minScaleTop)
				{
					h = m_minScaleTop;
				}
				else if (h > m_maxScaleTop)
				{
					h = m_maxScaleTop;
				}

				th.Top = h;
				rtScale.Margin = th;
				bResult = true;
			}
			return bResult;
		}

		private void Refresh()
		{
			double magnif;

			// A top at m_minScaleTop gives 1 and a top at m_maxScaleTop gives 0; with limits of 10
			// and 110, a top of 60 gives (110 - 60) / 100 = 0.5.
			magnif = (m_maxScaleTop - rtScale.Margin.Top) / (m_maxScaleTop - m_minScaleTop);
			m_grView.Scale(magnif);
			ShowScale();
		}

		public void AdjustScale()
		{
			Thickness th = rtScale.Margin;

			double ratio = m_grView.GetScaleRatio();
			// Inverts Refresh's mapping: a ratio of 0.5 with limits of 10 and 110 puts the top at
			// 60, and ratios outside 0 to 1 are clamped to the track.
			double y = m_minScaleTop + (1 - ratio) * (m_maxScaleTop - m_minScaleTop);

			if (y < m_minScaleTop)
			{
				y = m_minScaleTop;
			}
			else if (y > m_maxScaleTop)
			{
				y = m_maxScaleTop;
			}

			th.Top = y;
			rtScale.Margin = th;
		}

		private void ShowScale()
		{
			double m;
			int i, e = 0, n;
			// Rounds the bar length down to a leading digit times a power of ten: with
			// GraphData.Scale at 2, m is 75, which reduces to 7.5 with e at 1, giving a "70 m" bar
			// drawn 140 units wide.
			m = 150 / GraphData.Scale;

			while (m > 10)
			{
				m /= 10;
				e++;
			}
			n = (int)m;
			for (i = 0; i < e; i++)
			{
				n *= 10;
			}

			txbShowScale.Text = n.ToString() + " m";
			gridShowScale.Width = n * GraphData.Scale;

			if (GlobalData.m_print != null)
			{
				// When a print setup is active, its frame is resized to match the new scale.
				GlobalData.m_print.ResizePrintRect(rectPrint);
			}
		}

		//--------------------------------------------
		//  ***   event handling   ***
		//--------------------------------------------
		private void gcaCanvas_MouseEnter(object sender, MouseEventArgs e)
		{
			// Takes keyboard focus when the pointer enters the graph.
			this.Focus();
		}
	}
}
