using CydaTo;
using System;
using System.Diagnostics;
using System.IO;
using System.Windows;
using System.Windows.Input;


namespace Ipa
{
    /// <summary>
    /// Globale Daten
    /// </summary>
    public static class GlobalData
    {
        /// <summary>
        /// Starts as true. InitStart and Init may set it to false.
        /// </summary>
        public static bool IsReady; // ist Start fehlerfrei gelaufen?
        public static AppStartCode StartCode; // Start-Code von der Übergabeart
        public static string ExeDir; // exe-Verzeichnis
        public static string SysDir; // Sys-Verzeichnis von der Startübergabe
        public static string UserDir; // User-Verzeichnis von der Startübergabe
        public static string ProjDir; // WorkFlow-Dir von der .ipa-Datei
        public static string ProjName; // WorkFlow-Name
        public static string UserName; // User-Name von der Startübergabe
        public static AlkisSelect AkSel;
        public static string KooSys;
        public static bool KooSysSeted;
        public static System.Windows.Forms.PropertyGrid PropGrid;
        public static IpaReaderMain m_ipam;

        private static bool m_isBusy;

        // Statusvariable zur Kommunikation mit den 
        // Kindfenstern der Applikation

        public static PrintData m_print;

        /// <summary>
        /// Konstruktor
        /// </summary>
        static GlobalData()
        {
            // Empty strings mean "not given". Init and UserParFile test for exactly "".
            SysDir = ""; UserDir = ""; ProjDir = ""; ProjName = ""; UserName = "";
            StartCode = AppStartCode.None;
            m_ipam = null;
            m_print = null;
            IsReady = true;
            m_isBusy = false;
        }

        /// <summary>
        /// Initialisiert die Sys- und User-Verzeichnis sowie den Startcode aus den
        /// Übergabeparametern sowie IsReady.
        /// Die Parameter werden aus OnStartup in App.cs im Code:
        /// 
        ///         GlobalData.InitStart(e.Args[0], // Start-Datei
        ///                              e.Args[1], // Ipa-Daten
        ///                              e.Args[2], // User-Daten
        ///                              e.Args[3], // User-Name
        ///                              e.Args[4]); // Aufrufcode
        ///                              
        /// übergeben.
        /// 
        /// </summary>
        /// <param name="fileName">Ipa-Projektdatei für Reader ist eine Ipa-Datei</param>
        /// <param name="sysDir">für die Pt-Daten und Ipa_Daten</param>
        /// <param name="userDir">für die userdaten die im Userverzeichnis liegen</param>
        /// <param name="userName">Benutzername</param>
        /// <param name="code">Aufrufcode</param>
        /// <returns></returns>
        public static bool InitStart(string fileName, string sysDir, string userDir, string userName, string code)
        {
            FileInfo info = new FileInfo(fileName); // Projektdatei
            if (!Enum.TryParse<AppStartCode>(code, out StartCode) || StartCode == AppStartCode.None)
                IsReady = false;
            else
            {
                string name = info.Name;
                SysDir = sysDir; UserDir = userDir; UserName = userName;
                ProjDir = info.DirectoryName;

                // Only the last extension is removed: "proj.v1.ipa" gives "proj.v1". A leading dot
                // (index 0) leaves the name unchanged.
                int indx = name.LastIndexOf('.');
                if (indx > 0)
                    name = name.Substring(0, indx);
                ProjName = name;
            }

            return IsReady;
        }

        /// <summary>
        /// Initialisieren der Werte, Klassen, Dateien die ohne Start eine bestimmte Reihenfolge der Initialisierung brauchen.
        /// </summary>
        /// <returns></returns>
        public static bool Init()
        {
            if (SysDir == "")
               SysDir = @"C:\E_D\Ipa_Data";  // Für Alleintest

            IsReady = CheckFiles();
            if (IsReady)
            {
                ExeDir = Path.GetDirectoryName(Process.GetCurrentProcess().MainModule.FileName);
                IpaSys.Init(SysDir);
                SigData.LoadData();
                AkSel = new AlkisSelect();
            }
            return IsReady;
        }

        /// <summary>
        /// Initialisiert die m_ipam-Variable.
        ///
        /// Da neue Fenster, dass mit Windows erzeugt werden, erhalten das Mainwindow als Owner.
        /// Dieses Mainwindow erhält sich als auch die Source über AppWindow und Application Current...
        /// 
        /// Alle erzeugten Fenster in BRAVADOR-A-Reader werden in der Property SetupWindow eingestellt.
        /// 
        /// </summary>
        /// <param name="source">von welcher Klasse wird das Fenster <see cref="Window"/> benutzt</param>
        public static void SetupWindow(Type source)
        {
            m_ipam = Application.Current.MainWindow as IpaReaderMain;
            m_ipam.SetupWindow(source);
        }

        #region File properties

