// Stand-in for the maker's framework VELVORA.Core: WinForms helpers (commands on buttons, grid initializers, layout settings).
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Input;
using System.Xml.Linq;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;

namespace VELVORA.Core.Forms.Extensions
{
    public static class ControlCommandExtensions
    {
        public static void AddCommand(this Control control, ICommand command)
        {
            // The state is asked for once the button shows and whenever it may have changed, so that a failing
            // check (a database that cannot be reached) happens in the message loop, not while the form is built.
            control.Click += (_, __) => Commands.Command.Execute(command, null);
            control.VisibleChanged += (_, __) =>
            {
                if (control.Visible)
                    control.Enabled = command.CanExecute(null);
            };
            command.CanExecuteChanged += (_, __) => control.Enabled = command.CanExecute(null);
        }
    }
}

namespace VELVORA.Core.Forms.Initializer
{
    public class TextEditFileSizeFormatInitializer
    {
        public TextEditFileSizeFormatInitializer(RepositoryItemTextEdit textEdit)
        {
            textEdit.DisplayFormat.FormatString = "0.00 MB";
            textEdit.DisplayFormat.Format = CultureInfo.GetCultureInfo("de-DE");
        }
    }

    public class GridControlDeleteRowsByKeyInitializer
    {
        public GridControlDeleteRowsByKeyInitializer(GridControl gridControl)
        {
            gridControl.KeyDown += (_, e) =>
            {
                if (e.KeyCode != Keys.Delete || !(gridControl.DataSource is IList list))
                    return;
                var view = (GridView)gridControl.MainView;
                foreach (var row in view.GetSelectedRows().Select(view.GetRow).ToList())
                    list.Remove(row);
                e.Handled = true;
            };
        }
    }
}

namespace VELVORA.Core.Forms.Settings
{
    public class XtraSerializationHelper
    {
        public string GetXMLFromLayout(object control)
        {
            switch (control)
            {
                case GridView view:
                    view.ApplyLayoutFromGrid();
                    return new XElement("Layout", view.Columns.Select(c => new XElement("Column",
                        new XAttribute("FieldName", c.FieldName), new XAttribute("VisibleIndex", c.VisibleIndex), new XAttribute("Width", c.Width)))).ToString();
                default:
                    return null;
            }
        }

        public void RestoreLayout(object control, string xml)
        {
            if (string.IsNullOrEmpty(xml))
                return;
            var layout = XElement.Parse(xml);
            switch (control)
            {
                case GridView view:
                    foreach (var element in layout.Elements("Column"))
                        if (view.Columns.FirstOrDefault(c => c.FieldName == (string)element.Attribute("FieldName")) is { } column)
                        {
                            column.VisibleIndex = (int)element.Attribute("VisibleIndex");
                            column.Width = (int)element.Attribute("Width");
                        }
                    view.GridControl?.RebuildColumns();
                    break;
            }
        }
    }
}
