/*
 * Keeps a rolling log of up to 300 timestamped lines, newest first, in a static list and rewrites
 * the whole log file after each entry. GetLog returns the file, then deletes it and empties the
 * list; DesciptionDelegate reads the same file without removing anything.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Common.Interfaces;

[assembly: Xamarin.Forms.Dependency(typeof(LanriNor.Droid.ErrorLog))]
namespace LanriNor.Droid
{
    public class ErrorLog : IErrorLog
    {
        private static readonly List<string> LogFile = new List<string>();

        private static readonly object LogLock = new object();

        private const int LogSize = 300;

        public void Log(string text)
        {
            lock (LogLock)
            {
                if (LogFile.Count == LogSize)
                {
                    LogFile.RemoveAt(LogFile.Count - 1);
                }

                LogFile.Insert(0, $"{DateTime.UtcNow:dd-MM-yyyy HH:mm:ss} {text}");

                
                // StreamWriter without append replaces the file with the whole list each time.
                using (StreamWriter file = new StreamWriter(FilePathDroid.LogPath))
                {
                    LogFile.ForEach(a => file.WriteLine(a));
                }
            }
        }

        public string GetLog()
        {
            lock (LogLock)
            {
                if (!File.Exists(FilePathDroid.LogPath))
                    return string.Empty;

                using (StreamReader stream = new StreamReader(FilePathDroid.LogPath))
                {
                    var text = stream.ReadToEnd();
                    File.Delete(FilePathDroid.LogPath);
                    LogFile.Clear();
                    return text;
                }
            }
        }

    }

    public class DesciptionDelegate
    {
        public string GetLog()
        {
            if (!File.Exists(FilePathDroid.LogPath))
                return string.Empty;

            using (StreamReader stream = new StreamReader(FilePathDroid.LogPath))
            {
                var text = stream.ReadToEnd();
                return text;
            }
        }
    }
}
