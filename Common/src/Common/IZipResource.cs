/*
 * Contract that takes a zip stream and a destination path and returns nothing.
 */
using System.IO;

namespace Common
{
    public interface IZipResource
    {
        void Unzip(Stream zipStream, string dstPath);
    }
}
