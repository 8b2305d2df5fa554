// Stand-in for Mono.Android's application model (Mono.Android is not to be had): the application,
// activities with their lifecycle, contexts, intents and dialogs. The Phone starts and drives them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;
using Android.Views;

namespace Android.Runtime
{
    public enum JniHandleOwnership
    {
        DoNotTransfer
    }

    public class GeneratedEnumAttribute : Attribute
    {
    }

    public static class ResourceIdManager
    {
        public static void UpdateIdValues()
        {
        }
    }
}

namespace Android.Content
{
    public class Context
    {
        internal static string AppFolder => AppDomain.CurrentDomain.BaseDirectory;

        internal static XElement Manifest => XElement.Load(Path.Combine(AppFolder, "Properties", "AndroidManifest.xml"));

        public Context ApplicationContext => Android.App.Application.Context;

        public string PackageName => (string)Manifest.Attribute("package");

        /// <summary>
        /// This stub creates a cache folder under the user's personal folder, whereas Android
        /// returns the app's own private cache directory.
        /// </summary>
        public Java.IO.File CacheDir
        {
            get
            {
                var home = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                Directory.CreateDirectory(Path.Combine(home, "cache"));
                return new Java.IO.File(home, "cache");
            }
        }

        public Resources Resources { get; } = new Resources();

        public AssetManager Assets { get; } = new AssetManager();

        public virtual void StartActivity(Intent intent) => Phone.Current.StartActivity(this, intent, -1);

        public void StartActivity(Type type) => StartActivity(new Intent(this, type));
    }

    public class Intent
    {
        public const string ActionSend = "android.intent.action.SEND";
        public const string ActionSendMultiple = "android.intent.action.SEND_MULTIPLE";
        public const string ActionView = "android.intent.action.VIEW";
        public const string ExtraSubject = "android.intent.extra.SUBJECT";
        public const string ExtraText = "android.intent.extra.TEXT";
        public const string ExtraHtmlText = "android.intent.extra.HTML_TEXT";
        public const string ExtraStream = "android.intent.extra.STREAM";

        internal readonly Dictionary<string, object> Extras = new Dictionary<string, object>();

        public Intent(string action, Android.Net.Uri data = null)
        {
            Action = action;
            Data = data;
        }

        public Intent(Context context, Type type)
        {
            Component = type;
        }

        public string Action { get; private set; }
        public Android.Net.Uri Data { get; }
        public Type Component { get; }
        public string Type { get; private set; }

        public Intent PutExtra(string name, object value)
        {
            Extras[name] = value;
            return this;
        }

        public Intent PutParcelableArrayListExtra(string name, IList<IParcelable> value) => PutExtra(name, value);

        public Intent SetAction(string action)
        {
            Action = action;
            return this;
        }

        public string GetStringExtra(string name) => Extras.TryGetValue(name, out var value) ? value as string : null;

        public Intent SetType(string type)
        {
            Type = type;
            return this;
        }

        public override string ToString() =>
            string.Join(" ", new object[] { Action, Data, Type }.Concat(Extras.Select(e => $"{e.Key}={e.Value}")).Where(p => p != null));
    }

    public class DialogClickEventArgs : EventArgs
    {
    }
}

namespace Android.Content.PM
{
    [Flags]
    public enum ConfigChanges
    {
        Orientation = 0x80,
        ScreenSize = 0x400
    }

    public enum ScreenOrientation
    {
        Unspecified = -1,
        Landscape = 0,
        Portrait = 1,
        User = 2
    }

    public enum Permission
    {
        Denied = -1,
        Granted = 0
    }
}

namespace Android.OS
{
    public interface IParcelable
    {
    }

    public class Bundle
    {
    }

    public enum BuildVersionCodes
    {
        Honeycomb = 11,
        JellyBean = 16,
        M = 23
    }

    public static class Build
    {
        public static class VERSION
        {
            /// <summary>
            /// Always reports M (API 23) in this stub, whereas Android reports the API level of the
            /// running device.
            /// </summary>
            public static BuildVersionCodes SdkInt => BuildVersionCodes.M;
        }
    }

    public static class Process
    {
        public static int MyPid() => System.Diagnostics.Process.GetCurrentProcess().Id;

        public static void KillProcess(int pid) => System.Diagnostics.Process.GetProcessById(pid).Kill();
    }
}

namespace Android.App
{
    using Android.Content;

