using System.CodeDom.Compiler;
using System.Configuration;
using System.Diagnostics;
using System.Drawing;

namespace BelsatecViewer.Properties;

[GeneratedCode("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "17.5.0.0")]
internal sealed class Settings : ApplicationSettingsBase
{
    private static Settings defaultInstance = (Settings)Synchronized(new Settings());

    public static Settings Default => defaultInstance;

    [UserScopedSetting]
    [DebuggerNonUserCode]
    [DefaultSettingValue("0, 0")]
    public Point MainFormLocation
    {
        get => (Point)this["MainFormLocation"];
        set => this["MainFormLocation"] = value;
    }

    [UserScopedSetting]
    [DebuggerNonUserCode]
    [DefaultSettingValue("0, 0")]
    public Size MainFormSize
    {
        get => (Size)this["MainFormSize"];
        set => this["MainFormSize"] = value;
    }

    [UserScopedSetting]
    [DebuggerNonUserCode]
    [DefaultSettingValue("")]
    public string MainFormLayoutSettings
    {
        get => (string)this["MainFormLayoutSettings"];
        set => this["MainFormLayoutSettings"] = value;
    }

    [UserScopedSetting]
    [DebuggerNonUserCode]
    [DefaultSettingValue("")]
    public string MainFormGridViewSettings
    {
        get => (string)this["MainFormGridViewSettings"];
        set => this["MainFormGridViewSettings"] = value;
    }

    [UserScopedSetting]
    [DebuggerNonUserCode]
    [DefaultSettingValue("")]
    public string MainFormPropertyGridSettings
    {
        get => (string)this["MainFormPropertyGridSettings"];
        set => this["MainFormPropertyGridSettings"] = value;
    }

    [UserScopedSetting]
    [DebuggerNonUserCode]
    [DefaultSettingValue("")]
    public string InitialSaveDirectory
    {
        get => (string)this["InitialSaveDirectory"];
        set => this["InitialSaveDirectory"] = value;
    }
}
