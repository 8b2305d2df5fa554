/*
 * Opens Nunito-Bold.ttf from the app's html folder as a read stream, which the caller disposes.
 */
using System.IO;
using Common.Interfaces;

[assembly: Xamarin.Forms.Dependency(typeof(LanriNor.Droid.DroidFontHelper))]
namespace LanriNor.Droid
{
    public class DroidFontHelper : IFontHelper
    {
        public Stream GetNunitoFontStream() =>
            File.OpenRead(Path.Combine(FilePathDroid.HtmlPath, "Nunito-Bold.ttf"));
    }
}
