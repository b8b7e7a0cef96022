/*
 * Reads the search paths stored for one order from the database and lets the user pick one in a
 * small modal list dialog. GetSuchpfade returns the paths in row ID order, and its result has the
 * shape SelectSuchpfad takes. The database connector is created lazily on the first query, not
 * when the service is built.
 */
namespace EvteRio.Services
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;

    using VELVORA.Core.Contracts.Data;

    internal class SuchpfadeService
    {
        private readonly Lazy<IDbConnector> connector;

        public SuchpfadeService(
            Lazy<IDbConnector> connector)
        {
            this.connector = connector;
        }

        public IEnumerable<string> GetSuchpfade(
            int auftragId)
        {
            var dataTable = new DataTable();
            // Ordering by ID gives a stable list order; rows are read by column position below, so
            // Pfad must stay the first selected column.
            using (var adapter = this.connector.Value.CreateDataAdapter($"select Pfad from GBAuftragSuchpfad where #Auftrag={auftragId} order by ID"))
            {
                adapter.Fill(dataTable);
            }

            // The as-cast turns a database null (DBNull) into null, which the filter then drops
            // along with empty and blank paths; ToList runs the query at once, while the filled
            // table is at hand.
            return dataTable.Rows.Cast<DataRow>()
                            .Select(row => row[0] as string)
                            .Where(pfad => !string.IsNullOrWhiteSpace(pfad))
                            .ToList();
        }

        public string SelectSuchpfad(
            IEnumerable<string> suchpfade)
        {
            using (var form = new Form { Text = "Suchpfad auswählen", ClientSize = new Size(480, 220), StartPosition = FormStartPosition.CenterParent, MinimizeBox = false, MaximizeBox = false })
            using (var listBox = new ListBox { Bounds = new Rectangle(12, 12, 456, 160), Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Bottom })
            using (var okButton = new Button { Text = "OK", DialogResult = DialogResult.OK, Bounds = new Rectangle(282, 184, 90, 26), Anchor = AnchorStyles.Bottom | AnchorStyles.Right })
            using (var cancelButton = new Button { Text = "Abbrechen", DialogResult = DialogResult.Cancel, Bounds = new Rectangle(378, 184, 90, 26), Anchor = AnchorStyles.Bottom | AnchorStyles.Right })
            {
                listBox.Items.AddRange(suchpfade.Cast<object>().ToArray());
                // At least one path is required: index 0 preselects the first one so OK returns it
                // at once, and on an empty list this assignment throws
                // ArgumentOutOfRangeException.
                listBox.SelectedIndex = 0;
                // Setting DialogResult on a modal form ends ShowDialog, so a double-click on a
                // path acts like pressing OK.
                listBox.DoubleClick += (_, __) => form.DialogResult = DialogResult.OK;
                form.Controls.AddRange(new Control[] { listBox, okButton, cancelButton });
                form.AcceptButton = okButton;
                form.CancelButton = cancelButton;
                // Cancel, Escape or closing the window gives null; OK gives the selected path.
                return form.ShowDialog() == DialogResult.OK ? listBox.SelectedItem as string : null;
            }
        }
    }
}
