/*
 * Unpacks a package stream by reading a header with two flags, an XOR-masked filename and a 4-byte
 * key, then decrypting or copying the remaining bytes into a memory stream rewound for the caller.
 */
using System.IO;

internal class PackageReader
{
    public static MemoryStream Unpack(Stream stream)
    {
        BinaryReader br = new BinaryReader(stream);
        // The first flag is read only to move past it.
        br.ReadBoolean();
        bool isEncrypted = br.ReadBoolean();
        int filenameBytesLength = br.ReadUInt16();
        byte[] buffer = new byte[filenameBytesLength];
        br.Read(buffer, 0, filenameBytesLength);
        byte[] keyBytes = new byte[4];
        br.Read(keyBytes, 0, 4);

        // The key repeats every four bytes, so byte 5 is XORed with keyBytes[1].
        for (int i = 0; i < filenameBytesLength; ++i)
            buffer[i] = (byte)(buffer[i] ^ keyBytes[i % 4]);

        using (MemoryStream temStream = new MemoryStream(buffer, false))
            new BinaryReader(temStream).ReadString();

        MemoryStream outStream = new MemoryStream();
        if (isEncrypted)
            PackageDecryptor.Decrypt(br.BaseStream, outStream);
        else
            CopyStream(br.BaseStream, outStream);

        // Rewinds so the caller reads from the start.
        outStream.Position = 0;
        return outStream;
    }

    private static void CopyStream(Stream input, Stream output)
    {
        byte[] buffer = new byte[4096];
        int read;
        // Copies in 4096-byte chunks until Read returns 0.
        while ((read = input.Read(buffer, 0, buffer.Length)) > 0)
            output.Write(buffer, 0, read);
    }
}
