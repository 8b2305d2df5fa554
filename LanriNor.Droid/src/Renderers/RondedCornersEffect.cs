/*
 * Empty platform effect: attaching or detaching it changes nothing; an assembly attribute in
 * SQLiteAndroid.cs registers it with DependencyService.
 */
using Android.Runtime;
using Android.Graphics;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Java.Lang;

namespace LanriNor.Droid.Renderers
{
    public class RondedCornersEffect : PlatformEffect
    {
        protected override void OnAttached()
        {
        }

        protected override void OnDetached()
        {
        }
    }
}
