/*
 * Writes files into the app's folders: HTML text into the html folder, and a moved image as the
 * single avatar.jpg in the app folder. Each method deletes an existing file of the target name
 * first and returns the new full path.
 */
using System.IO;
using LanriNor.AppResources;

[assembly: Xamarin.Forms.Dependency(typeof(LanriNor.Droid.AndroidFileWorker))]
namespace LanriNor.Droid
{
    public class AndroidFileWorker : IWorkingWithFiles
    {
        private const string avatarFileName = "avatar.jpg";

        public string CreateHtmlFile(string fileName, string html)
        {
            string htmlFile = Path.Combine(FilePathDroid.HtmlPath, fileName);
            if (File.Exists(htmlFile))
            {
                File.Delete(htmlFile);
            }

            File.WriteAllText(htmlFile, html);
            return htmlFile;
        }

        public string MoveFileToAppDirectory(string filePath)
        {
            string newPath = Path.Combine(FilePathDroid.AppPath, avatarFileName);
            if (File.Exists(newPath))
            {
                File.Delete(newPath);
            }

            File.Move(filePath, newPath);
            return newPath;
        }
    }
}
