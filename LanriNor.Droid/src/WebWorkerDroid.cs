/*
 * Downloads a URL to a local path synchronously with CustomWebClient and returns the time taken,
 * measured in UTC around the call.
 */
using Common.Interfaces;
using System;

[assembly: Xamarin.Forms.Dependency(typeof(LanriNor.Droid.WebWorkerDroid))]
namespace LanriNor.Droid
{
    public class WebWorkerDroid : IWebWorker
    {
        /// <summary>
        /// Download exceptions propagate to the caller; the client is disposed either way.
        /// </summary>
        public TimeSpan DownloadFile(string url, string path)
        {
            using (var webClient = new CustomWebClient())
            {
                var start = DateTime.UtcNow;
                webClient.DownloadFile(new Uri(url), path);
                return DateTime.UtcNow - start;
            }
        }
    }
}
