/*
 * Replaces the renderer for every Xamarin.Forms Label on Android so that the FontFamily names
 * "Roboto" and "Nunito" load font files bundled as assets; other names keep the default renderer's
 * handling.
 */
using Android.Graphics;
using Android.Runtime;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
[assembly: ExportRenderer(typeof(Label), typeof(LanriNor.Droid.Renderers.LableFontRenderer))]
namespace LanriNor.Droid.Renderers
{
    public class LableFontRenderer : LabelRenderer
    {
        public LableFontRenderer(Android.Content.Context context) : base(context)
        {

        }

        protected override void OnElementChanged(ElementChangedEventArgs<Label> e)
        {
            base.OnElementChanged(e);

            // Without a native TextView there is nothing to set a typeface on.
            if (Control == null)
            {
                return;
            }

            try
            {
                // Names must match exactly, and a new Typeface is loaded from assets on each
                // element change. If an asset is missing, CreateFromAsset throws, the error is
                // only printed, and the label keeps its previous font.
                if (e.NewElement.FontFamily == "Roboto")
                {
                    var nTypeFace = Typeface.CreateFromAsset(global::Android.App.Application.Context.Assets, "Roboto-Light.ttf");
                    Control.SetTypeface(nTypeFace, TypefaceStyle.Normal);
                }
                else if (e.NewElement.FontFamily == "Nunito")
                {
                    var nTypeFace = Typeface.CreateFromAsset(global::Android.App.Application.Context.Assets, "Nunito-Bold.ttf");
                    Control.SetTypeface(nTypeFace, TypefaceStyle.Normal);
                }
            }
            catch (Exception)
            {
                System.Console.WriteLine("### FONT ERROR");
            }



        }
    }
}
