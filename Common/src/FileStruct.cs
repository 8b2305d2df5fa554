/// <summary>
/// Holds two int lengths, one for a filename and one for a file size.
/// </summary>
internal struct FileStruct
{
    public int FilenameBytesLength;
    public int FilesizeBytesLength;
}
