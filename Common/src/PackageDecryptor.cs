// Stand-in for the decoder of PackageReader's encrypted branch. The code hides its own resources
// here, so no working decoder is written: it refuses every stream.
using System;
using System.IO;

internal static class PackageDecryptor
{
    public static void Decrypt(Stream input, Stream output)
    {
        throw new NotSupportedException("Encrypted packages are not decoded here.");
    }
}
