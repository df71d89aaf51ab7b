/*
 * Holds whether a project is open and drives its lifecycle through AxObjData and GlobalData.
 * Import and Open set the busy flag around their work. Open stores directory and name and marks
 * the project active before loading. If loading fails it calls Close, which resets that state and
 * clears the data.
 */
namespace Ipa
{
  public static class Project
  {
    static bool m_active;
    static Project() { m_active = false; }

    public static bool Active { get { return m_active; } }

    public static bool Import(string[] impFiles, string projDir, string projName)
    {
      GlobalData.SetBusy(true);
      bool ok = AxObjData.ImportFile(impFiles, projDir, projName);
      GlobalData.SetBusy(false);
      return ok;
    }

    public static bool Open(string projDir, string projName) 
    {
      GlobalData.SetBusy(true);
      GlobalData.ProjDir = projDir;
      GlobalData.ProjName = projName;
      m_active = true;
      AxObjData.InitProj(projDir, projName);
      bool ok = AxObjData.LoadData();
      if(!ok) Close();
      GlobalData.SetBusy(false);
      return ok;
    }

    public static void Close()
    { 
      m_active = false;
      AxObjData.Clear();
      GlobalData.ProjDir = "";
      GlobalData.ProjName = "";
      GlobalData.SetupWindow(typeof(Project));
    }

    public static void Delete() 
    { 
      AxObjData.DeleteFiles();
      IpaSys.DeleteAccess(GlobalData.ProjDir, GlobalData.ProjName);
    }
  }
}
