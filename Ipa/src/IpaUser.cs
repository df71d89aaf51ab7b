/*
 * Keeps per-user settings in an XML file at GlobalData.UserFile, which the static constructor
 * loads or creates on first use of IpaUser. The root User element carries the user name and a
 * LastAccess list of project names kept newest first. The name comes from the file, or from
 * Environment.UserName for a new file. Every change to that list is saved to disk at once.
 * ProjGroupData and ProjectData are plain holders, and ProjectData reads and writes a Project
 * element with Name, Bez and KooSys attributes.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows;
using System.Xml.Linq;
using System.Collections.Generic;
using CydaTo;

namespace Ipa
{
    /// <summary>
    /// Benutzereinstellungen, jeweils auf Ebene eines Benutzers
    /// </summary>
    public static class IpaUser
    {
        private static XDocument m_xdUser;
        private static String m_userFile;
        private static String m_user;
        static IpaUser()
        {
            InitDataFile();
        }
        public static void SaveXmlFile()
        {
            m_xdUser.Save(m_userFile);
        }
        //Alle Benutzereinstellungen
        public static void InitDataFile()
        {
            m_userFile = GlobalData.UserFile;
            if (File.Exists(m_userFile))
            {
                m_xdUser = XDocument.Load(m_userFile);
                m_user = Alkis.Attribute(m_xdUser.Root, "Name");
            }
            else
                CreateDataFile(m_userFile);
        }
        public static void CreateDataFile(string sfile)
        {
            m_user = Environment.UserName;
            // The new document starts with an empty LastAccess list and is saved immediately to
            // the given path.
            var xeUser = new XElement("User", new XAttribute("Name", m_user));
            m_xdUser = new XDocument(xeUser);
            xeUser.Add(new XElement("LastAccess"));
            m_xdUser.Save(sfile);
        }
        //Die letzten Zugriffe der Projekte laden 
        public static IEnumerable<XElement> LoadLastAccess()
        {
            return Alkis.Element(m_xdUser.Root, "LastAccess").Elements();
        }
        //Die letzten Zugriffe der Projekte sichern 
        public static void AddAccess(string projName)
        {
            XElement tbl;
            XElement projSel = null;
            tbl = Alkis.Element(m_xdUser.Root, "LastAccess");
            // The existing entry for the name is looked up before the new one is added first. That
            // older entry is then removed, so a project moves to the top instead of appearing
            // twice.
            foreach (var attr in tbl.Elements())
            {
                if (Alkis.Attribute(attr, "Name") == projName)
                {
                    projSel = attr;
                    break;
                }
            }
            tbl.AddFirst(new XElement("Project", new XAttribute("Name", projName)));
            if(projSel != null)
                projSel.Remove();
            else if (tbl.Elements().Count() > 8)
            {
                tbl = tbl.Elements().Last();
                tbl.Remove();
            }
            SaveXmlFile();
        }
        /// <summary>
        /// Die letzten Zugriffe der Projekte löschen 
        /// </summary>
        /// <param name="projName"></param>
        public static void DeleteAccess(string projName)
        {
            XElement projSel = null;
            foreach (var attr in Alkis.Element(m_xdUser.Root, "LastAccess").Elements())
            {
                if (Alkis.Attribute(attr, "Name") == projName)
                {
                    projSel = attr;
                    break;
                }
            }
            // Nothing is saved when no entry has the name.
            if (projSel != null)
            {
                projSel.Remove();
                SaveXmlFile();
            }
        }
    }
    public class ProjGroupData
    {
        public string m_groupName;
        public ProjGroupData(string name)
        {
            m_groupName = name;
        }
        public string Gruppenname
        {
            set
            {
                m_groupName = value;
            }
            get
            {
                return m_groupName;
            }
        }
    }
    public class ProjectData
    {
        private string m_projName;
        private string m_projDesc;
        private string m_kooSys;
        public ProjectData(string name, string desc)
        {
            m_projName = name;
            m_projDesc = desc;
            m_kooSys = "";
        }
        /// <summary>
        /// All three fields come from the element's Name, Bez and KooSys attributes through
        /// FromXml.
        /// </summary>
        public ProjectData(XElement xeData)
        {
            FromXml(xeData);
        }
        public string ProjKenn
        {
            set
            {
                m_projName = value;
            }
            get { return m_projName; }
        }
        public string ProjBez
        {
            set
            {
                m_projDesc = value;
            }
            get { return m_projDesc; }
        }
        public string KooSys
        {
            set
            {
                m_kooSys = value;
            }
            get { return m_kooSys; }
        }
        public void FromXml(XElement xeData)
        {
            m_projName = Alkis.Attribute(xeData, "Name");
            m_projDesc = Alkis.Attribute(xeData, "Bez");
            m_kooSys = Alkis.Attribute(xeData, "KooSys");
        }
        public XElement ToXml()
        {
            // XAttribute rejects a null value, so all three fields must be non-null when ToXml is
            // called. The two-argument constructor sets KooSys to an empty string for this reason.
            return new XElement("Project",
                new XAttribute("Name", m_projName),
                new XAttribute("Bez", m_projDesc),
                new XAttribute("KooSys", m_kooSys));
        }
    }
}
