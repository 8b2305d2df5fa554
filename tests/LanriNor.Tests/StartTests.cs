/*
 * Tests an app started through AppStart.Phone, which takes an optional account chooser answer and
 * optional levels and renders the current page as text lines such as "== LevelsView" or "Button
 * E". Tests tap rendered elements, send commands such as "back" or "restart", or forward activity
 * and permission results. They then check the text screen, the Xamarin.Forms navigation stack or
 * services from DependencyService.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Android.App;
using Android.Content.PM;
using Common.Interfaces;
using CustomControls.Buttons;
using DAL.Models.Implementations;
using LanriNor.Views;
using LanriNor.Views.Cells;
using LanriNor.ViewModels;
using Microsoft.AppCenter.Crashes;
using Plugin.InAppBilling;
using Plugin.Permissions;
using Xamarin.Forms;
using Xunit;
using Application = Xamarin.Forms.Application;

namespace LanriNor.Tests
{
    public class StartTests
    {
        /// <summary>
        /// Expected styles follow list position: the first button is big and the last is small.
        /// MaterialIDs 1 to 4 match grid rows 1 to 4.
        /// </summary>
        private static readonly MaterialModel[] Levels =
        {
            new MaterialModel { MaterialID = 1, ShortName = "E" },
            new MaterialModel { MaterialID = 2, ShortName = "SP" },
            new MaterialModel { MaterialID = 3, ShortName = "LEVEL3" },
            new MaterialModel { MaterialID = 4, ShortName = "B1" },
        };

        /// <summary>
        /// This is read through Application.Current at call time, so it follows whatever main page
        /// is current when a test reads it.
        /// </summary>
        private static INavigation Navigation => Application.Current.MainPage.Navigation;

        [Fact]
        public void StartShowsAStyledButtonForEachLevelUnderTheTitle()
        {
            var screen = AppStart.Phone(null, Levels).Screen();

            Assert.StartsWith("== LevelsView", screen);
            Assert.Contains("Label Select a level", screen);
            // Cast throws if any child is not a HexagonButton, so the grid must hold only level
            // buttons.
            var buttons = ((Layout<View>)((Page)Navigation.NavigationStack[0]).FindByName<Grid>("ButtonsGrid")).Children.Cast<HexagonButton>().ToList();
            Assert.Equal(new[] { "E", "SP", "LEVEL3", "B1" }, buttons.Select(b => b.Text));
            // Styles are compared by reference against the app resource entries, so a copied style
            // would fail.
            Assert.Equal(new[] { "HexagonButtonBig", "HexagonButtonStyle2", "HexagonButtonStyle3", "HexagonButtonSmall" }.Select(k => Application.Current.Resources[k]), buttons.Select(b => (object)b.Style));
            // Row 0 stays free; level buttons start at row 1.
            Assert.Equal(new[] { 1, 2, 3, 4 }, buttons.Select(b => Grid.GetRow(b)));
        }

        [Fact]
        public void TappingALevelOpensItsMaterialPageAndOtherParametersDoNothing()
        {
            var phone = AppStart.Phone(null, Levels);
            var button = ((Grid)((Page)Navigation.NavigationStack[0]).FindByName("ButtonsGrid")).Children.OfType<HexagonButton>().Last();
            // The string "4" replaces B1's parameter, so tapping B1 leaves only the root on the
            // stack. SP keeps its parameter and opens html/2 for MaterialID 2.
            button.CommandParameter = "4";

            AppStart.Tap(phone, "Button B1");
            Assert.Single(Navigation.NavigationStack);

            AppStart.Tap(phone, "Button SP");
            Assert.Contains($"WebView file://{AppStart.Home}/html/2/index.html", phone.Screen());
        }

        [Fact]
        public void HomeBackAndEmblemStayOnTheRootAndAboutOpensTheAboutPage()
        {
            var phone = AppStart.Phone();

            // None of these taps may leave LevelsView; only about.png navigates.
            foreach (var thing in new[] { "Image home.png", "Image back.png", "Image emblem.png" })
            {
                AppStart.Tap(phone, thing);
                Assert.StartsWith("== LevelsView", phone.Screen());
            }
            AppStart.Tap(phone, "Image about.png");
            Assert.Contains("Label Learn at your own pace", phone.Screen());
        }

        [Fact]
        public void BackKeyPopsAndIsIgnoredOnResults()
        {
            var phone = AppStart.Phone(null, Levels);
            AppStart.Tap(phone, "Button E");

            phone.Command("back");
            Assert.StartsWith("== LevelsView", phone.Screen());

            // ResultsView is pushed directly, and the back command then leaves it in place.
            Navigation.PushAsync(new ResultsView());
            phone.Command("back");
            Assert.StartsWith("== ResultsView", phone.Screen());
        }

        [Fact]
        public void BackKeyAtTheRootEndsTheProcess()
        {
            // A separate mono process is used because ending the process can only be seen from
            // outside. The output must still begin with the LevelsView screen printed before the
            // back key arrives.
            var start = new ProcessStartInfo("mono", "Device.exe") { UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true };
            using (var device = Process.Start(start))
            {
                device.StandardInput.WriteLine("back");
                // The 30000 ms limit keeps the test from hanging if the process does not end.
                Assert.True(device.WaitForExit(30000));
                Assert.StartsWith("== LevelsView", device.StandardOutput.ReadToEnd());
            }
        }

        [Fact]
        public void AccountChooserAnswerReachesGetEmail()
        {
            AppStart.Phone("pupil@example.com");
            Assert.Equal("pupil@example.com", DependencyService.Get<INativeAccountManager>().GetEmail().Result);

            // A phone started without an answer yields an empty string, not the earlier address.
            AppStart.Phone();
            Assert.Equal("", DependencyService.Get<INativeAccountManager>().GetEmail().Result);
        }

        [Fact]
        public void OtherActivityResultsReachBilling()
        {
            // The billing plugin records request code 1001 and Result.Ok as one pair.
            AppStart.Phone().ActivityResult(1001, Result.Ok, null);

            Assert.Equal((1001, Result.Ok), InAppBillingImplementation.Results.Last());
        }

        [Fact]
        public void PermissionResultsReachThePermissionsPlugin()
        {
            AppStart.Phone().PermissionsResult(7, new[] { "android.permission.CAMERA" }, new[] { Permission.Granted });

            Assert.Equal(Permission.Granted, PermissionsImplementation.Current.Results["android.permission.CAMERA"]);
        }

        [Fact]
        public void PickImageFlagIsResetWhenTheActivityRestarts()
        {
            var phone = AppStart.Phone();
            var parameters = DependencyService.Get<IApplicationParamsProvider>();
            parameters.IsPickImage = true;
            Assert.True(parameters.IsPickImage);

            // The restart clears the flag on the provider instance fetched earlier.
            phone.Command("restart");
            Assert.False(parameters.IsPickImage);
        }

        [Fact]
        public void CrashReportsCarryTheErrorLog()
        {
            AppStart.Phone();
            DependencyService.Get<IErrorLog>().Log("lost connection");

            // There must be exactly one attachment, named log.txt, whose UTF-8 text holds the
            // logged line.
            var attachment = Assert.Single(Crashes.GetErrorAttachments(new ErrorReport()));
            Assert.Equal("log.txt", attachment.FileName);
            Assert.Contains("lost connection", System.Text.Encoding.UTF8.GetString(attachment.Data));
        }

        /// <summary>
        /// This is a plain ICellViewModel, so SimpleFastCell can bind without a real view model.
        /// </summary>
        private class Topic : ICellViewModel
        {
            public string IconPath { get; set; }
            public string Name { get; set; }
            public string CompletionString { get; set; }
            public bool IsDone { get; set; }
        }

        [Fact]
        public void FastCellShowsEachRowRightWhenRecycled()
        {
            var phone = AppStart.Phone();
            var topics = new List<Topic>
            {
                new Topic { IconPath = "home.png", Name = "Numbers", CompletionString = "2 of 5", IsDone = false },
                new Topic { IconPath = "back.png", Name = "Letters", CompletionString = "5 of 5", IsDone = true },
            };
            // RecycleElement reuses cells, so each row must be rebound from its own item.
            Navigation.PushAsync(new ContentPage { Content = new ListView(ListViewCachingStrategy.RecycleElement) { ItemTemplate = new DataTemplate(typeof(SimpleFastCell)), ItemsSource = topics } });

            // Splitting on "Row" gives the text before the first row plus one part per item, so
            // two topics give 3.
            var rows = phone.Screen().Split(new[] { "Row" }, System.StringSplitOptions.None);
            Assert.Equal(3, rows.Length);
            Assert.Equal("\nImage home.png\nLabel Numbers\nLabel 2 of 5\n", rows[1]);
            // A done topic shows an Image with an empty source in place of the completion label.
            Assert.Equal("\nImage back.png\nLabel Letters\nImage \n", rows[2]);
        }
    }
}
