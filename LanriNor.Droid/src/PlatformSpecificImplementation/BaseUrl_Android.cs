/*
 * Supplies, through Xamarin.Forms DependencyService, the file URL prefix that points into the
 * APK's bundled assets folder.
 */
using LanriNor.Interfaces;

[assembly: Xamarin.Forms.Dependency(typeof(LanriNor.Droid.PlatformSpecificImplementation.BaseUrl_Android))]
namespace LanriNor.Droid.PlatformSpecificImplementation
{
    public class BaseUrl_Android : IBaseUrl
    {
        public string Get()
        {
            return "file:///android_asset/";
        }
    }
}
