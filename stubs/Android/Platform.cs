// Stand-in for Xamarin.Forms.Platform.Android (it needs Mono.Android): Forms.Init, the activity
// that loads the Forms application, renderer bases and effects. Alerts and action sheets become
// AlertDialogs on the phone.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Platform.Android;
using FormsColor = Xamarin.Forms.Color;

namespace Xamarin.Forms
{
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class ExportRendererAttribute : HandlerAttribute
    {
        public ExportRendererAttribute(Type handler, Type target) : base(handler, target)
        {
        }
    }

    public static class Forms
    {
        public static void Init(Context activity, Bundle bundle)
        {
            Device.PlatformServices = new AndroidPlatformServices();
            DependencyService.Register<ISystemResourcesProvider, AndroidPlatformServices>();
            // Only ExportRenderer attributes are registered; the real Init also registers cells,
            // image source handlers and fonts.
            Registrar.RegisterAll(new[] { typeof(ExportRendererAttribute) });
        }

        private class AndroidPlatformServices : IPlatformServices, ISystemResourcesProvider
        {
            public bool IsInvokeRequired => false;
            public OSAppTheme RequestedTheme => OSAppTheme.Light;
            public string RuntimePlatform => Device.Android;

            /// <summary>
            /// Runs the action at once on the calling thread, where Android posts it to the main
            /// looper to run later.
            /// </summary>
            public void BeginInvokeOnMainThread(Action action) => action();

            public Ticker CreateTicker() => null;

            public System.Reflection.Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();

            public string GetHash(string input) => string.Concat(MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(input)).Select(b => b.ToString("x2")));

            public string GetMD5Hash(string input) => GetHash(input);

            public FormsColor GetNamedColor(string name) => FormsColor.Default;

            /// <summary>
            /// Every named size is 14 here; Android gives a different size for each NamedSize.
            /// </summary>
            public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes) => 14;

            /// <summary>
            /// Nothing is measured: a width constraint of 360 gives 100 by 20, and a constraint of
            /// 50 gives 50 by 20.
            /// </summary>
            public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => new SizeRequest(new Size(Math.Min(100, widthConstraint), 20));

            /// <summary>
            /// Reads a local file at the URI's path instead of downloading from the URI as Android
            /// does.
            /// </summary>
            public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => Task.FromResult<Stream>(File.OpenRead(uri.LocalPath));

            public IIsolatedStorageFile GetUserStoreForApplication() => throw new NotSupportedException();

            public void OpenUriAction(Uri uri) => Android.App.Application.Context.StartActivity(new Intent(Intent.ActionView, Android.Net.Uri.Parse(uri.ToString())));

            public void QuitApplication() => Environment.Exit(0);

            /// <summary>
            /// The callback runs on a thread-pool thread, not on the main thread as in
            /// Xamarin.Forms on Android.
            /// </summary>
            public void StartTimer(TimeSpan interval, Func<bool> callback)
            {
                Timer timer = null;
                timer = new Timer(_ =>
                {
                    if (!callback())
                        timer.Dispose();
                }, null, interval, interval);
            }

            public IResourceDictionary GetSystemResources() => new ResourceDictionary();
        }
    }
}

namespace Xamarin.Forms.Platform.Android
{
    using View = global::Android.Views.View;

    public static class ColorExtensions
    {
        public static global::Android.Graphics.Color ToAndroid(this FormsColor color) =>
            new global::Android.Graphics.Color((int)((uint)(color.A * 255) << 24 | (uint)(color.R * 255) << 16 | (uint)(color.G * 255) << 8 | (uint)(color.B * 255)));
    }

    public static class ResourceManager
    {
        public static Bitmap GetBitmap(this Resources resource, string name) =>
            BitmapFactory.DecodeStream(resource.OpenRawResource(resource.GetIdentifier(System.IO.Path.GetFileNameWithoutExtension(name), "drawable")));
    }

    public class FormsAppCompatActivity : Activity
    {
        public static int ToolbarResource { get; set; }
        public static int TabLayoutResource { get; set; }

