/*
 * Hands an email draft to another app through an Android send intent. The subject, the plain text
 * and the HTML body go in as extras. Each attachment path becomes a content URI through the app's
 * FileProvider. The intent is then started from MainActivity.PrimaryActivity.
 */
using System.Collections.Generic;
using System.IO;
using Android.Content;
using Android.OS;
using Android.Support.V4.Content;
using LanriNor.Interfaces;
using Java.IO;
using Xamarin.Essentials;

[assembly: Xamarin.Forms.Dependency(typeof(LanriNor.Droid.PlatformSpecificImplementation.EmailSender))]
namespace LanriNor.Droid.PlatformSpecificImplementation
{
    public class EmailSender : IEmailSender
    {
        public void Compose(EmailMessage message, string textMessage)
        {
            var email = new Intent(Intent.ActionSend);

            email.PutExtra(Intent.ExtraSubject, message.Subject);
            email.PutExtra(Intent.ExtraText, textMessage);
            email.PutExtra(Intent.ExtraHtmlText, message.Body);
            // This authority must match a FileProvider declared for this package, or GetUriForFile
            // throws.
            string providerAuthority = MainActivity.PrimaryActivity.ApplicationContext.PackageName + ".fileProvider";

            var uris = new List<IParcelable>();
            message.Attachments.ForEach(x =>
            {
                // The file must lie under a folder listed in the provider's path configuration, or
                // GetUriForFile throws; with no attachments no stream extra is added and the
                // action stays ActionSend.
                uris.Add(FileProvider.GetUriForFile(MainActivity.PrimaryActivity.ApplicationContext, providerAuthority,
                        new Java.IO.File(Path.GetDirectoryName(x.FullPath), Path.GetFileName(x.FullPath))));
            });
            // ActionSend carries one stream; two or more go as a list with ActionSendMultiple.
            if (uris.Count == 1)
            {
                email.PutExtra(Intent.ExtraStream, uris[0]);
            }
            else if (uris.Count > 1)
            {
                email.SetAction(Intent.ActionSendMultiple);
                email.PutParcelableArrayListExtra(Intent.ExtraStream, uris);
            }

            // The message/rfc822 type limits the receiving apps to those that accept email.
            email.SetType("message/rfc822");

            MainActivity.PrimaryActivity.StartActivity(email);
        }
    }
}
