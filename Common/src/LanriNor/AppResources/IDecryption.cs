/*
 * Contract whose Def takes an input stream and a password and returns a Stream.
 */
using System.IO;

namespace LanriNor.AppResources
{
    public interface IDecryption
    {
        Stream Def(Stream inFile, string password);
    }
}
