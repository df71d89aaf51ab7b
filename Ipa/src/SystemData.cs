/*
 * Keeps the system parameter XML document in memory for the whole process. The static constructor
 * loads it from GlobalData.SysParFile on first use, or else creates and saves a new file with an
 * empty System_Parameter root. Readers query the document, and SaveXmlFile writes it back to the
 * same path.
 */
using System;
using System.IO;
using System.Xml.Linq;

namespace Ipa
{
    public static class SystemData
    {
        private static XDocument m_xdPar;
        private static String m_parFile;

        static SystemData()
        {
            InitDataFile();
        }

        public static void SaveXmlFile()
        {
            m_xdPar.Save(m_parFile);
        }

        public static void InitDataFile()
        {
            m_parFile = GlobalData.SysParFile;
            if (File.Exists(m_parFile))
            {
                m_xdPar = XDocument.Load(m_parFile);
            }
            else
            {
                CreateDataFile(m_parFile);
            }
        }

        public static void CreateDataFile(string sfile)
        {
            m_xdPar = new XDocument(new XElement("System_Parameter"));
            m_xdPar.Save(sfile);
        }

        /// <summary>
        /// Falls back to ETRS89_UTM32 when the Koordinatenreferenzsystem element or its Projekt
        /// child is missing; otherwise the KooSys attribute is read through Alkis.Attribute.
        /// </summary>
        public static String GetProjKooSys()
        {
            String kooSys = "ETRS89_UTM32";
            XElement elem = m_xdPar.Root.Element("Koordinatenreferenzsystem");
            if (elem != null)
            {
                XElement elemProj = elem.Element("Projekt");
                if (elemProj != null)
                {
                    kooSys = Alkis.Attribute(elemProj, "KooSys");
                }
            }
            return kooSys;
        }
    }
}
