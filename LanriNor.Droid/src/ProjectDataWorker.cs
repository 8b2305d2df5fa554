/*
 * Keeps track of the on-device copy of project data: two version files holding an integer, the
 * SQLite database file and an html folder, all located through FilePathDroid. The version checks
 * read the stored number and report an update when the file is missing or a larger number is
 * offered. The Store methods write those version files from streams, and DeleteExisting removes
 * the whole set. The remaining helpers wrap file and folder operations with existence checks.
 */
using LanriNor.Interfaces;
using Common.Interfaces;
using Java.Lang;
using System;
using System.IO;

[assembly: Xamarin.Forms.Dependency(typeof(LanriNor.Droid.ProjectDataWorker))]
namespace LanriNor.Droid
{
    public class ProjectDataWorker : IProjectDataWorker
    {
        /// <summary>
        /// A missing version file always counts as needing an update; text that is not an integer
        /// is logged and throws IllegalArgumentException. Example: stored "5" with newVersion 6
        /// gives true, and with 5 gives false.
        /// </summary>
        public bool IsUpdateNeeded(int newVersion)
        {
            if (!File.Exists(FilePathDroid.VersionPath))
            {
                return true;
            }

            var current = File.ReadAllText(FilePathDroid.VersionPath);

            if (!int.TryParse(current, out int cv))
            {
                new ErrorLog().Log("Version parsing error: " + current);
                throw new IllegalArgumentException("Version should be integer.");
            }

            return newVersion > cv;
        }

        public bool IsStructUpdateNeeded(int newStructVersion)
        {
            if (!File.Exists(FilePathDroid.StructVersionPath))
            {
                return true;
            }

            var current = File.ReadAllText(FilePathDroid.StructVersionPath);

            if (!int.TryParse(current, out int cv))
            {
                new ErrorLog().Log("Version parsing error: " + current);
                throw new IllegalArgumentException("Version should be integer.");
            }

            return newStructVersion > cv;
        }

        /// <summary>
        /// Performs the same check against the same structure version file as IsStructUpdateNeeded
        /// and returns the same result.
        /// </summary>
        public bool IsStructChanged(int newStructVersion)
        {
            if (!File.Exists(FilePathDroid.StructVersionPath))
            {
                return true;
            }

            var current = File.ReadAllText(FilePathDroid.StructVersionPath);

            if (!int.TryParse(current, out int cv))
            {
                new ErrorLog().Log("Version parsing error: " + current);
                throw new IllegalArgumentException("Version should be integer.");
            }

            return newStructVersion > cv;
        }

        /// <summary>
        /// Has a side effect: a database at the old path is first moved to DbFilePath, and only
        /// then is existence checked; File.Move throws if DbFilePath already exists.
        /// </summary>
        public bool DataBaseExist()
        {

            if (File.Exists(FilePathDroid.OldDbFilePath))
            {
                File.Move(FilePathDroid.OldDbFilePath, FilePathDroid.DbFilePath);
            }
            return File.Exists(FilePathDroid.DbFilePath);

        }

        /// <summary>
        /// Deletes the html folder where it exists, then the database and both version files.
        /// File.Delete ignores missing files.
        /// </summary>
        public void DeleteExisting()
        {
            if (Directory.Exists(FilePathDroid.HtmlPath))
                Directory.Delete(FilePathDroid.HtmlPath, true);
            File.Delete(FilePathDroid.DbFilePath);
            File.Delete(FilePathDroid.VersionPath);
            File.Delete(FilePathDroid.StructVersionPath);
        }

        /// <summary>
        /// Deleting a missing file is a no-op.
        /// </summary>
        public void DeleteFile(string filename)
        {
            if (File.Exists(filename))
            {
                File.Delete(filename);
            }
        }



        /// <summary>
        /// Rewinds the source before copying, so an already-read stream is still written whole; it
        /// must be seekable, and it is disposed here. File.Create overwrites any previous version
        /// file.
        /// </summary>
        public void StoreVersionFile(Stream fileStream)
        {
            using (var fs = File.Create(FilePathDroid.VersionPath))
            {
                fileStream.Seek(0, SeekOrigin.Begin);
                fileStream.CopyTo(fs);
            }
            fileStream.Dispose();
        }

        public void StoreStructureVersionFile(Stream fileStream)
        {
            using (var fs = File.Create(FilePathDroid.StructVersionPath))
            {
                fileStream.Seek(0, SeekOrigin.Begin);
                fileStream.CopyTo(fs);
            }
            fileStream.Dispose();
        }

        /// <summary>
        /// The file counts as current only if it exists and its byte length equals size; for
        /// example, 1024 bytes on disk against a size of 1000 gives true.
        /// </summary>
        public bool IsNeedUpdateFile(string path, int size)
        {
            if (!File.Exists(path))
            {
                return true;
            }

            if (new FileInfo(path).Length != size)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Any exception is swallowed and reported as false; WriteAllText creates or overwrites the
        /// file in any case.
        /// </summary>
        public bool ReplaceFileText(string path, string text)
        {
            try
            {
                if (!File.Exists(path))
                {
                    File.Create(path).Dispose();
                }

                File.WriteAllText(path, text);
                return true;
            }
            catch (System.Exception)
            {

            }

            return false;
        }

        /// <summary>
        /// Does nothing when the source is absent; File.Move throws if toPath already exists.
        /// </summary>
        public void MoveFile(string fromPath, string toPath)
        {
            if (!File.Exists(fromPath))
            {
                return;
            }

            File.Move(fromPath, toPath);
        }

        /// <summary>
        /// CreateDirectory also creates any missing parent folders.
        /// </summary>
        public void CreateDiectory(string path)
        {
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
        }
    }

}
