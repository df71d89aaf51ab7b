/*
 * Runs the application as a command-line tool: the first argument picks a job group, the second a
 * function within it, and any further arguments are passed on as parameters. Application_Startup
 * splits the arguments and dispatches to one Execute method per group. Each Execute method matches
 * the function name and calls the matching PDF, image, window, LandXML, FxXML or export type.
 * Errors, including exceptions these calls throw, are shown in a message box and make the process
 * exit with code 1; success exits with 0.
 */
using System;
using System.Windows;

namespace VallaRia
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        //------------------------------------------------------
        //------ Entry point for command line operation --------
        //------------------------------------------------------
        void Application_Startup(object sender, StartupEventArgs e)
        {

            // Becomes the process exit code: true maps to 0 and false to 1 once dispatch finishes
            // or fails.
            bool bRet = true;

            // Exceptions from any Execute method, such as a parameter index beyond the supplied
            // arguments or a number that will not parse, land in the catch below, so every path
            // still reaches Shutdown.
            try
            {
                //for command line operation

                if (e.Args.Length <= 1)
                {
                    System.Windows.MessageBox.Show("Class and function are necessary!");
                    bRet = false;
                }
                else
                {
                    // Everything after the class and function names becomes the parameter array;
                    // for example, "PDF Combine a b" gives nPars 2 and pars ["a", "b"].
                    int nPars = e.Args.Length - 2;
                    string strCls = e.Args[0];
                    string strFunc = e.Args[1];
                    string[] pars = new string[nPars];

                    for (int i = 0; i < nPars; i++)
                    {
                        pars[i] = e.Args[i + 2];
                    }

                    // Class names match case-sensitively, except that LandXML and FxXML also
                    // accept their all-caps spelling.
                    switch (strCls)
                    {

                        case "PDF":
                            bRet = ExecutePdf(strCls, strFunc, pars);
                            break;

                        case "Image":
                            bRet = ExecuteImage(strCls, strFunc, pars);
                            break;

                        case "Graphics":
                            bRet = ExecuteGraph(strCls, strFunc, pars);
                            break;

                        case "LandXML":
                        case "LANDXML":
                            bRet = ExecuteLandXml(strCls, strFunc, pars);
                            break;

                        case "FxXML":
                        case "FXXML":
                            bRet = ExecuteFxXml(strCls, strFunc, pars);
                            break;

                        case "ExportXml":
                            bRet = ExecuteExportXml(strCls, strFunc, pars);
                            break;

                        default:
                            System.Windows.MessageBox.Show("The class '" + strCls + "' is not defined!");
                            bRet = false;
                            break;
                    }

                }
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(ex.Message);
                bRet = false;
            }

            // Shutdown is called explicitly because the job runs inside the startup handler, and
            // this ends the application with the exit code.
            int code = (bRet == true) ? 0 : 1;
            Shutdown(code);
        }

        //------------------------------------------------------
        //------ Entry function for PDF related job ------------
        //------------------------------------------------------
        private bool ExecutePdf(string cls, string func, string[] pars)
        {

            bool bRet = true;

            // Save reads four parameters and Combine reads two; fewer throws and is reported by
            // Application_Startup.
            switch (func)
            {
                case "Save":
                    int num;
                    // The parse result is discarded, so a non-numeric third parameter passes 0 to
                    // SavePdfs instead of failing.
                    _ = int.TryParse(pars[2], out num);
                    bRet = BravadorPdf.SavePdfs(pars[0], pars[1], num, pars[3]);
                    break;
                case "Combine":
                    bRet = BravadorPdf.CombinePdfs(pars[0], pars[1]);
                    break;

                default:
                    System.Windows.MessageBox.Show("The Function '" + func + "' for the class '" + cls + "' is not defined!");
                    bRet = false;
                    break;
            }

            return bRet;
        }

        //------------------------------------------------------
        //------ Entry function for Image ------------
        //------------------------------------------------------
        private bool ExecuteImage(string cls, string func, string[] pars)
        {

            bool bRet = true;

            // Only "Normal" is accepted, case-sensitively; bRet stays true after Normalize because
            // nothing is taken from that call.
            if (func == "Normal")
            {
                // Unlike the PDF Save count, this uses Parse, so a malformed threshold throws and
                // is reported by the startup handler.
                double thr = double.Parse(pars[2]);
                TransImage.Normalize(pars[0], pars[1], thr);
            }
            else
            {
                System.Windows.MessageBox.Show("The Function '" + func + "' for the class '" + cls + "' is not defined!");
                bRet = false;
            }

            return bRet;
        }

        //------------------------------------------------------
        //------ Entry function for Graphics ------------
        //------------------------------------------------------
        private bool ExecuteGraph(string cls, string func, string[] pars)
        {

            bool bRet = true;

            switch (func)
            {
                case "Digit":
                    // ShowDialog blocks until the window is closed, so the process stays alive for
                    // the user's session and then exits with 0.
                    DigitMap Dwin = new DigitMap(pars[0]);
                    Dwin.ShowDialog();
                    break;
                case "GeoRef":
                    GeoRef Gwin = new GeoRef(pars[0]);
                    Gwin.ShowDialog();
                    break;

                default:
                    System.Windows.MessageBox.Show("The Function '" + func + "' for the class '" + cls + "' is not defined!");
                    bRet = false;
                    break;
            }

            return bRet;
        }

        //------------------------------------------------------
        //------ Entry function for Land XML ------------
        //------------------------------------------------------
        private bool ExecuteLandXml(string cls, string func, string[] pars)
        {

            bool bRet = true;

            // Upper-casing makes the function name case-insensitive, so "obs" and "Obs" both reach
            // the OBS case.
            func = func.ToUpper();

            switch (func)
            {

                case "OBS":

                    var lxml = new LandXmlObs();

                    if (lxml.Open(pars[0], pars[1]))
                    {
                        lxml.Read();
                    }
                    else
                    {
                        bRet = false;
                    }
                    // Close is called whether or not Open succeeded, and runs before the method
                    // returns.
                    lxml.Close();

                    break;

                default:
                    System.Windows.MessageBox.Show("The Function '" + func + "' for the class '" + cls + "' is not defined!");
                    bRet = false;
                    break;
            }

            return bRet;
        }

        //------------------------------------------------------
        //------ Entry function for FxXml Importing ------------
        //------------------------------------------------------
        private bool ExecuteFxXml(string cls, string func, string[] pars)
        {
            bool bRet = true;

            // The last two parameters are always passed to Open, and the leading ones are
            // attribute definitions; for example, four parameters [a1, a2, p, q] give nAdcs 2,
            // SetAttrDefs over pars[0] and pars[1], and Open(p, q).
            int nAdcs = pars.Length - 2;

            func = func.ToUpper();

            switch (func)
            {
                case "OBS":

                    {
                        // Each case wraps its body in braces because both cases declare a local
                        // named lxml, and switch sections otherwise share one scope.
                        var lxml = new FxXmlObs();

                        // With exactly two parameters nAdcs is 0 and attribute definitions are
                        // skipped; with fewer than two, pars[nAdcs] is out of range and throws to
                        // the caller.
                        if (nAdcs > 0)
                        {
                            lxml.SetAttrDefs(pars, 0, nAdcs, lxml.m_fieldAttrs);
                        }

                        if (lxml.Open(pars[nAdcs], pars[nAdcs + 1]))
                        {
                            lxml.Read();
                        }
                        else
                        {
                            bRet = false;
                        }

                        lxml.Close();
                    }
                    break;

                case "KOO":
                    {
                        // Follows the same sequence as the OBS case, using the point reader type
                        // instead of the observation reader.
                        var lxml = new FxXmlPnt();

                        if (nAdcs > 0)
                        {
                            lxml.SetAttrDefs(pars, 0, nAdcs, lxml.m_fieldAttrs);
                        }

                        if (lxml.Open(pars[nAdcs], pars[nAdcs + 1]))
                        {
                            lxml.Read();
                        }
                        else
                        {
                            bRet = false;
                        }

                        lxml.Close();
                    }
                    break;

                default:
                    System.Windows.MessageBox.Show("The Function '" + func + "' for the class '" + cls + "' is not defined!");
                    bRet = false;
                    break;
            }

            return bRet;
        }

        //------------------------------------------------------
        //------ Entry function for FxXML Exporting ------------
        //------------------------------------------------------
        private bool ExecuteExportXml(string cls, string func, string[] pars)
        {

            bool bRet = true;

            switch (func)
            {

                case "GeoMapper":

                    {
                        // The first three parameters configure the exporter and the fourth goes to
                        // Export, so this case needs four parameters and returns true once Export
                        // returns without throwing.
                        var xml = new GeoMapperXml(pars[0], pars[1], pars[2]);

                        xml.Export(pars[3]);
                    }


                    break;

                default:
                    System.Windows.MessageBox.Show("The Function '" + func + "' for the class '" + cls + "' is not defined!");
                    bRet = false;
                    break;
            }

            return bRet;

        }

    }
}
