// Stand-in for ATL, a tools library that cannot be had here: ATL.IO.IOStream (UTF-8 file and
// folder helpers) and ATL.Picture.Images (watermarks and thumbnails with System.Drawing).
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Text;

namespace ATL.IO
{
    public class IOStream
    {
        public string ReadFile(string path)
        {
            return System.IO.File.ReadAllText(path, Encoding.UTF8);
        }

        public bool WriteFile(string path, string text)
        {
            try
            {
                CreateFolder(Path.GetDirectoryName(path));
                System.IO.File.WriteAllText(path, text, new UTF8Encoding(false));
                return true;
            }
            catch (IOException)
            {
                return false;
            }
            catch (UnauthorizedAccessException)
            {
                return false;
            }
        }

        public void DeleteFile(string path)
        {
            if (System.IO.File.Exists(path)) System.IO.File.Delete(path);
        }

        public void CreateFolder(string path)
        {
            Directory.CreateDirectory(path);
        }

        public void FolderMoveTo(string from, string to)
        {
            from = from.TrimEnd('/', '\\');
            to = to.TrimEnd('/', '\\');
            if (from == to) return;
            if (!Directory.Exists(from))
            {
                CreateFolder(to);
                return;
            }
            string parent = Path.GetDirectoryName(to);
            if (!string.IsNullOrEmpty(parent)) CreateFolder(parent);
            Directory.Move(from, to);
        }
    }
}

namespace ATL.Picture
{
    public class Images
    {
        // Positions as art_config.xml's weizhi names them: 1..9 row by row, from top left to bottom right.
        private static Point Place(string position, Size image, Size mark)
        {
            int n;
            if (!int.TryParse(position, out n) || n < 1 || n > 9) n = 9;
            int column = (n - 1) % 3, row = (n - 1) / 3;
            int x = column * (image.Width - mark.Width) / 2;
            int y = row * (image.Height - mark.Height) / 2;
            return new Point(Math.Max(0, x), Math.Max(0, y));
        }

        private static void Draw(string file, Action<Graphics, Size> paint)
        {
            Bitmap copy;
            System.Drawing.Imaging.ImageFormat format;
            using (Image source = Image.FromFile(file))
            {
                format = source.RawFormat;
                copy = new Bitmap(source.Width, source.Height);
                using (Graphics g = Graphics.FromImage(copy))
                {
                    g.DrawImage(source, 0, 0, source.Width, source.Height);
                    paint(g, source.Size);
                }
            }
            using (copy) copy.Save(file, format);
        }

        public void LetterWatermark(string file, int fontSize, string text, Color color, string position)
        {
            Draw(file, (g, size) =>
            {
                using (Font font = new Font(FontFamily.GenericSansSerif, fontSize))
                using (Brush brush = new SolidBrush(color))
                {
                    SizeF measured = g.MeasureString(text, font);
                    g.DrawString(text, font, brush, Place(position, size, Size.Ceiling(measured)));
                }
            });
        }

        public void ImageWatermark(string file, string watermarkFile, string position)
        {
            using (Image mark = Image.FromFile(watermarkFile))
            {
                Draw(file, (g, size) => g.DrawImage(mark, new Rectangle(Place(position, size, mark.Size), mark.Size)));
            }
        }

        public string Thumbnail(string file, int width, int height)
        {
            string thumb = Path.Combine(Path.GetDirectoryName(file), "thumb_" + Path.GetFileName(file));
            using (Image source = Image.FromFile(file))
            using (Bitmap small = new Bitmap(width, height))
            {
                using (Graphics g = Graphics.FromImage(small))
                {
                    g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                    g.DrawImage(source, 0, 0, width, height);
                }
                small.Save(thumb, source.RawFormat);
            }
            return thumb;
        }
    }
}
