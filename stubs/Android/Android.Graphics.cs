// Stand-in for Mono.Android's graphics: bitmaps are decoded, cropped, turned and written as JPEG
// for real through Mono's System.Drawing; a Canvas records what is drawn on it as text.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Imaging = System.Drawing.Imaging;
using SD = System.Drawing;

namespace Android.Graphics
{
    public struct Color
    {
        public Color(int argb)
        {
            Argb = argb;
        }

        public int Argb { get; }

        public static Color Transparent => new Color(0);

        public override string ToString() => $"#{Argb:X8}";
    }

    public enum TypefaceStyle
    {
        Normal
    }

    public class Typeface
    {
        public string Asset { get; private set; }

        public static Typeface CreateFromAsset(Android.Content.Res.AssetManager assets, string path)
        {
            assets.Open(path).Dispose();
            return new Typeface { Asset = path };
        }
    }

    public class Shader
    {
        public class TileMode
        {
            public static readonly TileMode Repeat = new TileMode();
        }
    }

    public class Rect
    {
        public int Left, Top, Right, Bottom;

        public void Set(int left, int top, int right, int bottom)
        {
            Left = left;
            Top = top;
            Right = right;
            Bottom = bottom;
        }

        public int Width() => Right - Left;

        public override string ToString() => $"{Left},{Top},{Right},{Bottom}";
    }

    public class RectF
    {
        private readonly Rect rect;

        public RectF(Rect rect)
        {
            this.rect = rect;
        }

        public override string ToString() => rect.ToString();
    }

    public class Paint
    {
        private Style style = Style.Fill;

        public Color Color { get; set; }
        public bool AntiAlias { get; set; }
        public float StrokeWidth { get; set; }

        public void SetStyle(Style style) => this.style = style;

        public override string ToString() => $"{style} {Color} width {StrokeWidth}";

        public class Style
        {
            public static readonly Style Fill = new Style("fill");
            public static readonly Style Stroke = new Style("stroke");
            private readonly string name;

            private Style(string name)
            {
                this.name = name;
            }

            public override string ToString() => name;
        }
    }

    public class Path
    {
        private readonly List<string> ops = new List<string>();

        public void Reset() => ops.Clear();

        public void AddRoundRect(RectF rect, float rx, float ry, Direction dir) => ops.Add($"roundrect {rect} {rx} {ry}");

        public void Close() => ops.Add("close");

        public override string ToString() => string.Join(" ", ops);

        public class Direction
        {
            public static readonly Direction Cw = new Direction();
        }
    }

    /// <summary>
    /// Records each drawing call as a line of text.
    /// </summary>
    public class Canvas
    {
        internal readonly List<string> Recorded = new List<string>();

        public void DrawRoundRect(RectF rect, float rx, float ry, Paint paint) => Recorded.Add($"DrawRoundRect {rect} {rx} {ry} {paint}");

        public void DrawPath(Path path, Paint paint) => Recorded.Add($"DrawPath {path} {paint}");

        /// <summary>
        /// In this stub Save returns the number of recorded lines and ClipPath always returns true,
        /// whereas Android returns the save count and whether the resulting clip is non-empty.
        /// </summary>
        public int Save()
        {
            Recorded.Add("Save");
            return Recorded.Count;
        }

        public bool ClipPath(Path path)
        {
            Recorded.Add($"ClipPath {path}");
            return true;
        }

        public void Restore() => Recorded.Add("Restore");
    }

    public class Matrix
    {
        internal float Rotation;
        internal bool FlipX;

        /// <summary>
        /// This stub keeps only whether x is mirrored, ignores the scale sizes and, in PostScale,
        /// ignores sy entirely, whereas Android's matrix scales by sx and sy.
        /// </summary>
        public void SetScale(float sx, float sy)
        {
            Rotation = 0;
            FlipX = sx < 0;
        }

        public void SetRotate(float degrees)
        {
            Rotation = degrees;
            FlipX = false;
        }

        public bool PostScale(float sx, float sy)
        {
            FlipX ^= sx < 0;
            return true;
        }
    }

    public class Bitmap
    {
        internal SD.Bitmap Image;

        internal Bitmap(SD.Bitmap image)
        {
            Image = image;
        }

        public int Width => Image.Width;
        public int Height => Image.Height;

