/*
 * Contracts for adding file paths to a file list, opening a file dialog, and describing a file by
 * name, path, extension and size.
 */
using System.Collections.Generic;
namespace EvteRio.Contracts
{
    public interface IFileController
    {
        void AddFiles(IList<IFile> dateien, IEnumerable<string> filePaths);
    }
    public interface IFileService
    {
        /// <summary>
        /// When a caller omits filter, the default value restricts the dialog to *.udl files.
        /// </summary>
        string Open(string filter = "Microsoft-Datenverknüpfung|*.udl");
    }
    public interface IFile
    {
        string Name { get; }
        string Path { get; }
        string Extension { get; }
        float SizeInMb { get; }
    }
}
