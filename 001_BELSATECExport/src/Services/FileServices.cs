/*
 * Wraps the WinForms file dialogs, and opening a folder in the desktop shell, behind small
 * instance services. Each dialog is created, shown modally and disposed within one call. A
 * cancelled open gives an empty array and a cancelled save an empty string, never null.
 */
namespace EvteRio.Services
{
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Windows.Forms;

    internal class OpenFileService
    {
        public string[] GetOpenFilePaths(
            string initialDirectory)
        {
            using (var dialog = new OpenFileDialog { Multiselect = true, Title = "Dateien hinzufügen", InitialDirectory = initialDirectory })
            {
                return dialog.ShowDialog() == DialogResult.OK ? dialog.FileNames : new string[0];
            }
        }
    }

    internal class SaveFileService
    {
        public string GetSaveFilePaths(
            string initialDirectory,
            string initialFileName)
        {
            using (var dialog = new SaveFileDialog { Filter = "BELSATEC-Datei (*.belsatec)|*.belsatec", DefaultExt = ".belsatec", InitialDirectory = initialDirectory, FileName = initialFileName })
            {
                return dialog.ShowDialog() == DialogResult.OK ? dialog.FileName : string.Empty;
            }
        }
    }

    internal class ShowDirectoryService
    {
        public void ShowDirectory(
            string filePath)
        {
            // GetFullPath first resolves a relative path against the current directory, so
            // GetDirectoryName gets a rooted path; a bare "out.belsatec" yields the current
            // directory itself.
            var directory = Path.GetDirectoryName(Path.GetFullPath(filePath));

            // Mono's shell execute does not hand a folder on to the desktop: there xdg-open opens it.
            Process.Start(Environment.OSVersion.Platform == PlatformID.Unix
                              ? new ProcessStartInfo("xdg-open", $"\"{directory}\"") { UseShellExecute = false }
                              : new ProcessStartInfo(directory) { UseShellExecute = true });
        }
    }
}
