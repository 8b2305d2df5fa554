/*
 * Exercises the app's platform services, each fetched through DependencyService after
 * AppStart.Phone has started the app on a fresh app folder: account store, action sheet, files,
 * decryption, fonts, orientation, error log, images, project data, rating, downloads, unzipping
 * and email. The tests check the files left in the app folder, what the device shows on screen and
 * the intents it was asked to open. AppStart deletes and rebuilds the one shared app folder, so
 * these tests depend on the assembly attribute in SpeechBubbleTests that turns off parallel test
 * runs.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using Common;
using Common.Enums;
using Common.Interfaces;
using CustomControls.Interfaces;
using LanriNor.AppResources;
using LanriNor.Interfaces;
using Plugin.CurrentActivity;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xunit;
using Application = Xamarin.Forms.Application;
using Image = System.Drawing.Image;
using Size = System.Drawing.Size;
using ScreenOrientation = Android.Content.PM.ScreenOrientation;

namespace LanriNor.Tests
{
    public class ServiceTests
    {
        /// <summary>
        /// Joins the app folder with the given parts; for example, InHome("html", "page.html")
        /// gives Home/html/page.html.
        /// </summary>
        private static string InHome(params string[] parts) => Path.Combine(new[] { AppStart.Home }.Concat(parts).ToArray());

        [Fact]
        public void AccountStoreKeepsRateResultAndEnterNumberAcrossRestarts()
        {
            var phone = AppStart.Phone();
            var store = DependencyService.Get<IAccountDataStoreManager>();
            // A fresh folder holds no saved values, so the store answers Ask and 0.
            Assert.Equal(RateResult.Ask, store.GetUserRateResult());
            Assert.Equal(0, store.GetEnterNumber());

            store.SaveUserRateResult(RateResult.DontRate);
            store.SaveEnterNumber(3);
            phone.Command("restart");

            // A new instance is asked for after the restart, so the values must come from storage
            // and not from the first instance's fields.
            var again = DependencyService.Get<IAccountDataStoreManager>(DependencyFetchTarget.NewInstance);
            Assert.Equal(RateResult.DontRate, again.GetUserRateResult());
            Assert.Equal(3, again.GetEnterNumber());
        }

        [Fact]
        public void ActionSheetGivesThePickedItemOrTheCancelText()
        {
            var phone = AppStart.Phone();
            var sheet = DependencyService.Get<IActionSheet>();

            // The returned task is completed by tapping on the device's dialog, so Result is read
            // only after the tap.
            var picked = sheet.UseActionSheet(Application.Current.MainPage, "Share", "Close", "Mail", "Chat");
            var screen = phone.Screen();
            Assert.Contains("Text Share", screen);
            Assert.Contains("Item Mail", screen);
            AppStart.Tap(phone, "Item Chat");
            Assert.Equal("Chat", picked.Result);

            var cancelled = sheet.UseActionSheet(Application.Current.MainPage, "Share", "Close", "Mail");
            // Tapping the cancel button gives its own text, and the dialog is gone afterwards.
            AppStart.Tap(phone, "Button Close");
            Assert.Equal("Close", cancelled.Result);
            Assert.DoesNotContain("Dialog", phone.Screen());
        }

        [Fact]
        public void FilesAreWrittenToTheHtmlFolderAndMovedToTheAvatar()
        {
            AppStart.Phone();
            var files = DependencyService.Get<IWorkingWithFiles>();
            // The existing file is longer than the new text, so the check shows the old content is
            // fully replaced and no tail of it is left.
            File.WriteAllText(InHome("html", "page.html"), "old and longer");

            Assert.Equal(InHome("html", "page.html"), files.CreateHtmlFile("page.html", "new"));
            Assert.Equal("new", File.ReadAllText(InHome("html", "page.html")));

            File.WriteAllText(InHome("photo.jpg"), "photo");
            // The photo is moved, not copied, to the fixed name avatar.jpg in the app folder.
            Assert.Equal(InHome("avatar.jpg"), files.MoveFileToAppDirectory(InHome("photo.jpg")));
            Assert.Equal("photo", File.ReadAllText(InHome("avatar.jpg")));
            Assert.False(File.Exists(InHome("photo.jpg")));
        }

        [Fact]
        public void DecryptionGivesBackTheOriginalBytes()
        {
            AppStart.Phone();
            // The 32 ASCII characters give 256 bits, so the password serves as both key and IV of
            // a Rijndael cipher with 256-bit blocks; the test passes only if Def decrypts with
            // matching settings.
            const string password = "0123456789abcdef0123456789abcdef";
            var original = Encoding.UTF8.GetBytes("<html>lesson</html>");
            var cipher = new RijndaelManaged { KeySize = 256, BlockSize = 256, Key = Encoding.ASCII.GetBytes(password), IV = Encoding.ASCII.GetBytes(password) };
            var encrypted = cipher.CreateEncryptor().TransformFinalBlock(original, 0, original.Length);

            var decrypted = new MemoryStream();
            DependencyService.Get<IDecryption>().Def(new MemoryStream(encrypted), password).CopyTo(decrypted);
            Assert.Equal(original, decrypted.ToArray());
        }

        [Fact]
        public void FontHelperOpensTheNunitoFont()
        {
            AppStart.Phone();
            // Any three bytes will do, since only the length is checked, which shows the helper
            // opened this file in the html folder.
            File.WriteAllBytes(InHome("html", "Nunito-Bold.ttf"), new byte[] { 1, 2, 3 });

            using (var stream = DependencyService.Get<IFontHelper>().GetNunitoFontStream())
                Assert.Equal(3, stream.Length);
        }

        [Fact]
        public void OrientationIsSetOnTheCurrentActivity()
        {
            AppStart.Phone();
            var orientation = DependencyService.Get<IOrientationService>();

            orientation.Landscape();
            // Landscape sets RequestedOrientation on the activity tracked by CrossCurrentActivity,
            // which is the app's MainActivity.
            Assert.Equal(ScreenOrientation.Landscape, CrossCurrentActivity.Current.Activity.RequestedOrientation);
            Assert.IsType<Droid.MainActivity>(CrossCurrentActivity.Current.Activity);
            orientation.All();
            Assert.Equal(ScreenOrientation.User, CrossCurrentActivity.Current.Activity.RequestedOrientation);
            // Landscape followed by Portrait ends at User, so Portrait leaves the orientation
            // free, as All does, instead of locking it.
            orientation.Landscape();
            orientation.Portrait();
            Assert.Equal(ScreenOrientation.User, CrossCurrentActivity.Current.Activity.RequestedOrientation);
        }

        [Fact]
        public void ErrorLogKeepsTheNewest300LinesFirstAndGetLogDeletesIt()
        {
            AppStart.Phone();
            var log = DependencyService.Get<IErrorLog>();
            // An empty or absent log reads as an empty string.
            Assert.Equal("", log.GetLog());

            // 305 entries are five more than the 300 kept, so entries 0 to 4 are dropped.
            for (int i = 0; i < 305; i++)
                log.Log("entry " + i);

            var lines = log.GetLog().Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
            Assert.Equal(300, lines.Length);
            Assert.EndsWith(" entry 304", lines[0]);
            Assert.EndsWith(" entry 5", lines[299]);
            // Reading the log deletes it, so a second read is empty.
            Assert.Equal("", log.GetLog());
        }

        [Fact]
        public void ImageStreamOpensTheNamedDrawable()
        {
            AppStart.Phone();
            var bytes = new MemoryStream();
            DependencyService.Get<IImageStream>().GetStream("home").CopyTo(bytes);

            // The stream must match the drawable resource home.png byte for byte.
            Assert.Equal(File.ReadAllBytes(Path.Combine("Resources", "drawable", "home.png")), bytes.ToArray());
        }

        /// <summary>
        /// Builds a JPEG whose left half is red and right half is blue; with an odd width the blue
        /// half gets the extra column, for example 7 gives 3 red and 4 blue.
        /// </summary>
        private static byte[] Jpeg(int width, int height)
        {
            using (var image = new Bitmap(width, height))
            using (var graphics = Graphics.FromImage(image))
            using (var stream = new MemoryStream())
            {
                graphics.FillRectangle(Brushes.Red, 0, 0, width / 2, height);
                graphics.FillRectangle(Brushes.Blue, width / 2, 0, width - width / 2, height);
                image.Save(stream, ImageFormat.Jpeg);
                return stream.ToArray();
            }
        }

        /// <summary>
        /// A JPEG whose EXIF orientation says it must be turned 90 degrees clockwise.
        /// </summary>
        private static byte[] RotatedJpeg(int width, int height)
        {
            var exif = new byte[] { 0xFF, 0xE1, 0, 34, (byte)'E', (byte)'x', (byte)'i', (byte)'f', 0, 0, (byte)'I', (byte)'I', 42, 0, 8, 0, 0, 0, 1, 0, 0x12, 0x01, 3, 0, 1, 0, 0, 0, 6, 0, 0, 0, 0, 0, 0, 0 };
            var jpeg = Jpeg(width, height);
            // The segment goes after the first two bytes of the plain JPEG, so the file still
            // starts as a JPEG.
            return jpeg.Take(2).Concat(exif).Concat(jpeg.Skip(2)).ToArray();
        }

        [Fact]
        public void CutToSquareCropsDownsamplesAndTurnsPhotosUpright()
        {
            AppStart.Phone();
            var worker = DependencyService.Get<IImageWorker>();

            File.WriteAllBytes(InHome("wide.jpg"), Jpeg(1000, 700));
            Assert.True(worker.CutToSquare(InHome("wide.jpg")));
            using (var image = Image.FromFile(InHome("wide.jpg")))
            {
                Assert.Equal(ImageFormat.Jpeg.Guid, image.RawFormat.Guid);
                // A 1000 by 700 photo is cropped square and scaled down to 175 by 175, a quarter
                // of the shorter side, and saved back in place as JPEG.
                Assert.Equal(new Size(175, 175), image.Size);
            }

            File.WriteAllBytes(InHome("turned.jpg"), RotatedJpeg(320, 160));
            Assert.True(worker.CutToSquare(InHome("turned.jpg")));
            using (var image = new Bitmap(InHome("turned.jpg")))
            {
                // After the 90-degree clockwise turn the 320 by 160 image is 160 wide and 320
                // tall, red above blue; the middle 160 rows are kept, so red lies near y 10 and
                // blue near y 150.
                Assert.Equal(new Size(160, 160), image.Size);
                Assert.True(image.GetPixel(80, 10).R > 200 && image.GetPixel(80, 10).B < 60, "red on top");
                Assert.True(image.GetPixel(80, 150).B > 200 && image.GetPixel(80, 150).R < 60, "blue below");
            }

            File.WriteAllText(InHome("notes.jpg"), "not an image");
            // A file that does not decode as an image gives false instead of throwing.
            Assert.False(worker.CutToSquare(InHome("notes.jpg")));
        }

        [Fact]
        public void ProjectDataWorkerChecksVersionsAndManagesFiles()
        {
            AppStart.Phone();
            var worker = DependencyService.Get<IProjectDataWorker>();
            // With no version file yet, any version counts as needing an update.
            Assert.True(worker.IsUpdateNeeded(1));

            // The stored version is 5 with a trailing newline; only a higher number, here 6, needs
            // an update.
            worker.StoreVersionFile(new MemoryStream(Encoding.ASCII.GetBytes("5\n")));
            Assert.False(worker.IsUpdateNeeded(4));
            Assert.False(worker.IsUpdateNeeded(5));
            Assert.True(worker.IsUpdateNeeded(6));

            File.WriteAllText(InHome("Version.data"), "five");
            // A version file that is not a number makes the check throw, and the bad text is
            // written to the error log.
            Assert.Throws<Java.Lang.IllegalArgumentException>(() => worker.IsUpdateNeeded(6));
            Assert.Contains("Version parsing error: five", DependencyService.Get<IErrorLog>().GetLog());

            File.Move(InHome("LanriNor_Content.db3"), InHome("LanriNor.db3"));
            // Once DataBaseExist has answered true, no file named LanriNor.db3 is left in the app
            // folder.
            Assert.True(worker.DataBaseExist());
            Assert.False(File.Exists(InHome("LanriNor.db3")));

            File.WriteAllText(InHome("data.bin"), "1234");
            // data.bin holds 4 bytes, so an expected size of 4 needs no update, 5 does, and a
            // missing file does too.
            Assert.False(worker.IsNeedUpdateFile(InHome("data.bin"), 4));
            Assert.True(worker.IsNeedUpdateFile(InHome("data.bin"), 5));
            Assert.True(worker.IsNeedUpdateFile(InHome("missing.bin"), 4));

            Assert.True(worker.ReplaceFileText(InHome("text.txt"), "replaced"));
            Assert.Equal("replaced", File.ReadAllText(InHome("text.txt")));
            // Writing into a folder that does not exist gives false instead of throwing.
            Assert.False(worker.ReplaceFileText(InHome("no", "such", "folder.txt"), "lost"));

            // Moving a file that does not exist is ignored; data.bin then lands at moved.bin.
            worker.MoveFile(InHome("missing.bin"), InHome("moved.bin"));
            worker.MoveFile(InHome("data.bin"), InHome("moved.bin"));
            Assert.True(File.Exists(InHome("moved.bin")));

            worker.CreateDiectory(InHome("html", "7"));
            Assert.True(Directory.Exists(InHome("html", "7")));

            // DeleteExisting removes the html folder, the database and the version file.
            worker.DeleteExisting();
            Assert.False(Directory.Exists(InHome("html")));
            Assert.False(worker.DataBaseExist());
            Assert.False(File.Exists(InHome("Version.data")));

            // A second run, with only the version file present, still removes it.
            File.WriteAllText(InHome("Version.data"), "5");
            worker.DeleteExisting();
            Assert.False(File.Exists(InHome("Version.data")));
        }

        [Fact]
        public void RatePopupGivesEachChoiceAndRateOpensTheMarket()
        {
            var phone = AppStart.Phone();
            // Each choice on the rate popup is paired with the RateResult it should give; the
            // popup is opened again for each.
            var choices = new[] { ("Rate Lanrinor", RateResult.Rate), ("Remind me later", RateResult.Ask), ("Don't remind me later", RateResult.DontRate) };

            foreach (var (choice, result) in choices)
            {
                var rating = DependencyService.Get<IRateApp>().RateApp();
                AppStart.Tap(phone, "Item " + choice);
                Assert.Equal(result, rating.Result);
            }
            // Over all three choices the device opened only one intent: a VIEW intent for the
            // app's store page.
            var opened = Assert.Single(phone.Opened);
            Assert.Equal((Android.Content.Intent.ActionView, "https://play.google.com/store/apps/details?id=com.lanmerex.lanrinor"), (opened.Action, opened.Data.ToString()));
        }

        [Fact]
        public void DownloadsFromAServerAndPassesErrorsOn()
        {
            AppStart.Phone();
            // Listening on port 0 makes the system pick a free port, which is released again so
            // HttpListener can take it for its prefix.
            var port = new TcpListener(IPAddress.Loopback, 0);
            port.Start();
            var prefix = $"http://127.0.0.1:{((IPEndPoint)port.LocalEndpoint).Port}/";
            port.Stop();
            using (var server = new HttpListener { Prefixes = { prefix } })
            {
                server.Start();
                Task.Run(() =>
                {
                    // The server answers exactly two requests with the same body, giving status
                    // 200 for /Version.data and 404 for any other path.
                    for (int i = 0; i < 2; i++)
                    {
                        var context = server.GetContext();
                        var body = Encoding.UTF8.GetBytes("version 7");
                        context.Response.StatusCode = context.Request.Url.AbsolutePath == "/Version.data" ? 200 : 404;
                        context.Response.OutputStream.Write(body, 0, body.Length);
                        context.Response.Close();
                    }
                });
                var web = DependencyService.Get<IWebWorker>();

                // A successful download gives a non-negative duration and writes the body to the
                // target path.
                Assert.True(web.DownloadFile(prefix + "Version.data", InHome("Version.data")) >= TimeSpan.Zero);
                Assert.Equal("version 7", File.ReadAllText(InHome("Version.data")));
                // The 404 answer comes out of the service as a WebException.
                Assert.Throws<WebException>(() => web.DownloadFile(prefix + "missing", InHome("missing")));
            }
        }

        [Fact]
        public void UnzipsIntoTheGivenFolderOrTheAppFolder()
        {
            AppStart.Phone();
            var zip = new MemoryStream();
            // leaveOpen keeps the MemoryStream usable after the archive is disposed, which writes
            // the finished zip; its bytes are then copied into a new stream for each unzip.
            using (var archive = new ZipArchive(zip, ZipArchiveMode.Create, true))
            using (var writer = new StreamWriter(archive.CreateEntry("html/1/index.html").Open()))
                writer.Write("lesson");

            var unzip = DependencyService.Get<IZipResource>();
            unzip.Unzip(new MemoryStream(zip.ToArray()), InHome("content"));
            Assert.Equal("lesson", File.ReadAllText(InHome("content", "html", "1", "index.html")));
            // A null target folder unzips into the app folder itself.
            unzip.Unzip(new MemoryStream(zip.ToArray()), null);
            Assert.Equal("lesson", File.ReadAllText(InHome("html", "1", "index.html")));
        }

        [Fact]
        public void ComposedEmailCarriesTextHtmlAndTheAttachmentsProviderUri()
        {
            var phone = AppStart.Phone();
            File.WriteAllText(InHome("Log.txt"), "log");
            var message = new EmailMessage { Subject = "Problem", Body = "<b>help</b>" };
            message.Attachments.Add(new EmailAttachment(InHome("Log.txt")));

            DependencyService.Get<IEmailSender>().Compose(message, "help");

            var intent = phone.Opened.Last();
            Assert.Equal(Android.Content.Intent.ActionSend, intent.Action);
            // One attachment is sent with the SEND action and the message/rfc822 type; the second
            // argument becomes the plain text and the body the HTML text.
            Assert.Equal("message/rfc822", intent.Type);
            Assert.Equal("Problem", intent.GetStringExtra(Android.Content.Intent.ExtraSubject));
            Assert.Equal("help", intent.GetStringExtra(Android.Content.Intent.ExtraText));
            Assert.Equal("<b>help</b>", intent.GetStringExtra(Android.Content.Intent.ExtraHtmlText));
            // The file in the app folder is sent as a content URI of the app's file provider,
            // under files/.
            Assert.Equal("content://com.lanmerex.lanrinor.fileProvider/files/Log.txt", intent.Extras[Android.Content.Intent.ExtraStream].ToString());

            File.WriteAllText(InHome("Notes.txt"), "notes");
            message.Attachments.Add(new EmailAttachment(InHome("Notes.txt")));
            DependencyService.Get<IEmailSender>().Compose(message, "help");

            intent = phone.Opened.Last();
            // A second attachment switches the intent to SEND_MULTIPLE, and the stream extra
            // becomes a list of both URIs in attachment order.
            Assert.Equal(Android.Content.Intent.ActionSendMultiple, intent.Action);
            Assert.Equal(new[] { "content://com.lanmerex.lanrinor.fileProvider/files/Log.txt", "content://com.lanmerex.lanrinor.fileProvider/files/Notes.txt" },
                ((System.Collections.Generic.IList<Android.OS.IParcelable>)intent.Extras[Android.Content.Intent.ExtraStream]).Select(uri => uri.ToString()));
        }
    }
}
