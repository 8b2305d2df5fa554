/*
 * Contract for local data files: version checks against a new data or structure version, a
 * database existence check, deletion, storing version files from streams, a per-path size check,
 * replacing text, moving files and creating directories.
 */
using System.IO;

namespace LanriNor.Interfaces
{
    public interface IProjectDataWorker
    {
        bool IsUpdateNeeded(int newVersion);
        bool IsStructUpdateNeeded(int newStructVersion);
        bool IsStructChanged(int newStructVersion);
        bool DataBaseExist();
        void DeleteExisting();
        void DeleteFile(string filename);
        void StoreVersionFile(Stream fileStream);
        void StoreStructureVersionFile(Stream fileStream);
        bool IsNeedUpdateFile(string path, int size);
        bool ReplaceFileText(string path, string text);
        void MoveFile(string fromPath, string toPath);
        void CreateDiectory(string path);
    }
}
