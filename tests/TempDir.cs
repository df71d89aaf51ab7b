using System;
using System.IO;

namespace Tests
{
    /// <summary>
    /// A folder of its own for the files of one test, removed afterwards.
    /// </summary>
    public sealed class TempDir : IDisposable
    {
        public readonly string Path;

        public TempDir()
        {
            Path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "t" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path);
        }

        public string File(string name, string content = null)
        {
            string file = System.IO.Path.Combine(Path, name);
            if (content != null) System.IO.File.WriteAllText(file, content);
            return file;
        }

        public void Dispose()
        {
            try { Directory.Delete(Path, true); } catch (IOException) { }
        }
    }
}
