/*
 * Declares an image operation taking a file path and returning a bool.
 */
namespace Common.Interfaces
{
    public interface IImageWorker
    {
        bool CutToSquare(string imagePath);
    }
}
