/*
 * Registers the Android SQLite provider with Xamarin.Forms, along with the RondedCornersEffect
 * type and the effect group name "LanriNor"; connections open the database file at
 * FilePathDroid.DbFilePath.
 */
using LanriNor.Droid.PlatformSpecificImplementation;
using LanriNor.Interfaces;
using Common.Interfaces;
using DAL;
using Microsoft.AppCenter;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using Plugin.CurrentActivity;
using Plugin.InAppBilling;
using Plugin.Permissions;
using SQLite;
using Xamarin.Essentials;
using Xamarin.Forms;

[assembly: Xamarin.Forms.Dependency(typeof(LanriNor.Droid.Renderers.RondedCornersEffect))]
[assembly: ResolutionGroupName("LanriNor")]

[assembly: Xamarin.Forms.Dependency(typeof(LanriNor.Droid.SQLiteAndroid))]
namespace LanriNor.Droid
{
    public class SQLiteAndroid : ISQLite
    {
        /// <summary>
        /// Each call opens a new connection, which the caller owns and must close; nothing is
        /// cached.
        /// </summary>
        public SQLiteConnection GetConnection()
        {
            return new SQLiteConnection(FilePathDroid.DbFilePath);
        }

    }
}
