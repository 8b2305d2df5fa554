/*
 * Extracts a zip stream into a folder with ZipLib, falling back to FilePathDroid.AppPath when the
 * destination is null or empty.
 */
using System.IO;
using Andapex;
using Common;

[assembly: Xamarin.Forms.Dependency(typeof(LanriNor.Droid.ZipResource_Droid))]
namespace LanriNor.Droid
{
    public class ZipResource_Droid : IZipResource
    {
        public void Unzip(Stream zipStream, string dstPath)
        {
            if (string.IsNullOrEmpty(dstPath))
            {
                dstPath = FilePathDroid.AppPath;
            }
            var unziper = new ZipLib();
            unziper.Unzip(zipStream, dstPath);
        }
    }
}
