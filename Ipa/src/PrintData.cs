/*
 * Holds the print settings and turns them into a printed page. The constructor loads printer name,
 * scale and margins from UserData, resolves the print queue and computes the printable page
 * rectangle; SaveData writes these back. Before printing, Maxmize or a Trans overload builds a
 * matrix from drawing coordinates to page units. Print then runs GeomStruct drawing through that
 * matrix onto a PrintCanvas and writes it as XPS. Page units are WPF's 1/96 inch, with margins
 * converted from centimetres.
 */
using System;
using System.Printing;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Xps;

namespace Ipa
{
    public class PrintData
    {
        private PrintQueue m_queue;

        private PrintCanvas m_canvas;

        private MatrixTransform m_transform;

        private GraphView m_view;

        private Rect m_pageRect;

        private double m_pageHeight;

        public int Scale;
        public double m_marginLeft;
        public double m_marginRight;
        public double m_marginTop;
        public double m_marginBottom;

        public PrintData(GraphView view)
        {
            m_view = view;

            LoadData();

            m_canvas = new PrintCanvas();
            m_transform = new MatrixTransform();
            CalcuPageSize();
        }

        /// <summary>
        /// A loaded Scale of 0 is what PrintConfig shows as "Anpassen", its first scale item.
        /// </summary>
        public void LoadData()
        {
            string printer = "";

            //Open DB
            UserData.Open();

            //Prepare Data in USER_INI
            UserData.LoadPrint(out printer, out Scale);
            UserData.LoadPrintMargin(out m_marginLeft, out m_marginRight, out m_marginTop, out m_marginBottom);

            //Close DB
            UserData.Close();

            //Printer
            GetQueue(printer);
        }
        public void SaveData()
        {
            //Open DB
            UserData.Open();

            UserData.SavePrint(m_queue.Name, Scale);
            UserData.SavePrintMargin(m_marginLeft, m_marginRight, m_marginTop, m_marginBottom);
            UserData.Close();
        }

        public void GetQueue(string printer)
        {
            var myLocalPrintServer = new LocalPrintServer();

            // An empty stored name means the default queue; otherwise the first queue with an
            // exactly equal name is used.
            if (printer == "")
                m_queue = myLocalPrintServer.DefaultPrintQueue;
            else
            {
                m_queue = null;

                foreach (PrintQueue pq in myLocalPrintServer.GetPrintQueues())
                {
                    if (pq.Name == printer)
                    {
                        m_queue = pq;
                        break;
                    }
                }

                //Saved printer no longer present: use default
                if (m_queue == null)
                    m_queue = myLocalPrintServer.DefaultPrintQueue;
            }
        }

        public string PrinterName
        {
            get
            {
                return m_queue.Name;
            }
        }

        public void ChangePrinter()
        {
            System.Windows.Controls.PrintDialog pd = new System.Windows.Controls.PrintDialog();

            pd.PrintQueue = m_queue;
            pd.PrintTicket = m_queue.UserPrintTicket;
            // The dialog's result is not checked: the queue and ticket it holds afterwards are
            // adopted, and the page area is recomputed because paper size or orientation may
            // differ.
            pd.ShowDialog();

            m_queue = pd.PrintQueue;
            m_queue.UserPrintTicket = pd.PrintTicket;

            CalcuPageSize();
        }

        public void CalcuPageSize()
        {
            double widthMM, heightMM;
            double mEdgeLeft;
            double mEdgeTop;
            double mEdgeRight;
            double mEdgeBottom;
            PrintTicket tk;
            PageMediaSize size;

            tk = m_queue.UserPrintTicket;
            size = tk.PageMediaSize;

            mEdgeLeft = CMToPixel(m_marginLeft);
            mEdgeRight = CMToPixel(m_marginRight);
            mEdgeTop = CMToPixel(m_marginTop);
            mEdgeBottom = CMToPixel(m_marginBottom);

            // In landscape the media width and height are swapped, so width always runs across the
            // printed page.
            if (tk.PageOrientation == PageOrientation.Landscape)
            {
                heightMM = (double)size.Width;
                widthMM = (double)size.Height;
            }
            else
            {
                widthMM = (double)size.Width;
                heightMM = (double)size.Height;
            }

            //Fläche abzüglich Rand
            m_pageRect.X = mEdgeLeft;
            m_pageRect.Y = mEdgeTop;
            // Example: margins of 2.54 cm are 96 units each, so a media width of 794 leaves 794 -
            // 96 - 96 = 602.
            m_pageRect.Width = widthMM - mEdgeLeft - mEdgeRight;
            m_pageRect.Height = heightMM - mEdgeTop - mEdgeBottom;

            m_pageHeight = heightMM;
        }

