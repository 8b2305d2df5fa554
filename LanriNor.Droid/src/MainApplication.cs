/*
 * Application object that registers itself for activity lifecycle callbacks so
 * CrossCurrentActivity points at the activity last created, started or resumed. It also owns the
 * IsPickImage flag that ApplicationParamsProviderDroid exposes.
 */
using System;
using Android.App;
using Android.OS;
using Android.Runtime;
using Plugin.CurrentActivity;

namespace LanriNor.Droid
{
    [Application(Debuggable = false, HardwareAccelerated = true)]
    public class MainApplication : Application, Application.IActivityLifecycleCallbacks
    {
        public MainApplication(IntPtr handle, JniHandleOwnership transer)
            : base(handle, transer)
        {

        }

        //This is needed for Image picking working correctly
        public bool IsPickImage;
        /// <summary>
        /// Set by OnActivityCreated, then read and cleared by the next OnActivityStarted.
        /// </summary>
        private bool isCreated = false;

        public override void OnCreate()
        {
            base.OnCreate();
            RegisterActivityLifecycleCallbacks(this);
            CrossCurrentActivity.Current.Init(this);
        }

        public override void OnTerminate()
        {
            base.OnTerminate();
            UnregisterActivityLifecycleCallbacks(this);
        }

        public void OnActivityCreated(Activity activity, Bundle savedInstanceState)
        {

            CrossCurrentActivity.Current.Activity = activity;
            isCreated = true;
        }

        public void OnActivityDestroyed(Activity activity)
        {

        }

        public void OnActivityPaused(Activity activity)
        {

        }

        public void OnActivityResumed(Activity activity)
        {
            CrossCurrentActivity.Current.Activity = activity;
        }

        public void OnActivitySaveInstanceState(Activity activity, Bundle outState)
        {
        }

        public void OnActivityStarted(Activity activity)
        {
            CrossCurrentActivity.Current.Activity = activity;
            // A start that directly follows a creation keeps IsPickImage; a start of an activity
            // that was not just created, such as one coming back to the foreground, clears it.
            if (!isCreated)
            {
                IsPickImage = false;
            }
            isCreated = false;
        }

        public void OnActivityStopped(Activity activity)
        {
        }
    }
}
