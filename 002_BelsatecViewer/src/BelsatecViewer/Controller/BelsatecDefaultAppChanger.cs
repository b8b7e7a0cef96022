/*
 * Registers the running assembly as the handler for ".belsatec" files through the injected
 * changer: as default app, as most recently used app, and as an Open With entry.
 */
using VELVORA.Core;
using System.Reflection;

namespace BelsatecViewer.Controller;

public class BelsatecDefaultAppChanger
{
    private readonly DefaultAppChanger defaultAppChanger;

    public BelsatecDefaultAppChanger(DefaultAppChanger defaultAppChanger)
    {
        this.defaultAppChanger = defaultAppChanger;
    }

    public void SetDefaultApp()
    {
        string appPath = Assembly.GetExecutingAssembly().Location;
        string extension = ".belsatec";

        defaultAppChanger.SetDefaultApp(appPath, extension);
        defaultAppChanger.SetMostRecentUsedApp(appPath, extension);
        defaultAppChanger.SetForOpenWith(appPath);
    }
}
