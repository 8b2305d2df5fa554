/*
 * Turns an image file into a center-cropped square JPEG in place. CutToSquare decodes the file
 * downsampled toward about 160 pixels, lets ExifUtil turn the bitmap upright from its EXIF
 * orientation tag, crops the middle square and writes it back over the source file.
 */
using System.IO;
using Android.Graphics;
using Common;
using Common.Interfaces;

[assembly: Xamarin.Forms.Dependency(typeof(LanriNor.Droid.ImageWorkerDroid))]
namespace LanriNor.Droid
{
    public class ImageWorkerDroid : IImageWorker
    {
        public bool CutToSquare(string imagePath)
        {
            BitmapFactory.Options opt = new BitmapFactory.Options
            {
                InJustDecodeBounds = true
            };
            // With InJustDecodeBounds set, the decode only fills OutWidth and OutHeight in opt and
            // returns no bitmap; those sizes feed the sample-size calculation.
            Bitmap bitmap = BitmapFactory.DecodeFile(imagePath, opt);

            opt.InSampleSize = CalculateInSampleSize(opt, 160);
            opt.InJustDecodeBounds = false;
            // Rotation comes before the crop so the square is cut from the upright picture.
            bitmap = ExifUtil.RotateBitmap(imagePath, BitmapFactory.DecodeFile(imagePath, opt));



            if (bitmap == null)
                return false;

            if (bitmap.Width >= bitmap.Height)
            {
                // Landscape or square keeps the full height and the centered horizontal slice;
                // 250x187 gives x = 125 - 93 = 32 and a 187x187 square.
                bitmap = Bitmap.CreateBitmap(
                    bitmap,
                    bitmap.Width / 2 - bitmap.Height / 2,
                    0,
                    bitmap.Height,
                    bitmap.Height
                );
            }
            else
            {
                bitmap = Bitmap.CreateBitmap(
                    bitmap,
                    0,
                    bitmap.Height / 2 - bitmap.Width / 2,
                    bitmap.Width,
                    bitmap.Width
                );
            }

            if (File.Exists(imagePath))
            {
                File.Delete(imagePath);
            }

            using (FileStream fs = new FileStream(imagePath, FileMode.Create))
            {
                bitmap.Compress(Bitmap.CompressFormat.Jpeg, 100, fs);
            }

            return true;
        }
        /// <summary>
        /// Doubles the sample size while both halved sides divided by it stay above reqSize, so the
        /// decoded sides stay above reqSize. For 4000x3000 and 160 the halves 2000 and 1500 pass at
        /// 1, 2, 4 and 8 and fail at 16 (125 is not above 160), so 16 is returned, for a decode of
        /// about 250x187. Images not larger than reqSize get 1.
        /// </summary>
        public static int CalculateInSampleSize(BitmapFactory.Options options, int reqSize)
        {
            float outHeight = options.OutHeight, outWidth = options.OutWidth;
            double inSampleSize = 1D;

            if (outHeight > reqSize || outWidth > reqSize)
            {
                int halfHeight = (int)(outHeight / 2);
                int halfWidth = (int)(outWidth / 2);

                while ((halfHeight / inSampleSize) > reqSize && (halfWidth / inSampleSize) > reqSize)
                {
                    inSampleSize *= 2;
                }
            }

            return (int)inSampleSize;
        }
    }
    public class ExifUtil
    {
        /// <summary>
        /// Values 2 to 8 map to a mirror, a 180° turn, a 180° turn plus mirror, 90° plus mirror,
        /// 90°, -90° plus mirror and -90°; 1, a missing tag read as 1, or any other value return
        /// the bitmap unchanged.
        /// </summary>
        public static Bitmap RotateBitmap(string src, Bitmap bitmap)
        {
            try
            {

                int orientation = GetExifOrientation(src);

                if (orientation == 1 || bitmap == null)
                {
                    return bitmap;
                }

                var matrix = new Matrix();
                switch (orientation)
                {
                    case 2:
                        matrix.SetScale(-1, 1);
                        break;
                    case 3:
                        matrix.SetRotate(180);
                        break;
                    case 4:
                        matrix.SetRotate(180);
                        matrix.PostScale(-1, 1);
                        break;
                    case 5:
                        matrix.SetRotate(90);
                        matrix.PostScale(-1, 1);
                        break;
                    case 6:
                        matrix.SetRotate(90);
                        break;
                    case 7:
                        matrix.SetRotate(-90);
                        matrix.PostScale(-1, 1);
                        break;
                    case 8:
                        matrix.SetRotate(-90);
                        break;
                    default:
                        return bitmap;
                }

                try
                {
                    var oriented = Bitmap.CreateBitmap(bitmap, 0, 0, bitmap.Width, bitmap.Height, matrix, true);
                    // The source bitmap is recycled, so callers must use only the returned one.
                    bitmap.Recycle();
                    return oriented;
                }
                catch (Java.Lang.OutOfMemoryError e)
                {
                    // Out of memory keeps the unrotated bitmap rather than failing.
                    e.PrintStackTrace();
                    return bitmap;
                }

            }
            catch (IOException ex)
            {
                throw ex;
            }
        }

        private static int GetExifOrientation(string src)
        {
            var exifInterface = new Android.Media.ExifInterface(src);
            return exifInterface.GetAttributeInt(Android.Media.ExifInterface.TagOrientation, 1);
        }


    }
}
