/*
 * Declares a source that opens a Stream for a given path.
 */
using System.IO;

namespace CustomControls.Interfaces
{
    public interface IImageStream
    {
        Stream GetStream(string path);
    }
}
