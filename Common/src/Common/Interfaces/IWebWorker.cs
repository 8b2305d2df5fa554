/*
 * Contract whose DownloadFile takes a URL and a path and returns a TimeSpan.
 */
using System;

namespace Common.Interfaces
{
    public interface IWebWorker
    {
        TimeSpan DownloadFile(string url, string path);
    }
}
