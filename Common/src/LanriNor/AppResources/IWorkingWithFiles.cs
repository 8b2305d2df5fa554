/*
 * Declares file operations that take text or a path and return a path string.
 */
namespace LanriNor.AppResources
{
    public interface IWorkingWithFiles
    {
        string CreateHtmlFile(string fileName, string html);
        string MoveFileToAppDirectory(string filePath);
    }
}
