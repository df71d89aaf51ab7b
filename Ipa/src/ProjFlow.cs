/*
 * Hands out project-wide identifiers. Object ids come from a counter stored in an XML flow file;
 * short GML ids come from a counter kept only in memory. The static constructor loads the counter
 * from the file named by GlobalData.ProjFlowFile, or creates that file with the counter at 0. Each
 * NextOid read increments the counter and saves the file at once.
 */
using System;
using System.IO;
using System.Xml.Linq;

namespace Ipa
{
    //################################################################################################################################

    public static class ProjFlow
    {
        static XDocument m_xdFlow;
        static int m_oidNo;
        static int m_gmlNo;

        static ProjFlow()
        {
            m_oidNo = 0;
            m_gmlNo = 0;
            InitFlowFile();
        }

        public static void InitFlowFile()
        {
            string flowFile = GlobalData.ProjFlowFile;
            if (File.Exists(flowFile))
            {
                m_xdFlow = XDocument.Load(flowFile);
                XElement xe = m_xdFlow.Root.Element("OidNo");
                if (xe != null)
                {
                    // A non-integer OidNo value makes int.Parse throw; a missing OidNo element
                    // leaves the counter at 0.
                    m_oidNo = int.Parse(xe.Value.ToString());
                }
            }
            else
            {
                CreateDataFile(flowFile);
            }
        }
    
        public static void CreateDataFile(string sfile)
        {
            XElement root = new XElement("Project_Flow");
            // A new file starts with the current counter, which is 0 when the file is first
            // created.
            root.Add(new XElement("OidNo", m_oidNo));

            m_xdFlow = new XDocument(root);
            m_xdFlow.Save(sfile);
        }

        static void SaveFlowFile()
        {
            m_xdFlow.Save(GlobalData.ProjFlowFile);
        }

        //#############################################################################################

        static public string NextOid
        {
            get
            {
                // Reading this property has side effects: the counter goes up and the file is
                // saved. For example, counter 41 becomes 42 and the property returns "DE_00000"
                // followed by "00000042", giving "DE_0000000000042".
                XElement xeTmp = m_xdFlow.Root.Element("OidNo");
                m_oidNo++;
                xeTmp.Value = m_oidNo.ToString();
                SaveFlowFile();

                return "DE_00000" + String.Format("{0:00000000}", m_oidNo);
            }
        }

        //#############################################################################################

        public static char ToChar(int n)
        {
            char c = ' ';
            // Maps 0–9 to '0'–'9' and 10–35 to 'A'–'Z', so 11 gives 'B'.
            if (n < 10)
            {
                c = (char)(n + '0');
            }
            else
            {
                c = (char)(n + 'A' - 10);
            }
            return c;
        }

        static public string NextGmlId
        {
            get
            {
                // Writes the counter in base 36 with the most significant digit first: 1 gives
                // "1", 36 gives "10", 37 gives "11". The counter starts at 0 in each run, so the
                // first id is "1".
                int n = ++m_gmlNo;
                string s = "";
                do
                {
                    s = Convert.ToString(ToChar(n % 36)) + s;
                    n = n / 36;
                } while (n > 0);
                return s;
            }
        }
    }
}
