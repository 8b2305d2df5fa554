/*
 * Contract whose only method, GetNunitoFontStream, takes nothing and returns a Stream.
 */
using System.IO;

namespace Common.Interfaces
{
    public interface IFontHelper
    {
        Stream GetNunitoFontStream();
    }
}
