// The device: does the phone's part and no more. It creates the app's Application and launches the
// activity marked MainLauncher, runs the activity lifecycle, answers activity requests (the account
// chooser answers with the device's account), shows the current Forms page and any dialog as text
// with the tappable things numbered, and takes the commands tap N, back and restart.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using Android.Accounts;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Platform.Android;
using Activity = Android.App.Activity;

namespace Android
{
    public class Phone
    {
        internal static Phone Current;

        private readonly Assembly app;
        private readonly string account;
        private readonly Queue<Type> pending = new Queue<Type>();
        private bool launching;
        private int shownOpened;
        internal readonly List<Activity> BackStack = new List<Activity>();
        internal readonly List<Intent> Opened = new List<Intent>();
        internal readonly List<Action> Tappables = new List<Action>();
        internal readonly Dictionary<VisualElement, IVisualElementRenderer> Renderers = new Dictionary<VisualElement, IVisualElementRenderer>();
        internal Canvas Canvas;

        /// <param name="account">The device's account, given to the account chooser; none cancels it.</param>
        public Phone(Assembly app, string account)
        {
            this.app = app;
            this.account = account;
            Current = this;
        }

        internal Activity Top => BackStack.LastOrDefault();

        public void Start()
        {
            var application = (Android.App.Application)Activator.CreateInstance(app.GetTypes().Single(t => t.IsDefined(typeof(ApplicationAttribute))), IntPtr.Zero, JniHandleOwnership.DoNotTransfer);
            application.OnCreate();
            Launch(app.GetTypes().Single(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true));
        }

        public void Command(string line)
        {
            var words = line.Split(' ');
            switch (words[0])
            {
                case "tap":
                    Tappables[int.Parse(words[1]) - 1]();
                    break;
                case "back":
                    // A dialog that is not cancelable keeps the back key from the activity.
                    if (AlertDialog.Shown?.Cancelable != false)
                        Top.OnBackPressed();
                    break;
                case "restart":
                    // Android would pause before stopping and would call OnRestart before OnStart;
                    // this restart calls only stop, start and resume.
                    Top.OnStop();
                    Top.OnStart();
                    Top.OnResume();
                    break;
                default:
                    throw new ArgumentException("Commands: tap N, back, restart, quit");
            }
        }

        internal void StartActivity(Context caller, Intent intent, int requestCode)
        {
            if (intent.Component != null)
            {
                Launch(intent.Component);
            }
            else if (intent.Action == AccountManager.ActionChooseAccount)
            {
                // Unlike Android, no chooser is shown: the device's account comes back at once as
                // authAccount, and an empty account cancels.
                var chosen = string.IsNullOrEmpty(account) ? null : new Intent(null).PutExtra("authAccount", account);
                ActivityResult(requestCode, chosen == null ? Result.Canceled : Result.Ok, chosen);
            }
            else
            {
                // Any other intent is only recorded, to be listed on the next screen, and a result
                // that is asked for comes back canceled at once.
                Opened.Add(intent);
                if (requestCode >= 0)
                    ActivityResult(requestCode, Result.Canceled, null);
            }
        }

        internal void ActivityResult(int requestCode, Result resultCode, Intent data) => Top.OnActivityResult(requestCode, resultCode, data);

        internal void PermissionsResult(int requestCode, string[] permissions, Permission[] grantResults) => Top.OnRequestPermissionsResult(requestCode, permissions, grantResults);

        internal void Finish(Activity activity)
        {
            // The finished activity gets no OnPause or OnDestroy here, and the one beneath it gets
            // no OnRestart, unlike Android.
            activity.OnStop();
            BackStack.Remove(activity);
            Top?.OnStart();
            Top?.OnResume();
        }

        /// <summary>
        /// An activity started while another is being launched waits for it, as on Android.
        /// </summary>
        private void Launch(Type type)
        {
            pending.Enqueue(type);
            if (launching)
                return;
            launching = true;
            while (pending.Count > 0)
            {
                var previous = Top;
                var activity = (Activity)Activator.CreateInstance(pending.Dequeue());
                BackStack.Add(activity);
                // The previous activity is not paused before the new one is created, as Android
                // would pause it; it is only stopped afterwards.
                activity.OnCreate(null);
                activity.OnStart();
                activity.OnResume();
                if (previous == null)
                    continue;
                previous.OnStop();
                if (previous.GetType().GetCustomAttribute<ActivityAttribute>().NoHistory)
                    BackStack.Remove(previous);
            }
            launching = false;
        }

