// Stand-in for the Android half of Xamarin.Essentials (the served package's netstandard build throws
// for these): SecureStorage keeps its values in a file in the app's folder, and Launcher opens a URI
// with a VIEW intent, as on Android.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Android.Content;

namespace Xamarin.Essentials
{
    public static class SecureStorage
    {
        private static string StorePath => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "SecureStorage.txt");

        private static Dictionary<string, string> Read() =>
            File.Exists(StorePath) ? File.ReadAllLines(StorePath).Select(l => l.Split(new[] { '\t' }, 2)).ToDictionary(p => p[0], p => p[1]) : new Dictionary<string, string>();

        public static Task<string> GetAsync(string key) => Task.FromResult(Read().TryGetValue(key, out var value) ? value : null);

        public static Task SetAsync(string key, string value)
        {
            var values = Read();
            values[key] = value;
            File.WriteAllLines(StorePath, values.Select(p => p.Key + "\t" + p.Value));
            return Task.CompletedTask;
        }

        public static void RemoveAll() => File.Delete(StorePath);
    }

    public static class Launcher
    {
        public static Task OpenAsync(Uri uri)
        {
            Android.App.Application.Context.StartActivity(new Intent(Intent.ActionView, Android.Net.Uri.Parse(uri.ToString())));
            return Task.CompletedTask;
        }
    }
}