        /// <summary>
        /// User-File property
        /// </summary>
        public static string UserFile
        {
            get { return SysDir + @"\Users\" + Environment.UserName + ".ipa"; }
        }

        /// <summary>
        /// Property SysParFile: lokal
        /// </summary>
        public static string SysParFile
        {
            get { return SysDir + @"\Ipa_SysPar.xml"; }        // C:\E_D
        }

        /// <summary>
        /// Property UserParFile: lokal
        /// </summary>
        public static string UserParFile
        {
            // A per-user file in UserDir is used only when both UserDir and UserName were given at
            // startup. Otherwise the shared file in SysDir is used.
            get
            {
                string parFile = SysDir + @"\Ipa_UserPar.xml";
                if (UserDir != "" && UserName != "")
                    parFile = UserDir + "\\" + UserName + "_ipa.xml";
                return parFile;
            }
        }   // C:\E_D

        /// <summary>
        /// Prüft, ob alle benötigten Systemdateien vorhanden sind.
        /// </summary>
        /// <returns>true, wenn alle Dateien gefunden wurden</returns>
        public static bool CheckFiles()
        {
            // Ipa_Resources.xml, Ipa_DataStyle.xml, Ipa_Format.xml and the other data files are
            // not checked here.
            string[] files = { "Ipa_Struct.xml", "Ipa_Select.xml", "Ipa_ObjektDef.xml", "Ipa_GraphStyle.xml", "SigArea.dat","SigArea.inx","SigLine.dat","SigLine.inx","SigSymbol.dat","SigSymbol.inx","SigText.dat","SigText.inx"  };
            string msg = "";
            bool bOK = true;

            foreach (string file in files)
                if (!File.Exists(SysDir + "\\" + file))
                    msg += file + "\n";
            if (msg != "")
            {
                msg = "Fogende Dateien im Ordner '" + SysDir + "' konnten nicht gefunden werden:\n\n" + msg;
                MessageBox.Show(msg);
                bOK = false;
            }
            return bOK;
        }

        /// <summary>
        /// Property AlkisDefFile: lokal
        /// </summary>
        public static string AlkisDefFile
        {
            get { return SysDir + @"\Ipa_Struct.xml"; }
        }
        /// <summary>
        /// Property AlkisSelectFile:
        /// </summary>
        public static string AlkisSelectFile
        {
            get { return SysDir + @"\Ipa_Select.xml"; }       // C:\E_D
        }
        /// <summary>
        /// Property ObjectDefFile: lokal
        /// </summary>
        public static string ObjectDefFile
        {
            get { return SysDir + @"\Ipa_ObjektDef.xml"; }   // C:\E_D
        }
        /// <summary>
        /// Property GraphStyleFile: lokal
        /// </summary>
        public static string GraphStyleFile
        {
            get { return SysDir + @"\Ipa_GraphStyle.xml"; }
        }                // C:\E_D
        /// <summary>
        /// Property ResourcesFile: lokal
        /// </summary>
        public static string ResourcesFile
        {
            get { return SysDir + @"\Ipa_Resources.xml"; }
        }                // C:\E_D
        /// <summary>
        /// Property DataStyleFile: lokal
        /// </summary>
        public static string DataStyleFile
        {
            get { return SysDir + @"\Ipa_DataStyle.xml"; }
        }                // C:\E_D
        /// <summary>
        /// Property FormatFile: lokal
        /// </summary>
        public static string FormatFile
        {
            get { return SysDir + @"\Ipa_Format.xml"; }
        }                   // C:\E_D

        /// <summary>
        /// Property PointDataDir: lokal
        /// </summary>
        /// <returns>Verzeichnis</returns>
        public static string PointDataDir
        {
            get { return SysDir; }
        }                        // C:\E_D

        /// <summary>
        /// Property ProjFlowFile: lokal
        /// </summary>
        public static string ProjFlowFile
        {
            get { return SysDir + @"\ProjFlow.xml"; }
        }  // C:\E_D
        /// <summary>
        /// Property AxObjDataFile: lokal
        /// </summary>
        public static string AxObjDataFile
        {
            get { return SysDir + @"\AxObj_Data.xml"; }
        }   // C:\E_D
        /// <summary>
        /// Property ImageDataFile: lokal
        /// </summary>
        public static string ImageDataFile
        {
            get { return SysDir + @"\Image_Data.xml"; }
        }   // C:\E_D
        /// <summary>
        /// Property ImageDataDir: lokal
        /// </summary>
        public static string ImageDataDir
        {
            get { return SysDir + @"\Images"; }
        }           // C:\E_D

        #endregion

        /// <summary>
        /// busy-Bit
        /// </summary>
        /// <param name="isBusy"></param>
        public static void SetBusy(bool isBusy)
        {
            m_isBusy = isBusy;
            if (m_isBusy)
                Mouse.OverrideCursor = Cursors.Wait;
            else
                Mouse.OverrideCursor = null;
        }

        public static bool IsBusy
        {
            get { return m_isBusy; }
        }

        /// <summary>
        /// Zeigt unbekannten Fehler.
        /// </summary>
        /// <param name="err">ruft der Fehler</param>
        public static void ShowUnkownError(string err)
        {
            if (MessageBox.Show(err + "\n\nWollen Sie das Programm beenden?",
                "BRAVADOR-A / Unbekannter Fehler",
                System.Windows.MessageBoxButton.YesNo) == System.Windows.MessageBoxResult.Yes)
                throw new Exception("Beenden");
        }

        /// <summary>
        /// Positioniert die übergebene Form in Bezug auf die
        /// Graphik linksobere Ecke
        /// </summary>
        /// <param name="form">zu positionierende Form</param>
        public static void PosToGraph(System.Windows.Forms.Form form)
        {
            var dlgPos = (Application.Current.MainWindow.FindName("ipGraph") as FrameworkElement).PointToScreen(new Point(0, 0));
            form.Location = new System.Drawing.Point((int)dlgPos.X + 5, (int)dlgPos.Y + 25);
        }

        /// <summary>
        /// Positioniert das übergebene Fenster in Bezug auf die
        /// Graphik linksobere Ecke
        /// </summary>
        /// <param name="wnd">zu positionierendes Fenster</param>
        public static void PosToGraph(System.Windows.Window wnd)
        {
            // Here the offset (5, 25) is converted together with the point, so with a DPI scale it
            // differs from the Forms overload. Left and Top are set from screen coordinates as
            // they are.
            var dlgPos = (Application.Current.MainWindow.FindName("ipGraph") as FrameworkElement).PointToScreen(new Point(5, 25));
            wnd.Left = dlgPos.X;
            wnd.Top = dlgPos.Y;
        }
    }
}
