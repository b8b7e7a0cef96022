/*
 * Turns a DevExpress editor into a link with a hand cursor; any mouse click opens a fixed web
 * address, through xdg-open on Unix and through the shell's default handler elsewhere.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace BelsatecViewer.Initializers;

internal class BaseEditWeblinkInitializer
{
    public BaseEditWeblinkInitializer(BaseEdit edit)
    {
        edit.Cursor = Cursors.Hand;
        edit.MouseClick += (_, __) => System.Diagnostics.Process.Start(System.Environment.OSVersion.Platform == System.PlatformID.Unix
            ? new System.Diagnostics.ProcessStartInfo("xdg-open", "http://www.vendor.example/") { UseShellExecute = false }
            : new System.Diagnostics.ProcessStartInfo("http://www.vendor.example/")
        {
            UseShellExecute = true
        });
    }
}
