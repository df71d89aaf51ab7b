/*
 * Keeps the System.ipa settings file, whose directory is remembered in the DataPath value under a
 * registry key of the current user. When that value is empty or points to no file, the user is
 * asked for the file with a dialog. The file holds a Configue root with a LastAccess list of
 * recently used projects. Init must run first because it sets m_sysFile; each list method then
 * reloads the file into the static fields, edits it, and either saves it or drops it.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows;
using System.Xml.Linq;
using System.Collections.Generic;
using CydaTo;
using Microsoft.Win32;

namespace Ipa
{
    /// <summary>
    /// Benutzereinstellungen, jeweils auf Ebene eines Benutzers
    /// </summary>
    public static class IpaSys
    {
        private static string m_sysFile;
        private static XDocument m_xdSys;
        private static XElement m_xeConfig;
        public static void Init(string sysDir)
        {
            // A missing file is created at once with an empty LastAccess list.
            m_sysFile = sysDir + "\\System.ipa";
            if (!File.Exists(m_sysFile))
                CreateFile();
        }
        ////Systemdatei
        public static string GetSystem(out string file)
        {
            var path = "";
            var key = "BRAVADOR-A-Reader";
            var localMachine = Registry.CurrentUser;
            file = "";
            var regKey = localMachine.OpenSubKey(key);
            if (regKey == null)
                regKey = localMachine.CreateSubKey(key);
            if (regKey != null)
            {
                path = regKey.GetValue("DataPath", "").ToString();
                if (path != "")
                    file = path + "\\System.ipa";
                // When the stored directory is empty or lacks System.ipa, the directory of the
                // chosen file is saved. The key is reopened with write access because OpenSubKey
                // without a flag opens it read-only. If the dialog is cancelled, the stored path,
                // possibly empty, is returned unchanged.
                if (path == "" || !File.Exists(file))
                {
                    var fileDial = new OpenFileDialog();
                    fileDial.Title = "Wählen Sie den System-Ordner.";
                    bool? result = fileDial.ShowDialog();
                    if (result == true)
                    {
                        file = fileDial.FileName;
                        var fileI = new FileInfo(file);
                        path = fileI.DirectoryName;
                        regKey.Close();
                        regKey = localMachine.OpenSubKey(key, true);
                        regKey.SetValue("DataPath", path);
                        regKey.Flush();
                    }
                }
                regKey.Close();
            }
            else
                System.Windows.MessageBox.Show("Keiner Zugriff auf Windows-Regestry!");
            return path;
        }
        //Sichern Benutzereinstellungen
        public static void CreateFile()
        {
            m_xdSys = new XDocument();
            m_xeConfig = new XElement("Configue");
            m_xdSys.Add(m_xeConfig);
            m_xeConfig.Add(new XElement("LastAccess"));
            SaveFile();
        }
        public static bool OpenFile()
        {
            // Loading replaces any in-memory document, so changes that were not saved before are
            // discarded.
            m_xdSys = XDocument.Load(m_sysFile);
            m_xeConfig = m_xdSys.Root;
            return m_xdSys != null;
        }
        public static void SaveFile()
        {
            m_xdSys.Save(m_sysFile);
        }
        public static void CloseFile()
        {
            m_xdSys = null;
        }
        //Projekt, das als letztes bearbeitet worden ist
        public static XElement[] LoadAccess()
        {
            OpenFile();
            var lastAccess = IpaXml.Element(m_xeConfig, "LastAccess").Elements().ToArray();
            CloseFile();
            return lastAccess;
        }
        public static void SaveAccess(string projDir, string projName)
        {
            OpenFile();
            XElement projSel;
            XElement xe;
            xe = IpaXml.Element(m_xeConfig, "LastAccess");
            // If the newest entry already names this project, the file is left as it is. Otherwise
            // an older entry for the project is removed, so it appears only once.
            if (xe.HasElements)
            {
                projSel = xe.FirstNode as XElement;
                if (projSel.HasAttributes("Path;" + projDir, "Name;" + projName))
                {
                    CloseFile();
                    return;
                }
                projSel = xe.FindElement("Path;" + projDir, "Name;" + projName);
                if (projSel != null)
                    projSel.Remove();
            }
            xe.AddFirst(new XElement("Project",
                new XAttribute("Path", projDir),
                new XAttribute("Name", projName)));
            // The list holds at most 16 entries: with 16 stored, adding a new project makes 17,
            // and the oldest, last entry is removed.
            if (xe.Elements().Count() > 16)
            {
                projSel = xe.Elements().Last();
                projSel.Remove();
            }
            SaveFile();
        }
        public static void DeleteAccess(string projDir, string projName)
        {
            OpenFile();
            XElement xe = IpaXml.Element(m_xeConfig, "LastAccess").FindElement("Path;" + projDir, "Name;" + projName);
            // The file is written only when an entry was actually removed.
            if (xe != null)
            {
                xe.Remove();
                SaveFile();
            }
            else
                CloseFile();
        }
    }
}
