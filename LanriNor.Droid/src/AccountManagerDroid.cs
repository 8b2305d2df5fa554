/*
 * Lets shared code ask the user to pick an account of type com.google and get its name back.
 * GetEmail starts the system chooser, then polls static fields until MainActivity.OnActivityResult
 * passes the result for ChooseAccountCode to HandleActivityResult.
 */
using System.Threading.Tasks;
using Android.Accounts;
using Android.App;
using Android.Content;
using Android.OS;
using Common.Interfaces;

[assembly: Xamarin.Forms.Dependency(typeof(LanriNor.Droid.AccountManagerDroid))]
namespace LanriNor.Droid
{
    public class AccountManagerDroid : INativeAccountManager
    {
        public static readonly int ChooseAccountCode = 10;

        private static bool FinishToken { get; set; }

        private static string AccountName { get; set; }

        public async Task<string> GetEmail()
        {
            Intent intent;

            // Below Android M the overload with an always-prompt flag, set true here, is used;
            // from M on the shorter overload without it.
            if (Build.VERSION.SdkInt < BuildVersionCodes.M)
            {
                intent = AccountManager.NewChooseAccountIntent(null, null, new[] { "com.google" }, true, null, null, null, null);
            }
            else
            {
                intent = AccountManager.NewChooseAccountIntent(null, null, new[] { "com.google" }, null, null, null, null);
            }

            Plugin.CurrentActivity.CrossCurrentActivity.Current.Activity.StartActivityForResult(intent, ChooseAccountCode);

            while (!FinishToken)
            {
                await App.Sleep(500);
            }

            // Both statics are reset so the next call waits for its own result instead of
            // returning this one.
            var value = AccountName;
            AccountName = string.Empty;
            FinishToken = false;
            return value;
        }

        public static void HandleActivityResult(Result resultCode, Intent data)
        {
            // A cancelled chooser yields an empty name, which GetEmail then returns.
            AccountName = resultCode != Result.Canceled
                ? data.GetStringExtra("authAccount")
                : string.Empty;
            FinishToken = true;
        }
    }
}
