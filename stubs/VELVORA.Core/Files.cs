// Stand-in for the maker's framework VELVORA.Core: ZIP files, byte sizes and file associations.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using Microsoft.Win32;

namespace VELVORA.Core.IO
{
    public class Zip : IDisposable
    {
        private readonly string path;
        private readonly List<string> files = new List<string>();

        public Zip(string path)
        {
            this.path = path;
        }

        public void AddFiles(IEnumerable<string> filePaths, bool withDirectories)
        {
            files.AddRange(filePaths);
        }

        public void Dispose()
        {
            using var archive = new ZipArchive(File.Create(path), ZipArchiveMode.Create);
            foreach (var file in files)
            {
                using var source = File.OpenRead(file);
                using var target = archive.CreateEntry(Path.GetFileName(file)).Open();
                source.CopyTo(target);
            }
        }
    }
}

namespace VELVORA.Core
{
    public static class ByteUnit
    {
        private static readonly string[] Units = { "Bytes", "KB", "MB", "GB", "TB" };

        public static string ToString(long bytes)
        {
            double size = bytes;
            var unit = 0;
            for (; size >= 1024 && unit < Units.Length - 1; unit++)
                size /= 1024;
            return unit == 0 ? $"{bytes} {Units[0]}" : size.ToString("0.#", CultureInfo.GetCultureInfo("de-DE")) + " " + Units[unit];
        }
    }

    public class DefaultAppChanger
    {
        private const string Classes = @"Software\Classes\";

        private static string ProgId(string extension) => extension.TrimStart('.') + "file";

        private static string OpenCommand(string appPath) => $"\"{appPath}\" \"%1\"";

        public void SetDefaultApp(string appPath, string extension)
        {
            using (var key = Registry.CurrentUser.CreateSubKey(Classes + extension))
                key.SetValue(string.Empty, ProgId(extension));
            using (var key = Registry.CurrentUser.CreateSubKey(Classes + ProgId(extension) + @"\shell\open\command"))
                key.SetValue(string.Empty, OpenCommand(appPath));
        }

        public void SetMostRecentUsedApp(string appPath, string extension)
        {
            using var key = Registry.CurrentUser.CreateSubKey(@"Software\Microsoft\Windows\CurrentVersion\Explorer\FileExts\" + extension + @"\OpenWithList");
            key.SetValue("a", Path.GetFileName(appPath));
            key.SetValue("MRUList", "a");
        }

        public void SetForOpenWith(string appPath)
        {
            using var key = Registry.CurrentUser.CreateSubKey(Classes + @"Applications\" + Path.GetFileName(appPath) + @"\shell\open\command");
            key.SetValue(string.Empty, OpenCommand(appPath));
        }
    }
}
