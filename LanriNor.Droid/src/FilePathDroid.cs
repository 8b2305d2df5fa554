/*
 * Derives most file locations from the app's Personal folder: the html folder, the content
 * database, an older database file, the log and two version files. The static properties serve
 * other Android classes directly; the instance members expose the same values to shared code
 * through IFilesPath.
 */
using System;
using System.IO;
using LanriNor.AppResources;


[assembly: Xamarin.Forms.Dependency(typeof(LanriNor.Droid.FilePathDroid))]
namespace LanriNor.Droid
{
    public class FilePathDroid : IFilesPath
    {
        public static string AppPath => System.Environment.
            GetFolderPath(System.Environment.SpecialFolder.Personal);

        public static string HtmlPath => Path.Combine(AppPath, "html");

        public static string DbFilePath => Path.Combine(AppPath, "LanriNor_Content.db3");

        public static string OldDbFilePath => Path.Combine(AppPath, "LanriNor.db3");

        public static string LogPath => Path.Combine(AppPath, "Log.txt");

        public static string VersionPath => Path.Combine(AppPath, "Version.data");

        public static string StructVersionPath => Path.Combine(AppPath, "StructureVersion.data");

        public static string AppMarketUrl => "https://play.google.com/store/apps/details?id=com.lanmerex.lanrinor";

        /// <summary>
        /// Needs MainActivity.PrimaryActivity, which is only set at the end of
        /// MainActivity.OnCreate; read before then, PrimaryActivity is null and the access throws.
        /// </summary>
        public static string InternetCachePath => MainActivity.PrimaryActivity.ApplicationContext.CacheDir
            .AbsolutePath;

        public string IconsPath { get => ""; }

        public string ImagesPath { get => Path.Combine(PagesPath, "Images"); }

        /// <summary>
        /// Same folder as HtmlPath; ImagesPath is its Images subfolder.
        /// </summary>
        public string PagesPath => Path.Combine(AppPath, "html");

        public string DatabasePath => DbFilePath;

        /// <summary>
        /// Explicit implementation, since the static AppPath already uses the name.
        /// </summary>
        string IFilesPath.AppPath => AppPath;
        public string MarketUrl => "https://play.google.com/store/apps/details?id=com.lanmerex.lanrinor";

        public string DemoMarketUrl => "https://play.google.com/store/apps/details?id=com.lanmerex.lanrinorlite";

        public string AvatarPath => AppPath;

        public string HtmlFolderPath => HtmlPath;

        public string DataVersionPath => VersionPath;

        public string StructureVersionPath => StructVersionPath;

        public string InternetCache => InternetCachePath;

    }
}
