/*
 * Static line log: OpenWrite creates or overwrites the file, Write adds one line, and CloseWrite
 * closes it; Write needs OpenWrite first.
 */
using System.IO;

namespace Ipa
{
    public static class IpaProtocol
    {
        private static StreamWriter m_out;

        public static void OpenWrite(string fileName)
        {
            m_out = File.CreateText(fileName);
        }
        public static void Write(string line)
        {
            m_out.WriteLine(line);
        }
        public static void CloseWrite()
        {
            m_out.Close();
        }
    }
}
