/*
 * Shows the application's product version in parentheses on the given label.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace BelsatecViewer.Initializers;

internal class VersionLabelInitializer
{
    public VersionLabelInitializer(LabelControl labelControl)
    {
        labelControl.Text = $"(Version {Application.ProductVersion})";
    }
}
