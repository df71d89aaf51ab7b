/*
 * Connects the project menu to Project: opening a .geo file, importing NAS files into a new
 * project, deleting, closing, and a list of recently used projects. Each recent entry carries
 * directory and name in its Tag. OpenProj records a successful open in the access list and
 * rebuilds that list, so the newest entry appears at once.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;
using Microsoft.Win32;
using CydaTo;

namespace Ipa
{
  public class ProjectAdmin
  {
    MenuItem m_miFileLastAccess;

    public ProjectAdmin() 
    { 
      ProjectMenu.miOpen.Click += miOpen_Click;
      ProjectMenu.miImport.Click += miImport_Click;
      ProjectMenu.miDelete.Click += miDelete_Click;
      ProjectMenu.miClose.Click += miClose_Click;
      m_miFileLastAccess = ProjectMenu.miLast;
      AddLastAccess();
    }

    private void AddLastAccess()
    {
      int i = 0;
      string projDir, projName;
      MenuItem mi;
      XElement[] xel = IpaSys.LoadAccess();
      m_miFileLastAccess.Items.Clear();
      foreach(XElement pe in xel)
      {
        projDir = IpaXml.Attribute(pe, "Path").Value;
        projName = IpaXml.Attribute(pe, "Name").Value;
        mi = new MenuItem();
        // Entries are numbered from 1 in load order, e.g. "1.  name". The Tag keeps
        // "directory;name" for miOpenLast_Click to split.
        mi.Header = string.Format("{0:}.  {1}", ++i, projName);
        mi.Tag = projDir + ";" + projName;
        mi.Click += miOpenLast_Click;
        m_miFileLastAccess.Items.Add(mi);
      }
    }

    private void miOpen_Click(object sender, RoutedEventArgs e)
    {
      OpenFileDialog dlg = new OpenFileDialog();
      dlg.Title = "Wählen Sie die GEO-Datei.";
      dlg.Filter = "Geo-Datei|*.geo";
      if(dlg.ShowDialog() == true)
      {
        FileInfo fi = new FileInfo(dlg.FileName);
        OpenProj(fi.DirectoryName, fi.Name.SubtractFileExt());
      }
    }

    private void miOpenLast_Click(object sender, RoutedEventArgs e)
    {
      string[] tag = ((e.Source as MenuItem).Tag as string).Split(';');
      string projDir = tag[0];
      string projName = tag[1];
      // The project may have been moved or deleted since it was recorded, so the .geo file is
      // checked before opening.
      if(File.Exists(projDir + "\\" + projName + ".geo"))
        OpenProj(projDir, projName);
      else
        MessageBox.Show("Das Projekt existiert nicht mehr!");
    }

    private void miImport_Click(object sender, RoutedEventArgs e)
    {
      OpenFileDialog dlgIn = new OpenFileDialog();
      dlgIn.Title = "Wählen Sie die NAS-Datei.";
      dlgIn.Filter = "NAS-Datei|*.xml";
      dlgIn.Multiselect = true;
      if(dlgIn.ShowDialog() == true)
      {
        SaveFileDialog dlgOut = new SaveFileDialog();
        FileInfo fi = new FileInfo(dlgIn.FileName);
        dlgOut.Title = "Speichern unter";
        dlgOut.InitialDirectory = fi.DirectoryName;
        // When several NAS files are selected, FileName is the first one, and it supplies the
        // default folder and project name.
        dlgOut.FileName = fi.Name.SubtractFileExt() + ".geo";
        if(dlgOut.ShowDialog() == true)
        {
          fi = new FileInfo(dlgOut.FileName);
          string projDir = fi.DirectoryName;
          string projName = fi.Name.SubtractFileExt();
          if(Project.Import(dlgIn.FileNames, projDir, projName))
            OpenProj(projDir, projName);
        }
      }
    }

    private void miDelete_Click(object sender, RoutedEventArgs e)
    {
      if(IpaMessage.ConfirmYesNo("Wollen Sie das Projekt wirklich löschen?"))
      {
        // Delete has to run before Close because it reads GlobalData.ProjDir and ProjName, which
        // Close resets to empty.
        Project.Delete();
        Project.Close();
        AddLastAccess();
        ProjectMenu.SetState(ProjectState.None);
      }
    }

    private void miClose_Click(object sender, RoutedEventArgs e)
    {
      if(Project.Active)
      {
        Project.Close();
        ProjectMenu.SetState(ProjectState.None);
      }
    }

    public bool OpenProj(string projDir, string projName)
    {
      bool ok = Project.Open(projDir, projName);
      if(ok) 
      {
        IpaSys.SaveAccess(projDir, projName);
        GlobalData.SetupWindow(typeof(Project));
        AddLastAccess();
        ProjectMenu.SetState(ProjectState.Open);
      }
      return ok;
    }
  }
}