        public static Bitmap CreateBitmap(Bitmap source, int x, int y, int width, int height) =>
            new Bitmap(source.Image.Clone(new SD.Rectangle(x, y, width, height), source.Image.PixelFormat));

        public static Bitmap CreateBitmap(Bitmap source, int x, int y, int width, int height, Matrix m, bool filter)
        {
            var result = CreateBitmap(source, x, y, width, height);
            // This stub applies only whole quarter turns plus an x flip and ignores filter; for
            // example, -90 gives ((-90 % 360) + 360) % 360 = 270, which is three turns. Android
            // applies the full matrix at any angle.
            var turns = (int)Math.Round(((m.Rotation % 360) + 360) % 360 / 90);
            result.Image.RotateFlip(new[] { SD.RotateFlipType.RotateNoneFlipNone, SD.RotateFlipType.Rotate90FlipNone, SD.RotateFlipType.Rotate180FlipNone, SD.RotateFlipType.Rotate270FlipNone }[turns % 4]);
            if (m.FlipX)
                result.Image.RotateFlip(SD.RotateFlipType.RotateNoneFlipX);
            return result;
        }

        public bool Compress(CompressFormat format, int quality, Stream stream)
        {
            var encoder = Imaging.ImageCodecInfo.GetImageEncoders().First(c => c.FormatID == Imaging.ImageFormat.Jpeg.Guid);
            var parameters = new Imaging.EncoderParameters(1);
            parameters.Param[0] = new Imaging.EncoderParameter(Imaging.Encoder.Quality, (long)quality);
            Image.Save(stream, encoder, parameters);
            return true;
        }

        public void Recycle() => Image.Dispose();

        public enum CompressFormat
        {
            Jpeg
        }
    }

    public static class BitmapFactory
    {
        public class Options
        {
            public bool InJustDecodeBounds { get; set; }
            public int InSampleSize { get; set; } = 1;
            public int OutWidth { get; set; } = -1;
            public int OutHeight { get; set; } = -1;
        }

        /// <summary>
        /// Gives null for a file that is not an image, as Android does.
        /// </summary>
        public static Bitmap DecodeFile(string pathName, Options opts)
        {
            try
            {
                using (var stream = File.OpenRead(pathName))
                    return DecodeStream(stream, opts);
            }
            catch (Exception)
            {
                return null;
            }
        }

        public static Bitmap DecodeStream(Stream stream, Options opts = null)
        {
            opts = opts ?? new Options();
            using (var image = SD.Image.FromStream(stream))
            {
                opts.OutWidth = image.Width;
                opts.OutHeight = image.Height;
                if (opts.InJustDecodeBounds)
                    return null;
                // This stub divides by any sample size, whereas Android rounds InSampleSize down
                // to a power of two.
                var sample = Math.Max(1, opts.InSampleSize);
                return new Bitmap(new SD.Bitmap(image, Math.Max(1, image.Width / sample), Math.Max(1, image.Height / sample)));
            }
        }
    }
}

namespace Android.Graphics.Drawables
{
    public class Drawable
    {
    }

    public class ColorDrawable : Drawable
    {
        public ColorDrawable(Color color)
        {
            Color = color;
        }

        public Color Color { get; }
    }

    public class BitmapDrawable : Drawable
    {
        public BitmapDrawable(Android.Content.Res.Resources resources, Bitmap bitmap)
        {
            Bitmap = bitmap;
        }

        public Bitmap Bitmap { get; }
        public Shader.TileMode TileModeX { get; set; }
        public Shader.TileMode TileModeY { get; set; }
    }
}

namespace Android.Media
{
    public class ExifInterface
    {
        public const string TagOrientation = "Orientation";
        private const int OrientationPropertyId = 0x0112;
        private readonly int? orientation;

        /// <summary>
        /// Reads the orientation tag; a file without one, or that is not an image, has none.
        /// </summary>
        public ExifInterface(string filename)
        {
            try
            {
                using (var image = SD.Image.FromFile(filename))
                    if (image.PropertyIdList.Contains(OrientationPropertyId))
                        orientation = BitConverter.ToUInt16(image.GetPropertyItem(OrientationPropertyId).Value, 0);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// In this stub only the orientation tag is read and any other tag gives defaultValue,
        /// whereas Android reads all tags.
        /// </summary>
        public int GetAttributeInt(string tag, int defaultValue) => tag == TagOrientation ? orientation ?? defaultValue : defaultValue;
    }
}
