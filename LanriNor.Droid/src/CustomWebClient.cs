/*
 * A WebClient whose every request times out after 10 seconds (10 * 1000 ms).
 */
using System;
using System.Net;

namespace LanriNor.Droid
{
    public class CustomWebClient : WebClient
    {
        protected override WebRequest GetWebRequest(Uri uri)
        {
            WebRequest w = base.GetWebRequest(uri);
            w.Timeout = 10 * 1000;
            return w;
        }
    }
}
