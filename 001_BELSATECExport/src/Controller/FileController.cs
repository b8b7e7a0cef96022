/*
 * Adds file entries for paths that are not yet in the list, recording each file's name, full path,
 * extension and size in megabytes.
 */
using EvteRio.Contracts;
using EvteRio.Model;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace EvteRio.Controller
{
    class FileController : IFileController
    {
        public void AddFiles(IList<IFile> dateien, IEnumerable<string> filePaths)
        {
            // A null path list leaves the list unchanged.
            if (filePaths == null)
            {
                return;
            }

            var notExist = GetFilePathsNotInList(dateien, filePaths);

            foreach (var filePath in notExist)
            {
                var file = CreateFile(filePath);
                AddFileToList(dateien, file);
            }
        }
        void AddFileToList(IList<IFile> dateien, Model.File file)
        {
            dateien.Add(file);
        }
        IEnumerable<string> GetFilePathsNotInList(IList<IFile> dateien, IEnumerable<string> filePaths)
        {
            // The filter is evaluated lazily while the loop adds entries, so a path already added
            // earlier in the same call is skipped if it equals the stored full path.
            return filePaths.Where(f => dateien.All(d => d.Path != f));
        }
        Model.File CreateFile(string filePath)
        {
            var finfo = new FileInfo(filePath);
            return new Model.File {
                Name = finfo.Name,
                Path = finfo.FullName,
                Extension = finfo.Extension,
                SizeInMb = Convert.ToSingle(finfo.Length) / 1048576
            };
        }
    }
}
