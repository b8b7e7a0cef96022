/*
 * Makes a DevExpress grid accept files dragged from the Windows shell and hands the dropped paths
 * to a command. The constructor does all the work: it enables dropping and subscribes two
 * handlers, and both read the FileDrop data from the drag arguments. DragOver shows a copy cursor
 * only when that data holds at least one path, and DragDrop runs the command with the path array
 * under the same condition. The handlers call only static helpers and capture only the command, so
 * they do not depend on this instance.
 */
namespace EvteRio.Initializers
{
    using System.Windows.Forms;
    using System.Windows.Input;

    using DevExpress.XtraGrid;

    using VELVORA.Core.Commands;

    internal class GridControlDateienDragDropInitializer
    {
        public GridControlDateienDragDropInitializer(
            GridControl gridControl,
            ICommand addFilePaths)
        {
            gridControl.AllowDrop = true;
            gridControl.DragOver += (sender, args) =>
                                        {
                                            string[]
                                                filePaths = GetPaths(
                                                    args);
                                            args.Effect = GetEffects(
                                                filePaths);
                                        };
            gridControl.DragDrop += (sender, args) =>
                                        {
                                            string[]
                                                filePaths = GetPaths(
                                                    args);

                                            if (ExistFilePaths(filePaths))
                                            {
                                                // The whole array goes to Command.Execute at once,
                                                // so dropping several files results in a single
                                                // command call.
                                                Command.Execute(
                                                    addFilePaths,
                                                    filePaths);
                                            }
                                        };
        }

        private static bool ExistFilePaths(
            string[] filePaths)
        {
            if (filePaths == null)
            {
                return false;
            }

            return filePaths.Length != 0;
        }

        private static DragDropEffects GetEffects(
            string[] filePaths)
        {
            if (filePaths == null || filePaths.Length == 0)
            {
                return DragDropEffects.None;
            }

            return DragDropEffects.Copy;
        }

        private static string[] GetPaths(
            DragEventArgs args)
        {
            // A drag that carries no file list, such as plain text, makes GetData return null;
            // GetEffects and ExistFilePaths both treat that as nothing to drop.
            return (string[])args.Data.GetData(
                DataFormats.FileDrop,
                false);
        }
    }
}