    public enum Result
    {
        Canceled = 0,
        Ok = -1
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class ApplicationAttribute : Attribute
    {
        public bool Debuggable { get; set; }
        public bool HardwareAccelerated { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class ActivityAttribute : Attribute
    {
        public string Theme { get; set; }
        public bool MainLauncher { get; set; }
        public bool NoHistory { get; set; }
        public ConfigChanges ConfigurationChanges { get; set; }
        public SoftInput WindowSoftInputMode { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class GrantUriPermissionAttribute : Attribute
    {
    }

    public class Application : Context
    {
        internal readonly List<IActivityLifecycleCallbacks> Callbacks = new List<IActivityLifecycleCallbacks>();

        public Application(IntPtr handle, JniHandleOwnership transfer)
        {
            Context = this;
        }

        public static Context Context { get; private set; }

        public virtual void OnCreate()
        {
        }

        public virtual void OnTerminate()
        {
        }

        public void RegisterActivityLifecycleCallbacks(IActivityLifecycleCallbacks callback) => Callbacks.Add(callback);

        public void UnregisterActivityLifecycleCallbacks(IActivityLifecycleCallbacks callback) => Callbacks.Remove(callback);

        public interface IActivityLifecycleCallbacks
        {
            void OnActivityCreated(Activity activity, Bundle savedInstanceState);
            void OnActivityDestroyed(Activity activity);
            void OnActivityPaused(Activity activity);
            void OnActivityResumed(Activity activity);
            void OnActivitySaveInstanceState(Activity activity, Bundle outState);
            void OnActivityStarted(Activity activity);
            void OnActivityStopped(Activity activity);
        }
    }

    public class Activity : Context
    {
        public ScreenOrientation RequestedOrientation { get; set; } = ScreenOrientation.Unspecified;

        public void StartActivityForResult(Intent intent, int requestCode) => Phone.Current.StartActivity(this, intent, requestCode);

        public void Finish() => Phone.Current.Finish(this);

        protected internal virtual void OnCreate(Bundle savedInstanceState) => Dispatch(c => c.OnActivityCreated(this, savedInstanceState));

        protected internal virtual void OnStart() => Dispatch(c => c.OnActivityStarted(this));

        protected internal virtual void OnResume() => Dispatch(c => c.OnActivityResumed(this));

        protected internal virtual void OnStop() => Dispatch(c => c.OnActivityStopped(this));

        public virtual void OnBackPressed() => Finish();

        public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults)
        {
        }

        protected internal virtual void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
        }

        private void Dispatch(Action<Application.IActivityLifecycleCallbacks> call) =>
            ((Application)Application.Context).Callbacks.ToList().ForEach(call);
    }

    /// <summary>
    /// Keeps the dialog that is shown, its view and its buttons, for the phone to show and tap.
    /// </summary>
    public class AlertDialog
    {
        internal static AlertDialog Shown;

        internal string Title, Message;
        internal View View;
        internal bool Cancelable = true;
        internal readonly List<(string Text, EventHandler<DialogClickEventArgs> Handler)> Buttons = new List<(string, EventHandler<DialogClickEventArgs>)>();

        /// <summary>
        /// Show in this stub only records this dialog as Shown and replaces any earlier one,
        /// whereas Android displays a dialog window.
        /// </summary>
        public void Show() => Shown = this;

        public void Dismiss()
        {
            if (Shown == this)
                Shown = null;
        }

        public class Builder
        {
            private readonly AlertDialog dialog = new AlertDialog();

            public Builder(Context context)
            {
            }

            public Builder SetTitle(string title)
            {
                dialog.Title = title;
                return this;
            }

            public Builder SetMessage(string message)
            {
                dialog.Message = message;
                return this;
            }

            public Builder SetView(View view)
            {
                dialog.View = view;
                return this;
            }

            public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler)
            {
                dialog.Buttons.Add((text, handler));
                return this;
            }

            /// <summary>
            /// This stub adds a negative button to the same Buttons list as positive ones, whereas
            /// Android keeps a separate negative button.
            /// </summary>
            public Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler) => SetPositiveButton(text, handler);

            public Builder SetCancelable(bool cancelable)
            {
                dialog.Cancelable = cancelable;
                return this;
            }

            public AlertDialog Create() => dialog;
        }
    }
}

namespace Android.Accounts
{
    using Android.Content;

    public static class AccountManager
    {
        internal const string ActionChooseAccount = "android.accounts.action.CHOOSE_ACCOUNT";

        /// <summary>
        /// Both overloads in this stub ignore every argument and return an intent carrying only the
        /// choose-account action, whereas Android puts the arguments into the intent's extras.
        /// </summary>
        public static Intent NewChooseAccountIntent(object selectedAccount, object allowableAccounts, string[] allowableAccountTypes, bool alwaysPromptForAccount, string descriptionOverrideText, string addAccountAuthTokenType, string[] addAccountRequiredFeatures, Bundle addAccountOptions) =>
            new Intent(ActionChooseAccount);

        public static Intent NewChooseAccountIntent(object selectedAccount, object allowableAccounts, string[] allowableAccountTypes, string descriptionOverrideText, string addAccountAuthTokenType, string[] addAccountRequiredFeatures, Bundle addAccountOptions) =>
            new Intent(ActionChooseAccount);
    }
}
