using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace BelsatecViewer.Initializers;

internal class BaseEditWeblinkInitializer
{
    public BaseEditWeblinkInitializer(BaseEdit edit)
    {
        edit.Cursor = Cursors.Hand;
        edit.MouseClick += (_, __) => System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("http://www.vendor.example/")
        {
            UseShellExecute = true
        });
    }
}
