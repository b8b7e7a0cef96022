/*
 * Persists the main window's bounds, the layouts of its LayoutControl and GridView, and the file
 * selection's initial save directory in the user settings. The constructor hooks the form's Load
 * and FormClosing events, so it must be created before the form is shown. Load restores the stored
 * values onto the controls, and FormClosing reads them back from the controls, writes them into
 * the settings and saves.
 */
using DevExpress.XtraGrid.Views.Grid;
using BelsatecViewer.Controller;
using VELVORA.Core.Forms.Settings;
using System;
using DevExpress.XtraLayout;
using DevExpress.XtraVerticalGrid;
using Application = System.Windows.Forms.Application;
using Form = System.Windows.Forms.Form;

namespace BelsatecViewer.Initializers;

internal class SettingsInitializer
{
    private readonly Form form;
    private readonly LayoutControl layoutControl;
    private readonly PropertyGridControl propertyGridControl;
    private readonly GridView gridView;
    private readonly FileSelection fileSelection;

    public SettingsInitializer(Form form, LayoutControl layoutControl, GridView gridView, PropertyGridControl propertyGridControl, FileSelection fileSelection)
    {
        form.Load += Form_Load;
        form.FormClosing += Form_FormClosing;
        this.form = form;
        this.layoutControl = layoutControl;
        this.propertyGridControl = propertyGridControl;
        this.gridView = gridView;
        this.fileSelection = fileSelection;
    }

    private void Form_Load(object sender, EventArgs e)
    {
        // Size and location default to "0, 0", which IsEmpty reports as empty, so on first start
        // the form keeps its designer size and position.
        if (!Properties.Settings.Default.MainFormSize.IsEmpty)
        {
            form.Size = Properties.Settings.Default.MainFormSize;
        }
        if (!Properties.Settings.Default.MainFormLocation.IsEmpty)
        {
            form.Location = Properties.Settings.Default.MainFormLocation;
        }

        var serializationHelper = new XtraSerializationHelper();

        if (Properties.Settings.Default.MainFormLayoutSettings != null)
        {
            serializationHelper.RestoreLayout(layoutControl, Properties.Settings.Default.MainFormLayoutSettings);
        }

        if (Properties.Settings.Default.MainFormGridViewSettings != null)
        {
            serializationHelper.RestoreLayout(gridView, Properties.Settings.Default.MainFormGridViewSettings);
        }

        if (Properties.Settings.Default.InitialSaveDirectory != null)
        {
            fileSelection.InitialSaveDirectory = Properties.Settings.Default.InitialSaveDirectory;
        }
    }

    private void Form_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
    {
        // While the window is maximized or minimized, Bounds describes that state, so
        // RestoreBounds is stored instead and the next start opens at the normal size and
        // position.
        var bounds = form.WindowState == System.Windows.Forms.FormWindowState.Normal ? form.Bounds : form.RestoreBounds;
        Properties.Settings.Default.MainFormLocation = bounds.Location;
        Properties.Settings.Default.MainFormSize = bounds.Size;

        var serializationHelper = new XtraSerializationHelper();
        Properties.Settings.Default.MainFormLayoutSettings = serializationHelper.GetXMLFromLayout(layoutControl);
        Properties.Settings.Default.MainFormGridViewSettings = serializationHelper.GetXMLFromLayout(gridView);
        Properties.Settings.Default.InitialSaveDirectory = fileSelection.InitialSaveDirectory;

        // Without Save the values assigned above would stay in memory only and be lost on exit.
        Properties.Settings.Default.Save();
    }
}