        public string Screen()
        {
            var text = new StringBuilder();
            Tappables.Clear();
            Canvas = new Canvas();
            var page = Xamarin.Forms.Application.Current?.MainPage;
            if (page is NavigationPage navigation)
                page = navigation.CurrentPage;
            if (page != null && Top is FormsAppCompatActivity)
            {
                text.AppendLine($"== {page.GetType().Name} {page.Title}");
                Enable(page);
                // Every page is laid out at 360 by 640, whatever a device's screen would give.
                page.Layout(new Rectangle(0, 0, 360, 640));
                Show(page, text);
            }
            for (; shownOpened < Opened.Count; shownOpened++)
                text.AppendLine("Opened " + Opened[shownOpened]);
            var dialog = AlertDialog.Shown;
            if (dialog != null)
            {
                text.AppendLine($"-- Dialog {dialog.Title} {dialog.Message}");
                Show(dialog.View, text);
                foreach (var button in dialog.Buttons)
                    text.AppendLine(Tap(() =>
                    {
                        dialog.Dismiss();
                        button.Handler(dialog, new DialogClickEventArgs());
                    }) + "Button " + button.Text);
            }
            return text.ToString();
        }

        /// <summary>
        /// The elements are on the platform before they are laid out and drawn, as a renderer makes them.
        /// </summary>
        private static void Enable(Element element)
        {
            if (element is VisualElement visual)
                visual.IsPlatformEnabled = true;
            foreach (var child in ((IElementController)element).LogicalChildren)
                Enable(child);
        }

        private void Show(Element element, StringBuilder text)
        {
            if (element is VisualElement visual)
            {
                if (!visual.IsVisible)
                    return;
                Render(visual);
            }
            string line = null;
            switch (element)
            {
                case Button button:
                    line = Tap(((IButtonController)button).SendClicked) + "Button " + button.Text;
                    break;
                case Label label:
                    line = "Label " + label.Text;
                    break;
                case Image image:
                    line = "Image " + (image.Source as FileImageSource)?.File;
                    break;
                case Xamarin.Forms.WebView web:
                    line = "WebView " + (web.Source as UrlWebViewSource)?.Url;
                    break;
                case Xamarin.Forms.ListView list:
                    // One cell serves every row, as a recycling list does.
                    var cell = (ViewCell)list.ItemTemplate.CreateContent();
                    foreach (var item in list.ItemsSource)
                    {
                        cell.BindingContext = item;
                        Enable(cell.View);
                        text.AppendLine("Row");
                        Show(cell.View, text);
                    }
                    return;
            }
            var tap = (element as Xamarin.Forms.View)?.GestureRecognizers.OfType<TapGestureRecognizer>().FirstOrDefault();
            if (tap != null)
                line = Tap(() => tap.SendTapped((Xamarin.Forms.View)element)) + (line ?? element.GetType().Name);
            if (line != null)
                text.AppendLine(line);
            foreach (var child in ((IElementController)element).LogicalChildren)
                Show(child, text);
        }

        private void Show(Android.Views.View view, StringBuilder text)
        {
            switch (view)
            {
                case TextView textView:
                    text.AppendLine("Text " + textView.Text);
                    break;
                case Android.Widget.ListView list:
                    for (int i = 0; i < list.Adapter.Items.Count; i++)
                    {
                        var position = i;
                        text.AppendLine(Tap(() => list.PerformItemClick(position)) + "Item " + list.Adapter.Items[i]);
                    }
                    break;
                case ViewGroup group:
                    group.Children.ForEach(child => Show(child, text));
                    break;
            }
        }

        /// <summary>
        /// Gives the element its registered renderer (or a plain one for its effects) once, sizes it
        /// and draws it on the recording canvas.
        /// </summary>
        private void Render(VisualElement element)
        {
            if (!Renderers.TryGetValue(element, out var renderer))
            {
                var type = Registrar.Registered.GetHandlerType(element.GetType());
                if (type == null && element.Effects.Count == 0)
                    return;
                renderer = (IVisualElementRenderer)Activator.CreateInstance(type ?? typeof(VisualElementRenderer<VisualElement>), Top);
                Renderers[element] = renderer;
                renderer.SetElement(element);
            }
            var view = (Android.Views.View)renderer;
            var density = Top.Resources.DisplayMetrics.Density;
            // Sizes scale by the stub's fixed density of 2, so an element 100 wide gives a view
            // 200 pixels wide.
            view.Width = (int)(element.Width * density);
            view.Height = (int)(element.Height * density);
            view.Draw(Canvas);
        }

        private string Tap(Action action)
        {
            Tappables.Add(action);
            return $"[{Tappables.Count}] ";
        }
    }
}
