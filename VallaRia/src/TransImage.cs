/*
 * Loads, re-encodes, converts and shrinks images with WPF imaging. LoadFromFile reads a file fully
 * into memory, SaveToFile picks an encoder from the target extension, Convert changes the pixel
 * format and Scale shrinks by pixel area; the file helpers chain these. Normalize turns any input
 * into an Rgb24 JPEG, through a temporary file when needed, then either scales it to fit maxSize
 * pixels or copies it unchanged.
 */
using System.IO;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace VallaRia
{
    public static class TransImage
    {
        public static BitmapImage LoadFromFile(string fileName)
        {
            BitmapImage bitmap = new BitmapImage();
            bitmap.BeginInit();
            // Uri needs an absolute path; a relative file name throws UriFormatException.
            bitmap.UriSource = new System.Uri(fileName);
            // OnLoad decodes the whole image at EndInit and releases the file, which lets
            // Normalize delete its temporary file after loading it.
            bitmap.CacheOption = BitmapCacheOption.OnLoad;
            bitmap.EndInit();
            return bitmap;
        }

        public static void SaveToFile(BitmapSource bitmap, string fileName)
        {
            string fileExtension = Path.GetExtension(fileName);
            BitmapEncoder encoder = null;

            // FileMode.Create overwrites an existing file.
            using (FileStream stream = new FileStream(fileName, FileMode.Create))
            {
                // The match is exact and case-sensitive, so ".JPG", ".jpeg" or ".tiff" fall to the
                // JPEG default.
                switch (fileExtension)
                {
                    case ".bmp":
                        encoder = new BmpBitmapEncoder();
                        break;
                    case ".gif":
                        encoder = new GifBitmapEncoder();
                        break;
                    case ".jpg":
                        encoder = new JpegBitmapEncoder();
                        break;
                    case ".png":
                        encoder = new PngBitmapEncoder();
                        break;
                    case ".tif":
                        encoder = new TiffBitmapEncoder();
                        break;
                    case ".wmp":
                        encoder = new WmpBitmapEncoder();
                        break;
                    default:
                        encoder = new JpegBitmapEncoder();
                        break;
                }
                encoder.Frames.Add(BitmapFrame.Create(bitmap));
                encoder.Save(stream);
            }
        }

        public static FormatConvertedBitmap Convert(BitmapSource bitmap, PixelFormat format)
        {
            FormatConvertedBitmap newConverter = new FormatConvertedBitmap();
            newConverter.BeginInit();
            newConverter.Source = bitmap;
            newConverter.DestinationFormat = format;
            newConverter.EndInit();
            return newConverter;
        }

        public static TransformedBitmap Scale(BitmapSource bitmap, double size, double maxSize)
        {
            TransformedBitmap transformed = null;

            if (size > maxSize)
            {
                // size is an area in pixels, so the root of the area ratio is applied to each
                // side: 4000 x 3000 = 12,000,000 with maxSize 3,000,000 gives 0.5 and 2000 x 1500.
                double scale = System.Math.Sqrt(maxSize / size);
                transformed = new TransformedBitmap();
                transformed.BeginInit();
                transformed.Source = bitmap;
                transformed.Transform = new ScaleTransform(scale, scale);
                transformed.EndInit();
            }
            // Null when the image already fits; callers test for it.
            return transformed;
        }

        public static void ConvertFile(string inFile, string outFile)
        {
            BitmapImage bmp = LoadFromFile(inFile);
            SaveToFile(bmp, outFile);
        }

        public static void ConvertFile(string inFile, string outFile, PixelFormat format)
        {
            BitmapImage bmp = LoadFromFile(inFile);
            FormatConvertedBitmap newBmp = Convert(bmp, format);
            SaveToFile(newBmp, outFile);
        }

        public static void ScaleFile(string inFile, string outFile, double maxSize)
        {
            double size;
            BitmapImage bmp = LoadFromFile(inFile);
            size = bmp.PixelWidth * bmp.PixelHeight;
            TransformedBitmap newBmp = Scale(bmp, size, maxSize);
            // An image already within maxSize writes no output file.
            if (newBmp != null)
            {
                SaveToFile(newBmp, outFile);
            }
        }

        public static void Normalize(string inFile, string outFile, double maxSize)
        {
            bool deleteTemp = false;
            string fileExtension = Path.GetExtension(inFile);
            double size;
            BitmapImage bmp = LoadFromFile(inFile);
            FileInfo normFile;
            // Any extension other than lowercase ".jpg", or any pixel format other than Rgb24, is
            // re-encoded as JPEG into a fixed temp file that each call overwrites.
            if (fileExtension != ".jpg" || bmp.Format != PixelFormats.Rgb24)
            {
                string tempFile = Path.GetTempPath() + "Bravador_image.jpg";
                SaveToFile(Convert(bmp, PixelFormats.Rgb24), tempFile);
                // Reloading makes the size and scaling use the re-encoded image.
                bmp = LoadFromFile(tempFile);
                normFile = new FileInfo(tempFile);
                deleteTemp = true;
            }
            else
            {
                normFile = new FileInfo(inFile);
            }
            TransformedBitmap newBmp = null;
            size = bmp.PixelWidth * bmp.PixelHeight;
            newBmp = Scale(bmp, size, maxSize);
            if (newBmp != null)
            {
                SaveToFile(newBmp, outFile);
            }
            else
            {
                // CopyTo without overwrite throws IOException when outFile exists.
                normFile.CopyTo(outFile);
            }
            if (deleteTemp)
            {
                // Runs only when no earlier step threw; the input file itself is never deleted,
                // since deleteTemp stays false for it.
                normFile.Delete();
            }
        }
    }
}
