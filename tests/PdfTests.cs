/*
 * Builds small PDFs with PdfSharp in which each page has its own width, runs BravadorPdf's combine
 * and split calls on them and reads the results back as width arrays, so page order and grouping
 * show in one comparison. TempDir holds the files and removes them afterwards.
 */
using System.IO;
using System.Linq;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;
using VallaRia;
using Xunit;

namespace Tests
{
    public class PdfTests
    {
        // Each page is told apart by its width.
        static string MakePdf(TempDir dir, string name, params double[] widths)
        {
            var doc = new PdfDocument();
            foreach (double w in widths)
            {
                // Widths are set in points, the same unit Widths reads back.
                doc.AddPage().Width = XUnit.FromPoint(w);
            }
            string file = dir.File(name);
            doc.Save(file);
            return file;
        }

        static double[] Widths(string file)
        {
            // Import mode opens the file to read its pages.
            return PdfReader.Open(file, PdfDocumentOpenMode.Import).Pages.Cast<PdfPage>().Select(p => p.Width.Point).ToArray();
        }

        [Fact]
        public void CombineJoinsThePagesInOrder()
        {
            using (var dir = new TempDir())
            {
                string a = MakePdf(dir, "a.pdf", 100, 101, 102);
                string b = MakePdf(dir, "b.pdf", 200, 201);

                // The inputs are one string of paths joined by ';'.
                Assert.True(BravadorPdf.CombinePdfs(a + ";" + b, dir.File("all.pdf")));
                Assert.Equal(new double[] { 100, 101, 102, 200, 201 }, Widths(dir.File("all.pdf")));
            }
        }

        [Fact]
        public void SaveSplitsIntoFilesOfTheGivenPageCount()
        {
            using (var dir = new TempDir())
            {
                string a = MakePdf(dir, "a.pdf", 100, 101, 102);

                // Three pages at two per file give part_1 with 100 and 101 and part_2 with 102;
                // numbering starts at 1 after the prefix and an underscore.
                Assert.True(BravadorPdf.SavePdfs(a, dir.Path, 2, "part"));
                Assert.Equal(new double[] { 100, 101 }, Widths(dir.File("part_1.pdf")));
                Assert.Equal(new double[] { 102 }, Widths(dir.File("part_2.pdf")));
                Assert.False(File.Exists(dir.File("part_3.pdf")));
            }
        }

        [Fact]
        public void MissingInputIsRefusedAndNothingIsWritten()
        {
            using (var dir = new TempDir())
            {
                string a = MakePdf(dir, "a.pdf", 100);

                // One missing input fails the whole combine, and no output is created although
                // a.pdf exists.
                Assert.False(BravadorPdf.CombinePdfs(a + ";" + dir.File("none.pdf"), dir.File("all.pdf")));
                Assert.False(File.Exists(dir.File("all.pdf")));
                Assert.False(BravadorPdf.SavePdfs(dir.File("none.pdf"), dir.Path, 1, "part"));
                Assert.False(File.Exists(dir.File("part_1.pdf")));
            }
        }
    }
}
