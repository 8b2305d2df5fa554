// Stand-in for Mono.Android's URIs, the support library's FileProvider and the Java types the app
// names.
using System;
using System.IO;
using System.Linq;
using Android.Content;

namespace Android.Net
{
    public class Uri : Android.OS.IParcelable
    {
        private readonly string uri;

        private Uri(string uri)
        {
            this.uri = uri;
        }

        public static Uri Parse(string uriString) => new Uri(uriString);

        public override string ToString() => uri;
    }
}

namespace Android.Support.V4.Content
{
    public static class FileProvider
    {
        /// <summary>
        /// Gives content://authority/name/path for a file under the most specific of the provider's
        /// paths, as the manifest's provider and its xml/file_paths declare them.
        /// </summary>
        public static Android.Net.Uri GetUriForFile(Context context, string authority, Java.IO.File file)
        {
            var provider = Context.Manifest.Descendants("provider").FirstOrDefault(p => p.Attributes().Any(a => a.Name.LocalName == "authorities" && a.Value == authority))
                ?? throw new Java.Lang.IllegalArgumentException("Couldn't find meta-data for provider with authority " + authority);
            var resource = provider.Descendants("meta-data").First().Attributes().First(a => a.Name.LocalName == "resource").Value;
            var paths = System.Xml.Linq.XElement.Load(Android.Content.Res.Resources.FileOf(context.Resources.GetIdentifier(resource.Substring(resource.IndexOf('/') + 1), "xml")));
            var home = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            var full = Path.GetFullPath(file.AbsolutePath);
            // Roots all but cache-path at the Personal folder, unlike the support library, which
            // roots files-path at the files directory and external-path at external storage.
            var match = paths.Elements()
                .Select(path => (Name: (string)path.Attribute("name"), Root: Path.GetFullPath(Path.Combine(path.Name.LocalName == "cache-path" ? context.CacheDir.AbsolutePath : home, (string)path.Attribute("path") ?? ".")).TrimEnd('/')))
                .Where(path => full.StartsWith(path.Root + "/"))
                .OrderByDescending(path => path.Root.Length)
                .FirstOrDefault();
            if (match.Name == null)
                throw new Java.Lang.IllegalArgumentException("Failed to find configured root that contains " + file.AbsolutePath);
            // Unlike the library, the path is not URI-encoded.
            return Android.Net.Uri.Parse($"content://{authority}/{match.Name}/{full.Substring(match.Root.Length + 1)}");
        }
    }
}

namespace Java.IO
{
    public class File
    {
        public File(string parent, string child)
        {
            // A rooted child replaces the parent here, unlike Java, which appends it.
            AbsolutePath = Path.Combine(parent, child);
        }

        public string AbsolutePath { get; }
    }
}

namespace Java.Lang
{
    public class IllegalArgumentException : System.Exception
    {
        public IllegalArgumentException(string message) : base(message)
        {
        }
    }

    public class UnsupportedOperationException : System.Exception
    {
    }

    public class OutOfMemoryError : System.Exception
    {
        public void PrintStackTrace() => Console.Error.WriteLine(this);
    }
}
