/*
 * Loads a BELSATEC file into bindable state for a viewer and handles actions on the files it
 * contains. A static constructor hands two callbacks to an AttributeRewriter for BELSATECData, and
 * these supply read-only, display-name, converter and visibility attributes per type and property.
 * Load reads the file and asks BelsatecContentFileManager for its content files, then publishes
 * path, name, data and content files through change notifications and the Loaded event. OpenFile,
 * SendAsMail and SaveContentFile all act on the current Data through the same manager; the first
 * two report failures to the user instead of throwing.
 */
using GEOSOFT.GEORG.Creator;
using VELVORA.Core;
using VELVORA.Core.ComponentModel;
using VELVORA.Core.Contracts;
using VELVORA.Core.Extensions;
using VELVORA.Core.Reflection;
using VELVORA.GEObüro.Forms.Mail;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Runtime.CompilerServices;

namespace BelsatecViewer.Controller;

public class MainViewController : INotifyPropertyChanged
{
    /// <summary>
    /// Runs once per type before first use, so both callbacks are registered and
    /// RewriteAttributesFor is called before any controller instance exists.
    /// </summary>
    static MainViewController()
    {
        var attributeRewriter = new AttributeRewriter();
        attributeRewriter.RewriteTypeAttributes += AttributeRewriter_RewriteTypeAttributes;
        attributeRewriter.RewritePropertyAttributes += AttributeRewriter_RewritePropertyAttributes;
        attributeRewriter.RewriteAttributesFor(typeof(BELSATECData));
    }

    /// <summary>
    /// Called with a property descriptor; every property gets ReadOnlyAttribute(true), so the data
    /// can be shown but not edited, plus whatever the checks below add.
    /// </summary>
    private static Attribute[] AttributeRewriter_RewritePropertyAttributes(Type type, PropertyDescriptor pd)
    {
        var attributeList = new List<Attribute>();

        attributeList.Add(new ReadOnlyAttribute(true));

        if (pd.Name == nameof(BELSATECData.VermessungssstelleFordertFFM))
        {
            attributeList.Add(new DisplayNameAttribute("Vermessungsstelle fordert FFM"));
        }
        if (pd.Name == nameof(BELSATECData.ZIPDatei))
        {
            attributeList.Add(new BrowsableAttribute(false));
        }
        // Boolean properties are displayed through JaNeinConverter; this check is independent of
        // the collection and simple-type branches that follow.
        if (pd.PropertyType == typeof(bool))
        {
            attributeList.Add(new TypeConverterAttribute(typeof(JaNeinConverter)));
        }
        // Generic collections become expandable through ExpandableCollectionConverter, and other
        // types that IsSimpleType rejects get ExpandableObjectEmptyValueConverter; the else means
        // a property never receives both converters.
        if (AttributeRewriter.IsGenericCollection(pd.PropertyType))
        {
            attributeList.Add(new TypeConverterAttribute(typeof(ExpandableCollectionConverter)));
            attributeList.Add(new EditorAttribute(typeof(System.Drawing.Design.UITypeEditor), typeof(System.Drawing.Design.UITypeEditor)));
        }
        else if (!AttributeRewriter.IsSimpleType(pd.PropertyType))
        {
            attributeList.Add(new TypeConverterAttribute(typeof(ExpandableObjectEmptyValueConverter)));
        }

        return attributeList.ToArray();
    }

    /// <summary>
    /// Type-level attributes: byte[] and enums get null, eBELSATECAdresseFunktion gets only a
    /// display name, and every other type gets ExpandableObjectEmptyValueConverter. The
    /// eBELSATECAdresseFunktion check comes before IsEnum, so even if that type is an enum it still
    /// gets its display name.
    /// </summary>
    private static Attribute[] AttributeRewriter_RewriteTypeAttributes(Type type)
    {
        if (type == typeof(byte[]))
        {
            return null;
        }
        if (type == typeof(eBELSATECAdresseFunktion))
        {
            return new Attribute[] { new DisplayNameAttribute("Funktion") };
        }
        if (type.IsEnum)
        {
            return null;
        }

        var attribute = new TypeConverterAttribute(typeof(ExpandableObjectEmptyValueConverter));

        return new Attribute[] { attribute };
    }

    /// <summary>
    /// Set once in the constructor; userCommunicator is Lazy, so the communicator is only created
    /// when a message is first shown.
    /// </summary>
    private readonly BelsatecDefaultAppChanger defaultAppChanger;
    private readonly Lazy<IUserCommunicator> userCommunicator;
    private readonly BelsatecContentFileManager belsatecContentFileManager;

    /// <summary>
    /// Backing fields for the bindable properties; they stay null until a Load succeeds.
    /// </summary>
    private string belsatecFilePathValue;
    private string belsatecFileNameValue;
    private IEnumerable<ContentFile> contentFilesValue;
    private BELSATECData dataValue;

    public event PropertyChangedEventHandler PropertyChanged;

    /// <summary>
    /// Setters are private and raise PropertyChanged only when the value differs; the comparison is
    /// ordinal, so a change in letter case alone counts as a change.
    /// </summary>
    public string BelsatecFilePath
    {
        get => belsatecFilePathValue;
        private set
        {
            if (string.Equals(belsatecFilePathValue, value, StringComparison.Ordinal))
            {
                return;
            }
            belsatecFilePathValue = value;
            OnPropertyChanged(new PropertyChangedEventArgs(nameof(BelsatecFilePath)));
        }
    }

    public event EventHandler Loaded;

