/*
 * Draws a RoundedBoxView on Android as a filled rounded rectangle with a stroked border, then
 * clips the child content to the same shape. The radius, border thickness and border color come
 * from RoundedCornerProperties attached to the element, and the fill uses the element's
 * BackgroundColor. Draw saves the canvas before clipping and restores it after base.Draw has
 * painted the children.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Views;
using LanriNor.Effects;
using Java.Lang;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Math = System.Math;
using Rect = Android.Graphics.Rect;

[assembly: ExportRenderer(typeof(CustomControls.LayoutControls.RoundedBoxView), typeof(LanriNor.Droid.Renderers.RoundedBoxViewRenderer))]
namespace LanriNor.Droid.Renderers
{
    public class RoundedBoxViewRenderer : VisualElementRenderer<StackLayout>
    {
        /// <summary>
        /// Cleared the first time ClipPath throws UnsupportedOperationException, so later draws
        /// skip clipping for this renderer.
        /// </summary>
        bool doClip = true;

        public RoundedBoxViewRenderer(Context context) : base(context)
        {

        }

        public Xamarin.Forms.Color BorderColor => RoundedCornerProperties.GetBorderColor(Element);

        public double BorderThickness => RoundedCornerProperties.GetBorderThickness(Element);

        public double RoundRadius => RoundedCornerProperties.GetRoundRadius(Element);

        protected override void OnElementChanged(ElementChangedEventArgs<StackLayout> e)
        {
            base.OnElementChanged(e);

            // Layout views default to not drawing themselves; clearing that flag lets the custom
            // Draw paint the shape.
            SetWillNotDraw(false);
            Invalidate();
        }

        public override void Draw(global::Android.Graphics.Canvas canvas)
        {
            // On API 11 to 15, ClipPath is not supported on hardware-accelerated canvases, so the
            // view uses software rendering there.
            if (Build.VERSION.SdkInt < BuildVersionCodes.JellyBean && Build.VERSION.SdkInt >= BuildVersionCodes.Honeycomb)
            {
                SetLayerType(LayerType.Software, null);
            }

            var ele = Element as CustomControls.LayoutControls.RoundedBoxView;

            if (ele != null)
            {
                var paint = new Paint
                {
                    Color = ele.BackgroundColor.ToAndroid(),
                    AntiAlias = true,
                };
                var rect = new Rect();
                GetDrawingRect(rect);

                // Scales Forms units to pixels by the ratio of drawn width to element width; for
                // example, 300 px over 100 units with a radius of 10 gives rx = 30.
                float rx = (float)(rect.Width() / ele.Width * RoundRadius);
                float bT = (float)(rect.Width() / ele.Width * BorderThickness);

                canvas.DrawRoundRect(new RectF(rect), rx, rx, paint);


                var path = new Path();
                path.Reset();
                path.AddRoundRect(new RectF(rect), rx, rx, Path.Direction.Cw);
                path.Close();

                var stroke = new Paint
                {
                    Color = BorderColor.ToAndroid(),
                    AntiAlias = false,
                    StrokeWidth = bT
                };
                stroke.SetStyle(Paint.Style.Stroke);
                canvas.DrawPath(path, stroke);
                // A transparent native background keeps a square fill from showing around the
                // rounded corners.
                SetBackgroundColor(Android.Graphics.Color.Transparent);
                // The canvas state saved here is restored after base.Draw, so the clip applies
                // only to this view's own pass.
                canvas.Save();
                if (doClip)
                {
                    try
                    {
                        canvas.ClipPath(path);
                    }
                    catch (UnsupportedOperationException)
                    {
                        doClip = false;
                    }
                }
            }
            // The children are painted inside the clip set above.
            base.Draw(canvas);
            canvas.Restore();
        }
    }
}
