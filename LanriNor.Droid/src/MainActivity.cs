/*
 * Hosts the Xamarin.Forms app in an Android activity. OnCreate starts App Center crash and
 * analytics reporting, initializes the plugins and renderers, loads App and publishes itself as
 * PrimaryActivity for other platform classes. It also routes back presses, permission results and
 * activity results to the account chooser, the permissions plugin and in-app billing.
 */
using System;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Microsoft.AppCenter;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using Xamarin.Forms.Platform.Android;
using Xamarin.Forms;
using Plugin.CurrentActivity;
using Plugin.InAppBilling;
using Plugin.Permissions;
using Result = Android.App.Result;
namespace LanriNor.Droid
{
    [GrantUriPermission]
    [Activity(MainLauncher = false, ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.ScreenSize, WindowSoftInputMode = Android.Views.SoftInput.IsForwardNavigation)]
    public class MainActivity : FormsAppCompatActivity
    {
        public static MainActivity PrimaryActivity { get; private set; }

        protected override void OnCreate(Bundle bundle)
        {
            // Both resources are set before base.OnCreate, which builds the toolbar and tabs from
            // them.
            ToolbarResource = Resource.Layout.Toolbar;
            TabLayoutResource = Resource.Layout.Tabs;

            AppCenter.Start("APP_CENTER_SECRET_PLACEHOLDER",
                typeof(Analytics), typeof(Crashes));
            // Each crash report carries the current log file as log.txt; DesciptionDelegate reads
            // it without deleting it, unlike ErrorLog.GetLog.
            Crashes.GetErrorAttachments = (ErrorReport report) =>
            {
                return new[] { ErrorAttachmentLog.AttachmentWithText(new DesciptionDelegate().GetLog(), "log.txt") };
            };

            base.OnCreate(bundle);

            CrossCurrentActivity.Current.Init(this, bundle);
            Xamarin.Forms.Forms.Init(this, bundle);
            ImageCircle.Forms.Plugin.Droid.ImageCircleRenderer.Init();
            NControl.Droid.NControlViewRenderer.Init();

            NGraphics.PlatformEx.SetDisplayDensity(
                Resources.DisplayMetrics.Density,
                Resources.DisplayMetrics.Density
            );
            LoadApplication(new App());
            
            // Set only after LoadApplication, so code running while App is constructed still sees
            // the previous value, null on first start.
            PrimaryActivity = this;
        }

        
        public override void OnBackPressed()
        {
            // On the root page the process is killed and the app exits instead of the default back
            // behavior.
            if (Xamarin.Forms.Application.Current.MainPage.Navigation.NavigationStack.Count == 1)
            {
                Android.OS.Process.KillProcess(Android.OS.Process.MyPid());
                this.Finish();
                GC.Collect();
                System.Environment.Exit(0);
                return;
            }

            // Back is ignored while ResultsView is on top.
            if (Xamarin.Forms.Application.Current.MainPage.Navigation.NavigationStack.Last().GetType() == typeof(Views.ResultsView))
            {
                return;
            }

            base.OnBackPressed();
        }

        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Android.Content.PM.Permission[] grantResults)
        {
            PermissionsImplementation.Current.OnRequestPermissionsResult(requestCode, permissions, grantResults);
            base.OnRequestPermissionsResult(requestCode, permissions, grantResults);
        }

        protected override void OnActivityResult(int requestCode, Result resultCode, Android.Content.Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);

            // Request code 10 comes from the account chooser; every other result is handed to the
            // in-app billing plugin.
            if (requestCode == AccountManagerDroid.ChooseAccountCode)
            {
                AccountManagerDroid.HandleActivityResult(resultCode, data);
            }
            else
            {
                InAppBillingImplementation.HandleActivityResult(requestCode, resultCode, data);
            }
        }
    }
}
