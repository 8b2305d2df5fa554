/*
 * Checks the Android renderers and effects given to the app's Forms elements on the device: label
 * fonts from assets, a rounded box's drawing calls, a tiled background, an entry's border effect
 * and the lesson web view. Most tests start a fresh app with AppStart.Phone, push a page holding
 * one element, and read the screen so the page is rendered. They then take the native view from
 * the device's renderer map and check its typeface, background, padding or recorded canvas calls.
 */
using System;
using System.IO;
using System.Linq;
using Android.Graphics;
using Android.Graphics.Drawables;
using CustomControls.Effects;
using CustomControls.ImageControls;
using CustomControls.LayoutControls;
using DAL.Models.Implementations;
using LanriNor.Effects;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Xunit;
using Application = Xamarin.Forms.Application;
using Color = Xamarin.Forms.Color;
using View = Android.Views.View;

namespace LanriNor.Tests
{
    public class RendererTests
    {
        /// <summary>
        /// Shows a page holding the element on a started device and gives the element's renderer.
        /// </summary>
        private static View Show(Android.Phone phone, Xamarin.Forms.View element)
        {
            // The page is pushed onto the navigation of the current main page, and the screen is
            // read before the lookup so the new page has been rendered; the renderer found for the
            // element is cast to an Android view.
            Application.Current.MainPage.Navigation.PushAsync(new ContentPage { Content = element });
            phone.Screen();
            return (View)phone.Renderers[element];
        }

        /// <summary>
        /// Each call pushes another page with a new label, so one device can check several families
        /// in turn; a null Typeface means no asset was loaded for that family.
        /// </summary>
        private static Typeface TypefaceOf(Android.Phone phone, string family) =>
            ((LabelRenderer)Show(phone, new Label { Text = "Hello", FontFamily = family })).Control.Typeface;

        [Fact]
        public void LabelsGetTheirAssetFontAndAMissingAssetIsLogged()
        {
            var phone = AppStart.Phone();
            // Nunito and Roboto resolve to these asset files, while a family with no asset, such
            // as Serif, leaves the typeface null.
            Assert.Equal("Nunito-Bold.ttf", TypefaceOf(phone, "Nunito").Asset);
            Assert.Equal("Roboto-Light.ttf", TypefaceOf(phone, "Roboto").Asset);
            Assert.Null(TypefaceOf(phone, "Serif"));

            var console = Console.Out;
            var output = new StringWriter();
            // Moving the Nunito file out of Assets makes the lookup fail; the finally block moves
            // it back so later tests still find it even when the assertion throws.
            File.Move(System.IO.Path.Combine("Assets", "Nunito-Bold.ttf"), "Nunito-Bold.ttf");
            try
            {
                // Console output is captured only around the failing lookup, where the font error
                // is expected to be written.
                Console.SetOut(output);
                Assert.Null(TypefaceOf(phone, "Nunito"));
            }
            finally
            {
                Console.SetOut(console);
                File.Move("Nunito-Bold.ttf", System.IO.Path.Combine("Assets", "Nunito-Bold.ttf"));
            }
            Assert.Contains("### FONT ERROR", output.ToString());
        }
    
        [Fact]
        public void RoundedBoxDrawsItsFillAndScaledBorderAndClipsItsChildren()
        {
            var phone = AppStart.Phone();
            var box = new RoundedBoxView { BackgroundColor = Color.Red, Children = { new Label { Text = "inside" } } };
            // Radius 10 and border 2 appear below as 20 and a stroke width of 4, so the device
            // scales by 2, and the box fills the whole 720 by 1280 screen.
            box.SetValue(RoundedCornerProperties.RoundRadiusProperty, 10d);
            box.SetValue(RoundedCornerProperties.BorderThicknessProperty, 2d);
            box.SetValue(RoundedCornerProperties.BorderColorProperty, Color.Blue);

            var renderer = Show(phone, box);

            // The expected order is the fill with no stroke, then the border path, then a Save, a
            // clip to the same rounded rectangle for the children, and a Restore.
            Assert.Equal(new[]
            {
                "DrawRoundRect 0,0,720,1280 20 20 fill #FFFF0000 width 0",
                "DrawPath roundrect 0,0,720,1280 20 20 close stroke #FF0000FF width 4",
                "Save",
                "ClipPath roundrect 0,0,720,1280 20 20 close",
                "Restore",
            }, phone.Canvas.Recorded);
            // The renderer's own background is set to transparent, so only the drawn rounded shape
            // shows.
            Assert.Equal(Android.Graphics.Color.Transparent.Argb, ((ColorDrawable)renderer.Background).Color.Argb);
        }

        [Fact]
        public void TiledBackgroundRepeatsItsImageOnBothAxes()
        {
            // Both tile modes must be Repeat, and the bitmap width of 1 shows that the image came
            // from background.png.
            var background = (BitmapDrawable)Show(AppStart.Phone(), new TiledBackgroundContainer { BackImage = "background.png" }).Background;

            Assert.Equal(1, background.Bitmap.Width);
            Assert.Same(Shader.TileMode.Repeat, background.TileModeX);
            Assert.Same(Shader.TileMode.Repeat, background.TileModeY);
        }

        private static View EntryWithBorderEffect(Android.Phone phone, bool hasNoBorder)
        {
            // The effect and its attached HasNoBorder flag are both set before the entry is shown.
            var entry = new Entry { Effects = { new BorderEffect() } };
            BorderEffect.SetHasNoBorder(entry, hasNoBorder);
            return Show(phone, entry);
        }

        [Fact]
        public void BorderEffectRemovesTheEntryBorderOnlyWhenAsked()
        {
            var phone = AppStart.Phone();

            var plain = EntryWithBorderEffect(phone, false);
            Assert.Null(plain.Background);
            Assert.Equal(new[] { 0, 0, 0, 0 }, plain.Padding);

            var borderless = EntryWithBorderEffect(phone, true);
            // With the flag set, the background becomes a colour whose alpha, the top 8 bits of
            // the ARGB value, is 0, and the padding changes from all zero to 0,10,0,5.
            Assert.Equal(0, ((ColorDrawable)borderless.Background).Color.Argb >> 24);
            Assert.Equal(new[] { 0, 10, 0, 5 }, borderless.Padding);
        }

        [Fact]
        public void MaterialWebViewSwallowsLongPress()
        {
            // Seeds the content database with a level whose MaterialID is 5; the tap below opens a
            // page whose content is the web view.
            var phone = AppStart.Phone(null, new MaterialModel { MaterialID = 5, ShortName = "E" });
            phone.Command("tap 2");
            phone.Screen();

            var page = (ContentPage)((NavigationPage)Application.Current.MainPage).CurrentPage;
            var webView = ((WebViewRenderer)phone.Renderers[(VisualElement)page.Content]).Control;
            // The web view loads the level's index.html from the html folder, in a subfolder named
            // after the MaterialID.
            Assert.Equal($"file://{AppStart.Home}/html/5/index.html", webView.Url);
            // PerformLongClick returns true when a listener consumed the long press, which is how
            // swallowing it shows.
            Assert.True(webView.PerformLongClick());
        }
    }
}
