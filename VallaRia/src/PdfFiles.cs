using System;
using System.Collections.Generic;
using System.IO;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;

namespace VallaRia
{
    /// <summary>
    /// PDF jobs of the command line (class PDF): a PDF split into files of a given number of
    /// pages, and PDF files joined into one.
    /// </summary>
    public static class BravadorPdf
    {
        /// <summary>
        /// Saves the pages of sourceFile, pages at a time, as outDir\name_1.pdf, name_2.pdf, …
        /// False when the source cannot be read or pages is below 1.
        /// </summary>
        public static bool SavePdfs(string sourceFile, string outDir, int pages, string name)
        {
            PdfDocument source = Open(sourceFile);
            if (source == null || pages < 1) return false;

            for (int first = 0, part = 1; first < source.PageCount; first += pages, part++)
            {
                PdfDocument doc = new PdfDocument();
                for (int i = first; i < first + pages && i < source.PageCount; i++)
                {
                    doc.AddPage(source.Pages[i]);
                }
                doc.Save(Path.Combine(outDir, name + "_" + part + ".pdf"));
            }
            return true;
        }

        /// <summary>
        /// Joins the pages of the ';'-separated files, in that order, into outFile. False when
        /// one of them cannot be read; nothing is written then.
        /// </summary>
        public static bool CombinePdfs(string files, string outFile)
        {
            List<PdfDocument> sources = new List<PdfDocument>();
            foreach (string file in files.Split(';'))
            {
                PdfDocument source = Open(file.Trim());
                if (source == null) return false;
                sources.Add(source);
            }

            PdfDocument doc = new PdfDocument();
            foreach (PdfDocument source in sources)
            {
                foreach (PdfPage page in source.Pages)
                {
                    doc.AddPage(page);
                }
            }
            doc.Save(outFile);
            return true;
        }

        private static PdfDocument Open(string file)
        {
            try
            {
                return PdfReader.Open(file, PdfDocumentOpenMode.Import);
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
