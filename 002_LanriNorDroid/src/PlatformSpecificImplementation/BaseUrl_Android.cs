using LanriNor.Interfaces;

namespace LanriNor.Droid.PlatformSpecificImplementation
{
    public class BaseUrl_Android : IBaseUrl
    {
        public string Get()
        {
            // This is Android's asset scheme. The trailing slash lets relative asset paths be
            // appended directly.
            return "file:///android_asset/";
        }
    }
}
