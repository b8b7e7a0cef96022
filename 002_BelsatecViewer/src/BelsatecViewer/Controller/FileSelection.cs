/*
 * Wraps Windows Forms file dialogs: one picks a single .belsatec file to open, the other picks a
 * save target and remembers its folder as the start location for the next save.
 */
using System.IO;
using System.Windows.Forms;

namespace BelsatecViewer.Controller;

public class FileSelection
{
    public string InitialSaveDirectory { get; set; }

    public string SelectBELSATECFile()
    {
        using var openFileDialog = new OpenFileDialog();
        openFileDialog.Multiselect = false;
        openFileDialog.DefaultExt = ".belsatec";
        openFileDialog.Filter = "BELSATEC Dateien (.belsatec)|*.belsatec";
        // The dialog result is ignored; on cancel FileName stays empty, so callers get an empty
        // string.
        openFileDialog.ShowDialog();
        return openFileDialog.FileName;
    }

    public string SelectSavePath(string fileName)
    {
        using var saveFileDialog = new SaveFileDialog();
        saveFileDialog.FileName = fileName;
        // A remembered folder is offered only while it still exists.
        if (!string.IsNullOrEmpty(InitialSaveDirectory) && Directory.Exists(InitialSaveDirectory))
        {
            saveFileDialog.InitialDirectory = InitialSaveDirectory;
        }

        if (saveFileDialog.ShowDialog() == DialogResult.OK)
        {
            InitialSaveDirectory = Path.GetDirectoryName(saveFileDialog.FileName);
            return saveFileDialog.FileName;
        }

        // Null signals cancel here, unlike the empty string from SelectBELSATECFile.
        return null;
    }
}
