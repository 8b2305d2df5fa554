// Stand-ins for the Android side of the plugins the app calls (not to be had without Mono.Android):
// Plugin.CurrentActivity, Plugin.Permissions, Plugin.InAppBilling (it answers unpaid), ImageCircle,
// NControl and NGraphics' Android setup, AppCenter, and Andapex.ZipLib, which hands on to
// System.IO.Compression.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;

namespace Plugin.CurrentActivity
{
    public class CrossCurrentActivity
    {
        public static CrossCurrentActivity Current { get; } = new CrossCurrentActivity();

        public Activity Activity { get; set; }

        /// <summary>
        /// Does nothing in this stub, unlike the plugin, which registers for activity lifecycle
        /// callbacks to follow the current activity; here Activity is set only by the two-argument
        /// Init.
        /// </summary>
        public void Init(Application application)
        {
        }

        public void Init(Activity activity, Bundle bundle) => Activity = activity;
    }
}

namespace Plugin.Permissions
{
    public class PermissionsImplementation
    {
        public static PermissionsImplementation Current { get; } = new PermissionsImplementation();

        /// <summary>
        /// What the system answered for each permission asked.
        /// </summary>
        internal readonly Dictionary<string, Permission> Results = new Dictionary<string, Permission>();

        public void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults)
        {
            for (int i = 0; i < permissions.Length; i++)
                Results[permissions[i]] = grantResults[i];
        }
    }
}

namespace Plugin.InAppBilling
{
    /// <summary>
    /// Nothing is ever bought here: the results that reach it are kept, and none is a purchase.
    /// </summary>
    public class InAppBillingImplementation
    {
        internal static readonly List<(int RequestCode, Result ResultCode)> Results = new List<(int, Result)>();

        public static void HandleActivityResult(int requestCode, Result resultCode, Intent data) => Results.Add((requestCode, resultCode));
    }
}

namespace ImageCircle.Forms.Plugin.Droid
{
    public class ImageCircleRenderer
    {
        public static void Init()
        {
        }
    }
}

namespace NControl.Droid
{
    public class NControlViewRenderer
    {
        public static void Init()
        {
        }
    }
}

namespace NGraphics
{
    public static class PlatformEx
    {
        public static void SetDisplayDensity(double scaleX, double scaleY)
        {
        }
    }
}

namespace Microsoft.AppCenter
{
    public static class AppCenter
    {
        /// <summary>
        /// Starts nothing and sends nothing, unlike AppCenter, which starts the given services with
        /// the secret.
        /// </summary>
        public static void Start(string appSecret, params Type[] services)
        {
        }
    }
}

namespace Microsoft.AppCenter.Analytics
{
    public class Analytics
    {
    }
}

namespace Microsoft.AppCenter.Crashes
{
    public class ErrorReport
    {
    }

    public class ErrorAttachmentLog
    {
        public string FileName { get; private set; }
        public byte[] Data { get; private set; }

        public static ErrorAttachmentLog AttachmentWithText(string text, string fileName) =>
            new ErrorAttachmentLog { FileName = fileName, Data = System.Text.Encoding.UTF8.GetBytes(text) };
    }

    public delegate IEnumerable<ErrorAttachmentLog> GetErrorAttachmentsCallback(ErrorReport report);

    public class Crashes
    {
        /// <summary>
        /// Kept but never called in this stub; AppCenter calls it when it sends a crash report.
        /// </summary>
        public static GetErrorAttachmentsCallback GetErrorAttachments { get; set; }
    }
}

namespace Andapex
{
    public class ZipLib
    {
        public void Unzip(Stream zipStream, string dstPath)
        {
            using (var archive = new ZipArchive(zipStream))
                foreach (var entry in archive.Entries)
                {
                    var path = Path.Combine(dstPath, entry.FullName);
                    Directory.CreateDirectory(Path.GetDirectoryName(path));
                    if (entry.Name != "")
                        entry.ExtractToFile(path, true);
                }
        }
    }
}
