// Stand-in for Mono.Android's resources, views and widgets: ids resolve through the app's Resource
// class to the files the build copies beside the app, and layouts inflate into plain view trees.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;

namespace Android.Content.Res
{
    public class DisplayMetrics
    {
        /// <summary>
        /// Density is fixed at 2 here, while Android reports the device's screen density.
        /// </summary>
        public float Density { get; } = 2;
    }

    public class Resources
    {
        public DisplayMetrics DisplayMetrics { get; } = new DisplayMetrics();

        private static IEnumerable<System.Reflection.FieldInfo> Ids(string type) =>
            Android.App.Application.Context.GetType().Assembly.GetTypes()
                .Where(t => t.DeclaringType?.Name == "Resource" && t.Name.ToLowerInvariant() == type)
                .SelectMany(t => t.GetFields()).Where(f => f.IsLiteral);

        /// <summary>
        /// A name that is not found throws here, unlike Android, which returns 0; defPackage is
        /// ignored.
        /// </summary>
        public int GetIdentifier(string name, string defType, string defPackage = null) =>
            (int)Ids(defType).First(f => f.Name == name).GetRawConstantValue();

        internal static string FileOf(int id)
        {
            foreach (var type in new[] { "drawable", "layout", "xml" })
            {
                var field = Ids(type).FirstOrDefault(f => (int)f.GetRawConstantValue() == id);
                if (field != null)
                    return Directory.GetFiles(System.IO.Path.Combine(Context.AppFolder, "Resources", type), field.Name + ".*").Single();
            }
            // An unknown id throws IllegalArgumentException here, where Android throws
            // Resources.NotFoundException.
            throw new Java.Lang.IllegalArgumentException($"Resource ID #0x{id:x} not found");
        }

        public Stream OpenRawResource(int id) => File.OpenRead(FileOf(id));
    }

    public class AssetManager
    {
        public Stream Open(string fileName) => File.OpenRead(System.IO.Path.Combine(Context.AppFolder, "Assets", fileName));
    }
}

namespace Android.Views
{
    public enum LayerType
    {
        None,
        Software,
        Hardware
    }

    public enum SoftInput
    {
        IsForwardNavigation = 0x100
    }

    public class View
    {
        public View(Context context)
        {
            Context = context;
        }

        public Context Context { get; }
        public int Id { get; set; }
        public Drawable Background { get; set; }
        public int Width { get; internal set; }
        public int Height { get; internal set; }
        internal int[] Padding = new int[4];

        public event EventHandler<LongClickEventArgs> LongClick;

        public void SetBackgroundColor(Color color) => Background = new ColorDrawable(color);

        public void SetPadding(int left, int top, int right, int bottom) => Padding = new[] { left, top, right, bottom };

        public void SetWillNotDraw(bool willNotDraw)
        {
        }

        public void SetLayerType(LayerType layerType, Paint paint)
        {
        }

        public void Invalidate()
        {
        }

        public void GetDrawingRect(Rect outRect) => outRect.Set(0, 0, Width, Height);

        public virtual void Draw(Canvas canvas)
        {
        }

        public bool PerformLongClick()
        {
            var args = new LongClickEventArgs();
            LongClick?.Invoke(this, args);
            return args.Handled;
        }

        public T FindViewById<T>(int id) where T : View => (T)Find(id);

        internal virtual View Find(int id) => Id == id ? this : null;

        public class LongClickEventArgs : EventArgs
        {
            public bool Handled { get; set; }
        }
    }

    public class ViewGroup : View
    {
        public ViewGroup(Context context) : base(context)
        {
        }

        internal readonly List<View> Children = new List<View>();

        internal override View Find(int id) => base.Find(id) ?? Children.Select(c => c.Find(id)).FirstOrDefault(v => v != null);
    }

    public class LayoutInflater
    {
        private readonly Context context;

        private LayoutInflater(Context context)
        {
            this.context = context;
        }

        public static LayoutInflater FromContext(Context context) => new LayoutInflater(context);

        /// <summary>
        /// The root is ignored: the new tree is neither attached to it nor returned in its place,
        /// as Android does when root is not null.
        /// </summary>
        public View Inflate(int resource, ViewGroup root) => Create(XElement.Load(Content.Res.Resources.FileOf(resource)));

        private View Create(XElement element)
        {
            View view;
            switch (element.Name.LocalName)
            {
                case "TextView":
                    view = new Widget.TextView(context);
                    break;
                case "ListView":
                    view = new Widget.ListView(context);
                    break;
                // Any other tag becomes a plain ViewGroup here, where Android creates the class
                // the tag names.
                default:
                    var group = new ViewGroup(context);
                    group.Children.AddRange(element.Elements().Select(Create));
                    view = group;
                    break;
            }
            var id = (string)element.Attributes().FirstOrDefault(a => a.Name.LocalName == "id");
            if (id != null)
                view.Id = context.Resources.GetIdentifier(id.Substring(id.IndexOf('/') + 1), "id");
            return view;
        }
    }
}

namespace Android.Webkit
{
    public class WebView : Android.Views.View
    {
        public WebView(Context context) : base(context)
        {
        }

        public string Url { get; private set; }

        /// <summary>
        /// Only the address is kept; nothing is loaded, unlike Android.
        /// </summary>
        public void LoadUrl(string url) => Url = url;
    }
}

namespace Android.Widget
{
    using Android.Views;

    public class TextView : View
    {
        public TextView(Context context) : base(context)
        {
        }

        public string Text { get; set; }
        public Typeface Typeface { get; private set; }

        /// <summary>
        /// The style is dropped here, while Android applies it as well.
        /// </summary>
        public void SetTypeface(Typeface typeface, TypefaceStyle style) => Typeface = typeface;
    }

    public class ArrayAdapter
    {
        internal readonly IList<string> Items;

        public ArrayAdapter(Context context, int textViewResourceId, IList<string> objects)
        {
            Items = objects;
        }
    }

    public class AdapterView : ViewGroup
    {
        public AdapterView(Context context) : base(context)
        {
        }

        public class ItemClickEventArgs : EventArgs
        {
            public ItemClickEventArgs(int position)
            {
                Position = position;
            }

            public int Position { get; }
        }
    }

    public class ListView : AdapterView
    {
        public ListView(Context context) : base(context)
        {
        }

        public ArrayAdapter Adapter { get; set; }

        public event EventHandler<ItemClickEventArgs> ItemClick;

        public object GetItemAtPosition(int position) => Adapter.Items[position];

        public bool PerformItemClick(int position)
        {
            ItemClick?.Invoke(this, new ItemClickEventArgs(position));
            return ItemClick != null;
        }
    }
}