        /// <summary>
        /// The application argument is not used; only alert and action sheet messages are handled.
        /// </summary>
        protected void LoadApplication(Xamarin.Forms.Application application)
        {
            MessagingCenter.Subscribe<Page, ActionSheetArguments>(this, Page.ActionSheetSignalName, (page, sheet) =>
            {
                var list = new global::Android.Widget.ListView(this) { Adapter = new ArrayAdapter(this, 0, new[] { sheet.Destruction }.Concat(sheet.Buttons).Where(b => b != null).ToList()) };
                var builder = new AlertDialog.Builder(this).SetTitle(sheet.Title).SetView(list);
                if (sheet.Cancel != null)
                    builder.SetNegativeButton(sheet.Cancel, (s, e) => sheet.SetResult(sheet.Cancel));
                var dialog = builder.Create();
                list.ItemClick += (s, e) =>
                {
                    dialog.Dismiss();
                    sheet.SetResult((string)list.GetItemAtPosition(e.Position));
                };
                dialog.Show();
            });
            MessagingCenter.Subscribe<Page, AlertArguments>(this, Page.AlertSignalName, (page, alert) =>
            {
                var builder = new AlertDialog.Builder(this).SetTitle(alert.Title).SetMessage(alert.Message);
                if (alert.Accept != null)
                    builder.SetPositiveButton(alert.Accept, (s, e) => alert.SetResult(true));
                builder.SetNegativeButton(alert.Cancel, (s, e) => alert.SetResult(false)).Create().Show();
            });
        }

        public override void OnBackPressed()
        {
            if (!Xamarin.Forms.Application.Current.MainPage.SendBackButtonPressed())
                base.OnBackPressed();
        }
    }

    public class ElementChangedEventArgs<TElement> : EventArgs where TElement : Element
    {
        public ElementChangedEventArgs(TElement newElement)
        {
            NewElement = newElement;
        }

        public TElement NewElement { get; }
    }

    public interface IVisualElementRenderer
    {
        void SetElement(VisualElement element);
    }

    public class VisualElementRenderer<TElement> : ViewGroup, IVisualElementRenderer, IEffectControlProvider where TElement : VisualElement
    {
        public VisualElementRenderer(Context context) : base(context)
        {
        }

        public TElement Element { get; private set; }

        internal virtual View NativeView => this;

        public void SetElement(VisualElement element)
        {
            Element = (TElement)element;
            OnElementChanged(new ElementChangedEventArgs<TElement>(Element));
            element.EffectControlProvider = this;
        }

        protected virtual void OnElementChanged(ElementChangedEventArgs<TElement> e)
        {
        }

        void IEffectControlProvider.RegisterEffect(Effect effect)
        {
            if (effect is PlatformEffect platformEffect)
            {
                platformEffect.SetContainer(this);
                platformEffect.SetControl(NativeView);
            }
        }
    }

    public class ViewRenderer<TView, TNativeView> : VisualElementRenderer<TView> where TView : Xamarin.Forms.View where TNativeView : View
    {
        public ViewRenderer(Context context) : base(context)
        {
        }

        public TNativeView Control { get; private set; }

        internal override View NativeView => Control;

        protected void SetNativeControl(TNativeView control)
        {
            Control = control;
            Children.Add(control);
        }
    }

    public class LabelRenderer : ViewRenderer<Label, TextView>
    {
        public LabelRenderer(Context context) : base(context)
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Label> e)
        {
            if (Control == null)
                SetNativeControl(new TextView(Context));
            Control.Text = e.NewElement.Text;
        }
    }

    public class WebViewRenderer : ViewRenderer<Xamarin.Forms.WebView, global::Android.Webkit.WebView>
    {
        public WebViewRenderer(Context context) : base(context)
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.WebView> e)
        {
            if (Control == null)
                SetNativeControl(new global::Android.Webkit.WebView(Context));
            Control.LoadUrl((e.NewElement.Source as UrlWebViewSource)?.Url);
        }
    }

    public abstract class PlatformEffect : PlatformEffect<ViewGroup, View>
    {
    }
}
