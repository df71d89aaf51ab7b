/*
 * Handles application startup: when at least five command-line arguments are given, they go to
 * GlobalData.InitStart, then GlobalData.Init runs, and the resulting start code picks between
 * importing files, deleting a project or opening the main window. Import and delete run without a
 * window and shut the application down. Otherwise IpaReaderMain.xaml becomes the StartupUri.
 * Unhandled exceptions on the UI thread show only the exception's type name.
 */
using System;
using System.Windows.Forms;

namespace Ipa
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : System.Windows.Application
    {
        protected override void OnStartup(System.Windows.StartupEventArgs e)
        {
            base.OnStartup(e);

            // Enables Windows Forms visual styles so any Forms controls or dialogs shown from this
            // WPF application use the themed look.
            System.Windows.Forms.Application.EnableVisualStyles();
        }

        private void Application_Startup(object sender, System.Windows.StartupEventArgs e)
        {
            bool WindowEnable = true;
            int iShutDownOpt = 1;

            // If InitStart throws, its message is shown but WindowEnable stays true, so Init still
            // runs and startup continues.
            try
            {
                if (e.Args.Length >= 5)
                {
                    WindowEnable = GlobalData.InitStart(e.Args[0], e.Args[1], e.Args[2], e.Args[3], e.Args[4]);
                }
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(ex.Message);
            }

            if (WindowEnable)
            {
                WindowEnable = GlobalData.Init();
            }

            if (WindowEnable && GlobalData.StartCode == AppStartCode.ImportFile)
            {
                int i;
                string BasePath = ""; 
                // The sixth argument is a semicolon-separated list: the first entry is a full path
                // whose directory becomes the base for every later entry, e.g. "C:\a\x.txt;y.txt"
                // yields "C:\a\x.txt" and "C:\a\y.txt".
                string[] files = e.Args[5].Split(';');
                for (i = 0; i < files.Length; i++)
                {
                    if (i == 0)
                    {
                        System.IO.FileInfo SrcFi = new System.IO.FileInfo(files[0]);
                        BasePath = SrcFi.DirectoryName;
                    }
                    else
                    {
                        files[i] = BasePath + "\\" + files[i];
                    }
                }
                Project.Import(files, GlobalData.ProjDir, GlobalData.ProjName);
                WindowEnable = false;
                iShutDownOpt = 0;
            }

            if (WindowEnable && GlobalData.StartCode == AppStartCode.DeleteFile)
            {
                // Deletes the project's files and its entry in the recent list, as Datei › Löschen.
                AxObjData.InitProj(GlobalData.ProjDir, GlobalData.ProjName);
                Project.Delete();
                WindowEnable = false;
                iShutDownOpt = 0;
            }

            if (WindowEnable)
            {
                StartupUri = new System.Uri("IpaReaderMain.xaml", UriKind.Relative);
            }
            else
            {
                // Exit code is 0 after an import or a deletion, and 1 when either initialisation
                // returned false.
                Shutdown(iShutDownOpt);
            }
        }

        /// <summary>
        /// WPFのGUIスレッドで使われる未処理例外ハンドラ
        /// 未処理の場合はこのメソッドに処理が移ります
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void App_DispatcherUnhandledException(object sender, System.Windows.Threading.DispatcherUnhandledExceptionEventArgs e)
        {
            System.Windows.MessageBox.Show(e.Exception.GetType().ToString());
        }
    }

}