    public string BelsatecFileName
    {
        get => belsatecFileNameValue;
        private set
        {
            if (string.Equals(belsatecFileNameValue, value, StringComparison.Ordinal))
            {
                return;
            }
            belsatecFileNameValue = value;
            OnPropertyChanged(new PropertyChangedEventArgs(nameof(BelsatecFileName)));
        }
    }

    public IEnumerable<ContentFile> ContentFiles
    {
        get => contentFilesValue;
        private set
        {
            // Compared with object.Equals, so assigning the same collection instance again raises
            // no notification.
            if (Equals(contentFilesValue, value))
            {
                return;
            }
            contentFilesValue = value;
            OnPropertyChanged(new PropertyChangedEventArgs(nameof(ContentFiles)));
        }
    }

    public BELSATECData Data
    {
        get => dataValue;
        private set
        {
            if (Equals(dataValue, value))
            {
                return;
            }
            dataValue = value;
            OnPropertyChanged(new PropertyChangedEventArgs(nameof(Data)));
        }
    }

    /// <summary>
    /// Dependencies are stored before Load is called because Load uses the content file manager and
    /// the communicator. A load started here runs before any handler can be attached, so its Loaded
    /// and PropertyChanged events reach no listener and callers read the properties afterwards. A
    /// null or empty path leaves all properties null.
    /// </summary>
    public MainViewController(string belsatecFilePath, BelsatecDefaultAppChanger defaultAppChanger, Lazy<IUserCommunicator> userCommunicator, BelsatecContentFileManager belsatecContentFileManager)
    {
        this.belsatecContentFileManager = belsatecContentFileManager;
        this.userCommunicator = userCommunicator;
        this.defaultAppChanger = defaultAppChanger;
        if (!string.IsNullOrEmpty(belsatecFilePath))
        {
            Load(belsatecFilePath);
        }
    }

    public void Load(string filePath)
    {
        try
        {
            // A path that does not exist is skipped without any message, keeping the previous
            // state.
            if (File.Exists(filePath))
            {
                // Data and content files are both computed before any property is set, so an
                // exception from either leaves the previously loaded file fully in place and only
                // the error message appears.
                var data = BELSATECData.Laden(filePath);
                var contentFiles = belsatecContentFileManager.GetContentFiles(data);
                // Properties change in this order, and Loaded fires only after all four hold the
                // new file.
                BelsatecFilePath = filePath;
                BelsatecFileName = Path.GetFileName(filePath);
                Data = data;
                ContentFiles = contentFiles;
                Loaded?.Invoke(this, EventArgs.Empty);
            }
        }
        catch (Exception ex)
        {
            userCommunicator.Value.Error("BELSATEC Viewer", $"Beim Laden der Datei \"{filePath}\" ist ein Fehler aufgetreten.", ex);
        }
    }

    public void SetBELSATECDefaultApp()
    {
        try
        {
            defaultAppChanger.SetDefaultApp();
            userCommunicator.Value.Info("BELSATEC Viewer als Standard-App setzen", "Der BELSATEC Viewer wurde erfolgreich für \".belsatec\"-Dateien als Standard-App festgelegt.");
        }
        catch (Exception ex)
        {
            userCommunicator.Value.Error("BELSATEC Viewer", $"Beim Setzen der Standard-App für \".belsatec\"-Dateien ist ein Fehler aufgetreten.", ex);
        }
    }

    public void OpenFile(string fileName)
    {
        try
        {
            // The content file is extracted from the current Data to a path returned by the
            // manager and opened from there. On Unix xdg-open receives the quoted path without
            // shell execution; elsewhere shell execution opens it with the application associated
            // with its extension.
            string tempFilePath = belsatecContentFileManager.ExtractContentFile(Data, fileName);
            Process.Start(Environment.OSVersion.Platform == PlatformID.Unix
                              ? new ProcessStartInfo("xdg-open", $"\"{tempFilePath}\"") { UseShellExecute = false }
                              : new ProcessStartInfo(tempFilePath) { UseShellExecute = true });
        }
        catch (Exception ex)
        {
            userCommunicator.Value.Error("BELSATEC Viewer", $"Die Datei \"{fileName}\" konnte nicht geöffnet werden.", ex);
        }
    }

    public void SendAsMail(string fileName)
    {
        try
        {
            string tempFilePath = belsatecContentFileManager.ExtractContentFile(Data, fileName);

            // Outlook is used when MailSender reports it as the standard mail program, otherwise
            // Simple MAPI.
            var mailSender = MailSender.IsOutlookStandard
                ? new MailSender(MailSenderType.Outlook)
                : new MailSender(MailSenderType.SimpleMAPI);

            var attachmentList = new List<MailSenderAttachment>
            {
                new MailSenderAttachment(tempFilePath, false)
            };

            mailSender.Send(null, null, null, attachmentList, true);
        }
        catch (Exception ex)
        {
            userCommunicator.Value.Error("BELSATEC Viewer", $"Die Datei \"{fileName}\" konnte nicht als E-Mail-Anhang geöffnet werden.", ex);
        }
    }

    /// <summary>
    /// Unlike the other actions this has no try/catch, so exceptions from the manager reach the
    /// caller; the return value is the manager's result unchanged.
    /// </summary>
    public string SaveContentFile(string fileName, string saveFilePath = null)
    {
        return belsatecContentFileManager.SaveContentFile(Data, fileName, saveFilePath);
    }

    protected void OnPropertyChanged(PropertyChangedEventArgs eventArgs)
    {
        PropertyChanged?.Invoke(this, eventArgs);
    }
}
