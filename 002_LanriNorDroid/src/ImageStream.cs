using System.IO;

namespace LanriNor.Droid
{
    public class ImageStream : CustomControls.Interfaces.IImageStream
    {
        public Stream GetStream(string path) => Android.App.Application.Context.Resources
            .OpenRawResource((int)typeof(Resource.Drawable).GetField(path).GetValue(null));
    }
}
