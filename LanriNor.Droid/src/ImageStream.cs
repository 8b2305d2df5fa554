/*
 * Opens a drawable resource as a raw stream, finding its id by reflecting on the Resource.Drawable
 * field named by path; an unknown name makes GetField return null and the call throws.
 */
using System.IO;

[assembly: Xamarin.Forms.Dependency(typeof(LanriNor.Droid.ImageStream))]
namespace LanriNor.Droid
{
    public class ImageStream : CustomControls.Interfaces.IImageStream
    {
        public Stream GetStream(string path) => Android.App.Application.Context.Resources
            .OpenRawResource((int)typeof(Resource.Drawable).GetField(path).GetValue(null));
    }
}
