using System;
using System.IO;
using System.Linq;
using Android;
using DAL.Models.Implementations;
using SQLite;

namespace LanriNor.Tests
{
    /// <summary>
    /// Starts the app on the device, with a fresh app folder holding the given levels.
    /// </summary>
    public static class AppStart
    {
        public static readonly string Home = Environment.GetFolderPath(Environment.SpecialFolder.Personal);

        public static Phone Phone(string account = null, params MaterialModel[] levels)
        {
            if (Directory.Exists(Home))
                Directory.Delete(Home, true);
            Directory.CreateDirectory(Path.Combine(Home, "html"));
            using (var connection = new SQLiteConnection(Path.Combine(Home, "LanriNor_Content.db3")))
            {
                connection.CreateTable<MaterialModel>();
                connection.InsertAll(levels);
            }
            var phone = new Phone(typeof(Droid.MainApplication).Assembly, account);
            phone.Start();
            phone.Screen();
            return phone;
        }

        /// <summary>
        /// Taps the numbered thing on the screen whose line ends with the given text.
        /// </summary>
        public static void Tap(Phone phone, string thing)
        {
            var line = phone.Screen().Split('\n').First(l => l.Trim().EndsWith(thing));
            phone.Command("tap " + line.Substring(1, line.IndexOf(']') - 1));
        }
    }
}
