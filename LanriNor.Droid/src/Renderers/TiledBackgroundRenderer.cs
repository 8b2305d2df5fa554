/*
 * Gives a TiledBackgroundContainer on Android a background that repeats its BackImage bitmap in
 * both directions; it is rebuilt whenever a new element is attached.
 */
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using CustomControls.ImageControls;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(TiledBackgroundContainer), typeof(LanriNor.Droid.Renderers.TiledBackgroundRenderer))]

namespace LanriNor.Droid.Renderers
{
    public class TiledBackgroundRenderer : VisualElementRenderer<StackLayout>
    {
        public TiledBackgroundRenderer(Context context) : base(context)
        {

        }

        protected override void OnElementChanged(ElementChangedEventArgs<StackLayout> e)
        {
            base.OnElementChanged(e);
            // NewElement is null when the renderer loses its element, and then there is nothing to
            // set up.
            if (e.NewElement == null)
                return;
            var tiledBackgroundContainer = (TiledBackgroundContainer)Element;

            var tiledBackgroundBitmap = ResourceManager.GetBitmap(Context.Resources,
                tiledBackgroundContainer.BackImage);
            BitmapDrawable tiledBackground = new BitmapDrawable(Context.Resources, tiledBackgroundBitmap);
            // Repeat on both axes tiles the bitmap at its own size instead of stretching it across
            // the view.
            tiledBackground.TileModeX = Shader.TileMode.Repeat;
            tiledBackground.TileModeY = Shader.TileMode.Repeat;
            Background = tiledBackground;

        }
    }
}
