/*
 * Sets the requested screen orientation of the activity currently tracked by CrossCurrentActivity:
 * forced landscape, or User, which follows the device's rotation setting.
 */
using Android.Content.PM;
using Common.Interfaces;

[assembly: Xamarin.Forms.Dependency(typeof(LanriNor.Droid.DroidOrientationService))]
namespace LanriNor.Droid
{
    public class DroidOrientationService : IOrientationService
    {
        public void Landscape()
        {
            Plugin.CurrentActivity.CrossCurrentActivity.Current.Activity.RequestedOrientation =
                ScreenOrientation.Landscape;
        }

        public void All()
        {
            Plugin.CurrentActivity.CrossCurrentActivity.Current.Activity.RequestedOrientation =
                ScreenOrientation.User;
        }

        public void Portrait()
        {
            Plugin.CurrentActivity.CrossCurrentActivity.Current.Activity.RequestedOrientation =
                ScreenOrientation.Portrait;
            // Portrait is requested and then at once replaced by User, so the request that remains
            // is User.
            Plugin.CurrentActivity.CrossCurrentActivity.Current.Activity.RequestedOrientation =
                ScreenOrientation.User;
        }
    }
}
