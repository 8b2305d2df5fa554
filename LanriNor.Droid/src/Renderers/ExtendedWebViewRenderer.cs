/*
 * Replaces the default renderer for every Xamarin.Forms WebView and turns off long-press handling
 * on the native Android view.
 */
using Android.Content;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using AWebView = Android.Webkit.WebView;

[assembly: ExportRenderer(typeof(WebView), typeof(LanriNor.Droid.Renderers.ExtendedWebViewRenderer))]
namespace LanriNor.Droid.Renderers
{
    class ExtendedWebViewRenderer : WebViewRenderer
    {
        public ExtendedWebViewRenderer(Context context) : base(context)
        { }

        protected override void OnElementChanged(ElementChangedEventArgs<WebView> e)
        {
            // The base call must come first because it creates Control, which the handler below
            // subscribes to.
            base.OnElementChanged(e);

            // Marking the long press handled suppresses the WebView's text selection and context
            // menu.
            Control.LongClick += (sender, args) =>
            {
                args.Handled = true;
            };
        }
    }
}
