/*
 * Reads a ZIP archive held as a byte array on the data object, lists its entries for display, and
 * writes single entries to disk. Each public method opens its own in-memory archive over the
 * bytes, so no archive state is shared between calls. Entries go into a fresh GUID-named folder
 * under the system temp path unless the caller supplies a target path. The temp-path helper
 * rejects entry names that resolve outside that folder.
 */
using GEOSOFT.GEORG.Creator;
using VELVORA.Core;
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;

namespace BelsatecViewer.Controller;

public class BelsatecContentFileManager
{
    /// <summary>
    /// Each call makes a new GUID folder, e.g. entry "docs/a.pdf" maps to
    /// &lt;temp&gt;/&lt;guid&gt;/docs/a.pdf, while "../x.pdf" resolves outside and throws. Only the
    /// root folder is created here, and only after the check passes.
    /// </summary>
    private string GetTempFilePath(ZipArchiveEntry zipArchiveEntry)
    {
        var unpackFolderRoot = Path.GetFullPath(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString()));
        var tempFilePath = Path.GetFullPath(Path.Combine(unpackFolderRoot, zipArchiveEntry.FullName));
        // The trailing separator keeps a sibling folder whose name starts with the same GUID text
        // from passing the prefix check.
        var rootWithSeparator = unpackFolderRoot.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
        if (!tempFilePath.StartsWith(rootWithSeparator, StringComparison.OrdinalIgnoreCase))
        {
            throw new InvalidDataException($"Der Eintrag \"{zipArchiveEntry.FullName}\" liegt außerhalb des Zielordners.");
        }
        Directory.CreateDirectory(unpackFolderRoot);
        return tempFilePath;
    }

    public IEnumerable<ContentFile> GetContentFiles(BELSATECData data)
    {
        // With no archive bytes the result is an empty list, not an exception.
        if (data.ZIPDatei == null)
        {
            return new List<ContentFile>();
        }

        using var stream = new MemoryStream(data.ZIPDatei);
        using var zipArchive = new ZipArchive(stream, ZipArchiveMode.Read, false);
        // ToList materializes the entries before the using declarations dispose the archive; lazy
        // enumeration would read a disposed archive.
        return zipArchive.Entries
            .Select(z => new ContentFile
            {
                FullName = z.FullName,
                Name = Path.GetFileName(z.Name),
                Extension = Path.GetExtension(z.FullName),
                Size = ByteUnit.ToString(z.Length)
            })
            .ToList();
    }

    public string ExtractContentFile(BELSATECData data, string fileName)
    {
        using var stream = new MemoryStream(data.ZIPDatei);
        using var zipArchive = new ZipArchive(stream, ZipArchiveMode.Read, false);
        var entry = zipArchive.GetEntry(fileName);
        string tempFilePath = GetTempFilePath(entry);
        // GetTempFilePath creates only the GUID root, so the entry's own subfolders are created
        // here before extraction.
        Directory.CreateDirectory(Path.GetDirectoryName(tempFilePath));
        entry.ExtractToFile(tempFilePath);
        return tempFilePath;
    }

    public string SaveContentFile(BELSATECData data, string fileName, string filePath = null)
    {
        using var stream = new MemoryStream(data.ZIPDatei);
        using var zipArchive = new ZipArchive(stream, ZipArchiveMode.Read, false);
        var entry = zipArchive.GetEntry(fileName);
        // A caller-given path is used as is, without the containment check the temp path gets.
        filePath ??= GetTempFilePath(entry);
        var fileInfo = new FileInfo(filePath);
        if (!fileInfo.Directory.Exists)
        {
            fileInfo.Directory.Create();
        }
        // ExtractToFile without the overwrite flag throws on an existing file, so an existing file
        // is deleted first.
        if (fileInfo.Exists)
        {
            fileInfo.Delete();
        }
        entry.ExtractToFile(fileInfo.FullName);
        return fileInfo.FullName;
    }
}
