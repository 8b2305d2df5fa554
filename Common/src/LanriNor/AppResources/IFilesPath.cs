/*
 * Contract exposing twelve read-only strings: paths for icons, images, pages, the database, the
 * app, avatars, HTML and two version files, two market URLs and a cache location; MaterialView
 * builds page URLs from PagesPath.
 */
namespace LanriNor.AppResources
{
    public interface IFilesPath
    {
        string IconsPath { get; }
        string ImagesPath { get; }
        string PagesPath { get; }
        string DatabasePath { get; }
        string AppPath { get; }
        string MarketUrl { get; }
        string DemoMarketUrl { get; }
        string AvatarPath { get; }
        string HtmlFolderPath { get; }
        string DataVersionPath { get; }
        string StructureVersionPath { get; }
        string InternetCache { get; }
    }
}
