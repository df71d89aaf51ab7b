/*
 * Print-settings window for a GraphView. On load it builds a PrintData, shows that object's
 * margins, printer and scale, and publishes it through GlobalData.m_print. Margin boxes hold "n.n
 * cm" text that is copied into PrintData when a box loses focus. The scale combo, or the free text
 * box, sizes the on-screen print frame through ResizePrintRect. Printing fits or centres the
 * drawing, prints, and then redraws the view; closing saves the settings, hides the frame and
 * tells FormMan the window is gone.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;

namespace Ipa
{
    public partial class PrintConfig : Window
    {
        //Print Objects
        private PrintData m_print;

        //Graphic Objects
        private GraphView m_view;

        /// <summary>
        /// Frame shown over the view to mark the printed area; PrintData sizes it and this window
        /// hides it on close.
        /// </summary>
        private Rectangle m_printRect;

        /// <summary>
        /// Runs after the constructor has stored m_view, which PrintData needs; Init must follow
        /// the creation of PrintData because it reads margins, printer and scale from it.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            //Set Position and Size
            GlobalData.PosToGraph(this);

            //Prepare Print
            m_print = new PrintData(m_view);

            //Show DAta
            Init();

            //share
            GlobalData.m_print = m_print;
        }

        public PrintConfig(GraphView grView, Rectangle rect)
        {
            InitializeComponent();

            m_view = grView;
            m_printRect = rect;
        }

        public void Init()
        {
            //Set Range
            txbLeft.Text = SetRange(m_print.m_marginLeft);
            txbRight.Text = SetRange(m_print.m_marginRight);
            txbTop.Text = SetRange(m_print.m_marginTop);
            txbBottom.Text = SetRange(m_print.m_marginBottom);

            //Check Input Range
            txbLeft.PreviewTextInput += PreviewTextInput;
            txbRight.PreviewTextInput += PreviewTextInput;
            txbTop.PreviewTextInput += PreviewTextInput;
            txbBottom.PreviewTextInput += PreviewTextInput;

            //Set Start and End
            txbLeft.GotFocus += GotFocus;
            txbRight.GotFocus += GotFocus;
            txbTop.GotFocus += GotFocus;
            txbBottom.GotFocus += GotFocus;

            txbLeft.LostFocus += LostFocus;
            txbRight.LostFocus += LostFocus;
            txbTop.LostFocus += LostFocus;
            txbBottom.LostFocus += LostFocus;

            //Initially set Edit Button to Off
            btnMinus.IsEnabled = false;
            btnZero.IsEnabled = false;
            btnPlus.IsEnabled = false;

            //Printer Name

            txbPrinter.Text = m_print.PrinterName;

            //Scale
            cobScale.Items.Add("Anpassen");
            cobScale.Items.Add("100");
            cobScale.Items.Add("200");
            cobScale.Items.Add("300");
            cobScale.Items.Add("400");
            cobScale.Items.Add("500");
            cobScale.Items.Add("600");
            cobScale.Items.Add("700");
            cobScale.Items.Add("800");
            cobScale.Items.Add("900");
            cobScale.Items.Add("1000");
            cobScale.Items.Add("2000");
            cobScale.Items.Add("3000");
            cobScale.Items.Add("4000");
            cobScale.Items.Add("5000");
            cobScale.Items.Add("Anderer");

            // Scale 0 stands for "Anpassen" at index 0. A stored value found in the list selects
            // that item. Any other value, for example 2500, selects the last item "Anderer" (index
            // 15 of 16) and puts the number in txbScale.
            if (m_print.Scale == 0)
                cobScale.SelectedIndex = 0;
            else
            {
                string sScale;
                int iIndex;

                sScale = m_print.Scale.ToString();

                iIndex = cobScale.Items.IndexOf(sScale);

                if (iIndex >= 0)
                    cobScale.SelectedIndex = iIndex;
                else
                {
                    cobScale.SelectedIndex = cobScale.Items.Count - 1;
                    txbScale.Text = sScale;
                }
            }
            AdjustScale();

            // Subscribed only after the initial selection, so setting that selection does not run
            // the handler, which would reread the scale into m_print.Scale and resize the frame.
            cobScale.SelectionChanged += cobScale_SelectionChanged;
        }

        private void Window_Closed(object sender, System.EventArgs e)
        {
            // Saving first stores printer, scale and margins for the next PrintData;
            // FormMan.CloseForm then lets the next request open a new window.
            m_print.SaveData();

            m_printRect.Visibility = Visibility.Hidden;

            //reset Porint
            GlobalData.m_print = null;
            FormMan.CloseForm(IpaForm.PrintConfig);
        }

        private void btnChangePrinter_Click(object sender, RoutedEventArgs e)
        {
            // The printer dialog may change paper size or orientation, so the frame is resized
            // from the page area that ChangePrinter recalculates.
            m_print.ChangePrinter();
            txbPrinter.Text = m_print.PrinterName;
            m_print.ResizePrintRect(m_printRect);
        }

        private void btnPrintRect_Click(object sender, RoutedEventArgs e)
        {
            int scale;

            // An empty or invalid scale shows a message and stores 0, and ResizePrintRect then
            // hides the frame.
            if (GetScale(true, out scale))
                m_print.Scale = scale;
            else
                m_print.Scale = 0;

            m_print.CalcuPageSize();
            m_print.ResizePrintRect(m_printRect);
        }

        private void btnPrint_Click(object sender, RoutedEventArgs e)
        {
            bool bOK = false;
            int scale = 0;
            string sScale = cobScale.SelectedValue.ToString();
            // Recomputed here because margin edits only update the margin fields, not the page
            // rectangle.
            m_print.CalcuPageSize();

            // "Anpassen" fits the whole drawing to the page. Any other item needs a valid whole
            // number; otherwise GetScale shows a message and nothing is printed. This path does
            // not write the scale into m_print.Scale.
            if (sScale == "Anpassen")
            {
                m_print.Maxmize();
                bOK = true;
            }
            else if (GetScale(true, out scale))
            {
                m_print.Trans(scale);
                bOK = true;
            }
            if (bOK)
            {
                m_print.Print();

                //Rebuild Transform Matrix and Repaint
                m_view.Draw();
            }
        }

        private void cobScale_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // AdjustScale must run first: it enables txbScale only for "Anderer", and GetScale
            // reads the text box when it is enabled and the combo item otherwise.
            AdjustScale();

            // Silent read: "Anpassen" or an empty "Anderer" box fails and sets Scale to 0, which
            // hides the frame.
            GetScale(false, out m_print.Scale);

            m_print.ResizePrintRect(m_printRect);
        }

        private void txbScale_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            int x;

            // Typed text that is not an integer is swallowed, so letters, signs and separators are
            // not entered into the scale box by typing.
            if (!int.TryParse(e.Text, out x))
            {
                e.Handled = true;
            }
        }

        private void AdjustScale()
        {
            string v;

            v = cobScale.SelectedValue.ToString();

            // Both controls start disabled and only the branches below enable them again, so
            // "Anpassen" leaves the frame button off and clears the custom value.
            txbScale.IsEnabled = false;
            btnPrintRect.IsEnabled = false;

            if (v == "Anpassen")
                txbScale.Text = "";

            else if (v == "Anderer")
            {
                txbScale.IsEnabled = true;
                txbScale.Focus();
                btnPrintRect.IsEnabled = true;
            }
            else
            {
                txbScale.IsEnabled = false;
                btnPrintRect.IsEnabled = true;
            }
        }

        private bool GetScale(bool showMsg, out int scale)
        {
            bool bReturn = true;
            string v, msg="";

            scale = 0;

            // The text box is the source only while it is enabled, that is, while "Anderer" is
            // selected; otherwise the combo item's text is parsed, so "500" gives 500.
            if (txbScale.IsEnabled)
                v = txbScale.Text.Trim();
            else
                v = cobScale.SelectedValue.ToString();

            if (v == "")
                msg = "Der Maßstab is leer!";
            else if (!int.TryParse(v, out scale))
                msg = "keine gültige Zahl für den Maßstab!";

            // On failure scale stays 0, because TryParse sets it to 0 when parsing fails.
            if (msg != "")
            {
                if (showMsg)
                    MessageBox.Show(msg);

                bReturn = false;
            }

            return bReturn;
        }

        private void laEdge_MouseDown(object sender, MouseButtonEventArgs e)
        {
            Label la = e.Source as Label;

            //reset Color of all edges
            laLeft.Background = Brushes.Transparent;
            laRight.Background = Brushes.Transparent;
            laTop.Background = Brushes.Transparent;
            laBottom.Background = Brushes.Transparent;

            la.Background = Brushes.AliceBlue;
        }

        /// <summary>
        /// Formats one decimal followed by " cm" in the current culture; for example, 2 becomes
        /// "2.0 cm".
        /// </summary>
        private string SetRange(double x)
        {
            return string.Format("{0:0.0} cm", x);
        }

        /// <summary>
        /// Cuts the text at its last "cm" when that is not at the start, then parses the rest. "2.0
        /// cm" leaves "2.0 ", which parses to 2.0 because trailing spaces are accepted, while "cm"
        /// alone fails.
        /// </summary>
        private bool GetRange(string v, out double d)
        {
            int ix = v.LastIndexOf("cm");
            d = 0;

            string v1;

            if (ix > 0)
                v1 = v.Substring(0, ix);
            else
                v1 = v;

            return double.TryParse(v1, out d);
        }

        /// <summary>
        /// Each keystroke is checked on its own, so only input that parses as a number by itself,
        /// such as a single digit, gets through.
        /// </summary>
        private void PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            double x;

            if (!GetRange(e.Text, out x))
                e.Handled = true;
        }

        private void GotFocus(object sender, RoutedEventArgs e)
        {
            btnMinus.IsEnabled = true;
            btnZero.IsEnabled = true;
            btnPlus.IsEnabled = true;
        }

        /// <summary>
        /// Only text that parses updates the matching margin field and is rewritten in the standard
        /// format; anything else stays in the box and the margin keeps its old value.
        /// </summary>
        private void LostFocus(object sender, RoutedEventArgs e)
        {
            double x;

            TextBox txb = sender as TextBox;

            if (GetRange(txb.Text, out x))
            {
                //Save Value to PrintData
                if (txb == txbLeft)
                    m_print.m_marginLeft = x;
                else if (txb == txbRight)
                    m_print.m_marginRight = x;
                else if (txb == txbTop)
                    m_print.m_marginTop = x;
                else if (txb == txbBottom)
                    m_print.m_marginBottom = x;

                txb.Text = SetRange(x);
            }

            btnMinus.IsEnabled = false;
            btnZero.IsEnabled = false;
            btnPlus.IsEnabled = false;
        }

        private TextBox GetSelTxb()
        {
            //Only one box can get if

            TextBox txb = null;

            if (txbLeft.IsFocused)
                txb = txbLeft;
            else if (txbRight.IsFocused)
                txb = txbRight;
            else if (txbTop.IsFocused)
                txb = txbTop;
            else if (txbBottom.IsFocused)
                txb = txbBottom;

            return txb;
        }

        /// <summary>
        /// Handling PreviewMouseDown and marking it handled stops the button from processing the
        /// press, and Focus returns the cursor to the box. The new text reaches PrintData only when
        /// the box later loses focus.
        /// </summary>
        private void btnMinus_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            TextBox txb = GetSelTxb();

            if (GetSelTxb() != null)
            {
                double x;

                // Steps down by 0.1 only from a positive value: "1.0 cm" becomes "0.9 cm", while
                // "0.0 cm" stays as it is.
                if (GetRange(txb.Text, out x) && x > 0)
                    txb.Text = SetRange(x - 0.1);
                txb.Focus();
            }
            e.Handled = true;
        }

        private void btnPlus_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            TextBox txb = GetSelTxb();

            if (GetSelTxb() != null)
            {
                double x;

                if (GetRange(txb.Text, out x))
                    txb.Text = SetRange(x + 0.1);
                txb.Focus();
            }
            e.Handled = true;
        }

        private void btnZero_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            TextBox txb = GetSelTxb();

            if (GetSelTxb() != null)
            {
                double x;

                // Replaces the value with "0.0 cm" only when the current text parses.
                if (GetRange(txb.Text, out x))
                    txb.Text = SetRange(0);
                txb.Focus();
            }
            e.Handled = true;
        }
    }
}