        public void ResizePrintRect(Rectangle rect)
        {
            // Scale 0 has no fixed size, so the frame is hidden.
            if (Scale > 0)
            {
                //Calcu Scroll area at current scale
                double s = m_view.Transform.Matrix.M11;

                // s is the view's current x zoom factor. The frame is the page size in
                // millimetres, divided by 1000 and multiplied by Scale and s; a page 718 units
                // wide is about 190 mm, giving 190 at Scale 1000 and s = 1.
                rect.Width = PixelToMM(m_pageRect.Width) / 1000 * Scale * s;
                rect.Height = PixelToMM(m_pageRect.Height) / 1000 * Scale * s;

                rect.Visibility = Visibility.Visible;
            }
            else
                rect.Visibility = Visibility.Hidden;
        }

        public void Trans(double xgm, double ygm, double scale)
        {
            double xpix, ypix;
            Matrix m;
            double ratio;

            m = new Matrix();

            // Calcu move offset
            xpix = m_pageRect.X + m_pageRect.Width / 2;
            ypix = m_pageRect.Y + m_pageRect.Height / 2;

            // Translate moves the given drawing point onto the centre of the page rectangle, which
            // ScaleAt then keeps fixed.
            double dx = xpix - xgm;
            double dy = ypix - ygm;

            //execute Move
            m.Translate(dx, dy);

            //execute Scale (world-coord to page-coord)
            ratio = 1000 / scale / PixelToMM(1);
            // ratio is page units per drawing unit; at scale 1000 it is 1000 / 1000 / (25.4 / 96),
            // about 3.78.
            m.ScaleAt(ratio, ratio, xpix, ypix);

            //Erst hier muss negativ Multipliziert werden, Rechtsdrehung ist falsch
            m.M12 = -m.M12;
            m.M22 = -m.M22;
            m.OffsetY = m_pageHeight - m.OffsetY;

            // The flip is applied last, after Translate and ScaleAt: negating M12 and M22 and
            // reflecting OffsetY turns each resulting y into m_pageHeight - y.
            m_transform.Matrix = m;
        }

        public void Maxmize()
        {
            double ratio, scale;

            // ratio becomes the largest factor at which this rectangle still fits the page area in
            // both directions.
            var rt = GeomStruct.R0;

            //calcu ratio under cm
            ratio = Math.Min(m_pageRect.Width / rt.Width, m_pageRect.Height / rt.Height);

            //calcu 1cm print to  World
            scale = (1000 / ratio) / PixelToMM(1);

            // scale inverts Trans's ratio formula, so Trans gets exactly this ratio back and
            // centres the rectangle's midpoint on the page.
            double xGeo = (rt.Left + rt.Right) / 2;
            double yGeo = (rt.Top + rt.Bottom) / 2;

            //Trans matrix
            Trans(xGeo, yGeo, scale);
        }

        /// <summary>
        /// Maps the centre of GeomStruct.WinRect back through the inverted view transform, so the
        /// print is centred on what the view shows in its middle.
        /// </summary>
        public void Trans(double scale)
        {
            //Calcu Transform
            //logical coordinate to draw
            var p = m_view.Transform.Inverse.Transform(new Point(GeomStruct.WinRect.Width / 2, GeomStruct.WinRect.Height / 2));

            Trans(p.X, p.Y, scale);
        }
        public void Print()
        {
            XpsDocumentWriter xpsdw = PrintQueue.CreateXpsDocumentWriter(m_queue);

            // The canvas is reused and cleared before each print, and the clip keeps drawing
            // outside the margins off the page. PrepareDraw must come before Draw so the objects
            // are drawn with the print matrix onto this canvas.
            m_canvas.Clear();

            //Add selected area mask for redraw
            m_canvas.Visuals.Clip = new RectangleGeometry(m_pageRect);

            //using print transform and canvas
            GeomStruct.PrepareDraw(m_transform, m_canvas, m_pageRect);

            //Transform and Draw all objects from Base
            AxObjData.AxGeom.Draw();

            xpsdw.Write(m_canvas.Visuals);
        }

        /// <summary>
        /// 96 units per inch and 25.4 mm per inch, so 96 gives 25.4.
        /// </summary>
        public double PixelToMM(double px)
        {
            return px / 96 * 25.4;
        }

        public double CMToPixel(double cm)
        {
            return cm / 2.54 * 96;
        }
    }
}
