/*
 * Shows an action sheet as a native dialog and hands the choice back as a task. UseActionSheet
 * builds the dialog on MainActivity.PrimaryActivity and returns the TaskCompletionSource's task; a
 * list click or the cancel button completes it with the chosen text. One sheet at a time is
 * tracked in the instance fields.
 */
using System;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using Common.Interfaces;
using Xamarin.Forms;
using Application = Android.App.Application;
using ListView = Android.Widget.ListView;

[assembly: Xamarin.Forms.Dependency(typeof(LanriNor.Droid.ActionSheet))]
namespace LanriNor.Droid
{
    public class ActionSheet : IActionSheet
    {
        private TaskCompletionSource<string> tcs;
        private string strCancel;

        private Android.App.AlertDialog dlg;

        public Task<string> UseActionSheet(Page p, string title, string cancel, params string[] buttons)
        {
            // A sheet still pending from an earlier call is completed with that call's cancel text
            // before the fields are replaced, so its awaiter does not hang.
            tcs?.TrySetResult(strCancel);
            tcs?.Task.Dispose();
            dlg = null;
            tcs = new TaskCompletionSource<string>();
            strCancel = cancel;
            try
            {
                if (MainActivity.PrimaryActivity != null)
                {
                    CreateDialog(title, cancel, buttons);
                    dlg?.Show();
                }
                else
                {
                    // Without an activity no dialog can be shown, so the task completes at once
                    // with the cancel text.
                    tcs.TrySetResult(cancel);
                }
            }
            catch (Exception ex)
            {
                tcs.TrySetResult(cancel);
                p.DisplayAlert("Error", ex.Message, "OK");
            }

            return tcs.Task;
        }

        private void CreateDialog(string title, string cancel, params string[] buttons)
        {
            var builder = new AlertDialog.Builder(MainActivity.PrimaryActivity);
            var view = LayoutInflater.FromContext(MainActivity.PrimaryActivity).Inflate(Resource.Layout.ListDialog, null);
            var titleText = view.FindViewById<TextView>(Resource.Id.dialogTitle);

            if (titleText != null)
            {
                titleText.Text = title;
            }

            var listView = view.FindViewById<ListView>(Resource.Id.list);
            if (listView != null)
            {
                var adapter = new ArrayAdapter(Application.Context, Resource.Layout.ActionSheetItem, buttons);
                listView.Adapter = adapter;
                listView.ItemClick += Lv_ItemClick;
            }

            builder.SetView(view);
            builder.SetNegativeButton(cancel, OnItemSelect);
            // Not cancelable: back presses and outside touches are ignored, so the task only ends
            // through a list item or the cancel button.
            builder.SetCancelable(false);
            dlg = builder.Create();
        }

        private void Lv_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            var listView = sender as ListView;
            string result = listView?.GetItemAtPosition(e.Position).ToString();
            // An empty item text leaves the dialog open and the task pending.
            if (!string.IsNullOrEmpty(result))
            {
                tcs.TrySetResult(result);
                dlg.Dismiss();
            }
        }

        private void OnItemSelect(object sender, DialogClickEventArgs e)
        {
            // TrySetResult makes a second completion of the same task a no-op.
            tcs.TrySetResult(strCancel);
            dlg.Dismiss();
        }
    }
}
