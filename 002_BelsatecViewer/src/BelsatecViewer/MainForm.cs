/*
 * Main window of the viewer: a property grid shows the loaded file's data and a grid lists its
 * contained files. Everything is driven through the view model: the two buttons run its commands,
 * and its Loaded event refreshes the title, file list and property grid. The file grid's context
 * menu runs open, save-as and mail commands on the focused row. Dragging selected rows out offers
 * their paths to any drop target. The helper initializers and bindings are set up only outside the
 * designer.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using BelsatecViewer.Controller;
using BelsatecViewer.Initializers;
using DevExpress.XtraEditors;
using VELVORA.Core.Forms.Extensions;

namespace BelsatecViewer;

public class MainForm : XtraForm
{
    private readonly MainViewModel viewModel;
    private Rectangle dragBox = Rectangle.Empty;
    private System.ComponentModel.IContainer components;
    private DevExpress.XtraLayout.LayoutControl layoutControl1;
    private DevExpress.XtraLayout.LayoutControlGroup Root;
    private DevExpress.XtraEditors.SimpleButton simpleButtonLoadFile;
    private DevExpress.XtraEditors.SimpleButton simpleButtonSetDefaultApp;
    private DevExpress.XtraVerticalGrid.PropertyGridControl propertyGridControlData;
    private DevExpress.XtraGrid.GridControl gridControlFiles;
    private DevExpress.XtraGrid.Views.Grid.GridView gridViewFiles;
    private DevExpress.XtraGrid.Columns.GridColumn colName;
    private DevExpress.XtraGrid.Columns.GridColumn colExtension;
    private DevExpress.XtraGrid.Columns.GridColumn colSize;
    private DevExpress.XtraEditors.LabelControl labelControlVersion;
    private DevExpress.XtraEditors.TextEdit textEditVendor;
    private DevExpress.XtraLayout.LayoutControlItem layoutControlItemLoadFile;
    private DevExpress.XtraLayout.LayoutControlItem layoutControlItemSetDefaultApp;
    private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItemButtons;
    private DevExpress.XtraLayout.LayoutControlItem layoutControlItemData;
    private DevExpress.XtraLayout.LayoutControlItem layoutControlItemFiles;
    private DevExpress.XtraLayout.LayoutControlItem layoutControlItemVersion;
    private DevExpress.XtraLayout.LayoutControlItem layoutControlItemVendor;
    private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItemFooter;
    private System.Windows.Forms.ContextMenuStrip contextMenuStripFiles;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemOpen;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemSaveAs;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemSendAsMail;

    public MainForm(MainViewModel viewModel, FileSelection fileSelection)
    {
        this.viewModel = viewModel;
        this.InitializeComponent();
        if (!DesignMode)
        {
            new VersionLabelInitializer(labelControlVersion);
            new BaseEditWeblinkInitializer(textEditVendor);
            new CloseContextMenuNotInRowInitializer(gridControlFiles, gridViewFiles);
            new SettingsInitializer(this, layoutControl1, gridViewFiles, propertyGridControlData, fileSelection);
            this.InitBinding();
            this.InitFileCommands();
        }
    }

    private void InitBinding()
    {
        simpleButtonLoadFile.AddCommand(viewModel.LoadFileCommand);
        simpleButtonSetDefaultApp.AddCommand(viewModel.SetDefaultAppCommand);
        viewModel.Loaded += (_, __) => ShowBelsatec();
        // Runs once right away, so data the view model already holds is shown, and again after
        // every Loaded event.
        ShowBelsatec();
    }

    private void ShowBelsatec()
    {
        Text = viewModel.BelsatecTitle;
        // A null Files clears the grid; ToList hands the grid a separate list, so later changes to
        // Files appear only after the next Loaded.
        gridControlFiles.DataSource = viewModel.Files?.ToList();
        propertyGridControlData.SelectedObject = viewModel.Data;
    }

    /// <summary>
    /// Null when no row has focus, and the menu commands then receive null.
    /// </summary>
    private ContentFile FocusedFile => gridViewFiles.GetFocusedRow() as ContentFile;

    private void InitFileCommands()
    {
        toolStripMenuItemOpen.Click += (_, __) => viewModel.OpenFileCommand.Execute(FocusedFile);
        toolStripMenuItemSaveAs.Click += (_, __) => viewModel.SaveAsCommand.Execute(FocusedFile);
        toolStripMenuItemSendAsMail.Click += (_, __) => viewModel.SendAsMailCommand.Execute(FocusedFile);
        gridControlFiles.MouseDown += (_, e) =>
        {
            var dragSize = SystemInformation.DragSize;
            // A left press on a data row sets a drag box of the system drag size centred on the
            // pointer: with a 4×4 size and a press at (100, 50) the box spans (98, 48) to (102,
            // 52). Any other press clears the box.
            dragBox = e.Button == MouseButtons.Left && gridViewFiles.CalcHitInfo(e.Location).InRow
                ? new Rectangle(new Point(e.X - dragSize.Width / 2, e.Y - dragSize.Height / 2), dragSize)
                : Rectangle.Empty;
        };
        gridControlFiles.MouseMove += (_, e) =>
        {
            // A drag starts only while the left button is held and the pointer has left the box,
            // so small movements during a click do not start one.
            if (e.Button != MouseButtons.Left || dragBox == Rectangle.Empty || dragBox.Contains(e.Location))
                return;
            // The box is cleared before the drag so one press starts at most one drag; DoDragDrop
            // blocks until the drop ends.
            dragBox = Rectangle.Empty;
            var files = gridViewFiles.GetSelectedRows().Select(gridViewFiles.GetRow).OfType<ContentFile>().ToArray();
            if (files.Length > 0)
                gridControlFiles.DoDragDrop(new DataObject(DataFormats.FileDrop, viewModel.GetDropFilePaths(files)), DragDropEffects.Copy);
        };
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && (this.components != null))
        {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
        this.simpleButtonLoadFile = new DevExpress.XtraEditors.SimpleButton();
        this.simpleButtonSetDefaultApp = new DevExpress.XtraEditors.SimpleButton();
        this.propertyGridControlData = new DevExpress.XtraVerticalGrid.PropertyGridControl();
        this.gridControlFiles = new DevExpress.XtraGrid.GridControl();
        this.contextMenuStripFiles = new System.Windows.Forms.ContextMenuStrip(this.components);
        this.toolStripMenuItemOpen = new System.Windows.Forms.ToolStripMenuItem();
        this.toolStripMenuItemSaveAs = new System.Windows.Forms.ToolStripMenuItem();
        this.toolStripMenuItemSendAsMail = new System.Windows.Forms.ToolStripMenuItem();
        this.gridViewFiles = new DevExpress.XtraGrid.Views.Grid.GridView();
        this.colName = new DevExpress.XtraGrid.Columns.GridColumn();
        this.colExtension = new DevExpress.XtraGrid.Columns.GridColumn();
        this.colSize = new DevExpress.XtraGrid.Columns.GridColumn();
        this.labelControlVersion = new DevExpress.XtraEditors.LabelControl();
        this.textEditVendor = new DevExpress.XtraEditors.TextEdit();
        this.Root = new DevExpress.XtraLayout.LayoutControlGroup();
        this.layoutControlItemLoadFile = new DevExpress.XtraLayout.LayoutControlItem();
        this.layoutControlItemSetDefaultApp = new DevExpress.XtraLayout.LayoutControlItem();
        this.emptySpaceItemButtons = new DevExpress.XtraLayout.EmptySpaceItem();
        this.layoutControlItemData = new DevExpress.XtraLayout.LayoutControlItem();
        this.layoutControlItemFiles = new DevExpress.XtraLayout.LayoutControlItem();
        this.layoutControlItemVersion = new DevExpress.XtraLayout.LayoutControlItem();
        this.layoutControlItemVendor = new DevExpress.XtraLayout.LayoutControlItem();
        this.emptySpaceItemFooter = new DevExpress.XtraLayout.EmptySpaceItem();
        ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
        this.layoutControl1.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.gridControlFiles)).BeginInit();
        this.contextMenuStripFiles.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.gridViewFiles)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.textEditVendor.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.Root)).BeginInit();
        this.SuspendLayout();
        // 
        // layoutControl1
        // 
        this.layoutControl1.Controls.Add(this.simpleButtonLoadFile);
        this.layoutControl1.Controls.Add(this.simpleButtonSetDefaultApp);
        this.layoutControl1.Controls.Add(this.propertyGridControlData);
        this.layoutControl1.Controls.Add(this.gridControlFiles);
        this.layoutControl1.Controls.Add(this.labelControlVersion);
        this.layoutControl1.Controls.Add(this.textEditVendor);
        this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
        this.layoutControl1.Location = new System.Drawing.Point(0, 0);
        this.layoutControl1.Name = "layoutControl1";
        this.layoutControl1.Root = this.Root;
        this.layoutControl1.Size = new System.Drawing.Size(984, 611);
        this.layoutControl1.TabIndex = 0;
        this.layoutControl1.Text = "layoutControl1";
        // 
        // simpleButtonLoadFile
        // 
        this.simpleButtonLoadFile.Location = new System.Drawing.Point(12, 12);
        this.simpleButtonLoadFile.Name = "simpleButtonLoadFile";
        this.simpleButtonLoadFile.Size = new System.Drawing.Size(196, 22);
        this.simpleButtonLoadFile.StyleController = this.layoutControl1;
        this.simpleButtonLoadFile.TabIndex = 0;
        this.simpleButtonLoadFile.Text = "BELSATEC-Datei öffnen…";
        // 
        // simpleButtonSetDefaultApp
        // 
        this.simpleButtonSetDefaultApp.Location = new System.Drawing.Point(212, 12);
        this.simpleButtonSetDefaultApp.Name = "simpleButtonSetDefaultApp";
        this.simpleButtonSetDefaultApp.Size = new System.Drawing.Size(196, 22);
        this.simpleButtonSetDefaultApp.StyleController = this.layoutControl1;
        this.simpleButtonSetDefaultApp.TabIndex = 1;
        this.simpleButtonSetDefaultApp.Text = "Als Standard-App festlegen";
        // 
        // propertyGridControlData
        // 
        this.propertyGridControlData.Location = new System.Drawing.Point(12, 38);
        this.propertyGridControlData.Name = "propertyGridControlData";
        this.propertyGridControlData.Size = new System.Drawing.Size(476, 537);
        this.propertyGridControlData.TabIndex = 2;
        this.propertyGridControlData.ToolbarVisible = false;
        // 
        // gridControlFiles
        // 
        this.gridControlFiles.ContextMenuStrip = this.contextMenuStripFiles;
        this.gridControlFiles.Location = new System.Drawing.Point(492, 38);
        this.gridControlFiles.MainView = this.gridViewFiles;
        this.gridControlFiles.Name = "gridControlFiles";
        this.gridControlFiles.Size = new System.Drawing.Size(480, 537);
        this.gridControlFiles.TabIndex = 3;
        this.gridControlFiles.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
        this.gridViewFiles});
        // 
        // contextMenuStripFiles
        // 
        this.contextMenuStripFiles.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.toolStripMenuItemOpen,
        this.toolStripMenuItemSaveAs,
        this.toolStripMenuItemSendAsMail});
        this.contextMenuStripFiles.Name = "contextMenuStripFiles";
        this.contextMenuStripFiles.Size = new System.Drawing.Size(181, 70);
        // 
        // toolStripMenuItemOpen
        // 
        this.toolStripMenuItemOpen.Name = "toolStripMenuItemOpen";
        this.toolStripMenuItemOpen.Size = new System.Drawing.Size(180, 22);
        this.toolStripMenuItemOpen.Text = "Öffnen";
        // 
        // toolStripMenuItemSaveAs
        // 
        this.toolStripMenuItemSaveAs.Name = "toolStripMenuItemSaveAs";
        this.toolStripMenuItemSaveAs.Size = new System.Drawing.Size(180, 22);
        this.toolStripMenuItemSaveAs.Text = "Speichern unter…";
        // 
        // toolStripMenuItemSendAsMail
        // 
        this.toolStripMenuItemSendAsMail.Name = "toolStripMenuItemSendAsMail";
        this.toolStripMenuItemSendAsMail.Size = new System.Drawing.Size(180, 22);
        this.toolStripMenuItemSendAsMail.Text = "Als E-Mail senden";
        // 
        // gridViewFiles
        // 
        this.gridViewFiles.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
        this.colName,
        this.colExtension,
        this.colSize});
        this.gridViewFiles.GridControl = this.gridControlFiles;
        this.gridViewFiles.Name = "gridViewFiles";
        this.gridViewFiles.OptionsBehavior.Editable = false;
        this.gridViewFiles.OptionsSelection.MultiSelect = true;
        this.gridViewFiles.OptionsView.ColumnAutoWidth = false;
        // 
        // colName
        // 
        this.colName.Caption = "Dateiname";
        this.colName.FieldName = "Name";
        this.colName.Name = "colName";
        this.colName.Visible = true;
        this.colName.VisibleIndex = 0;
        this.colName.Width = 240;
        // 
        // colExtension
        // 
        this.colExtension.Caption = "Dateiendung";
        this.colExtension.FieldName = "Extension";
        this.colExtension.Name = "colExtension";
        this.colExtension.Visible = true;
        this.colExtension.VisibleIndex = 1;
        this.colExtension.Width = 100;
        // 
        // colSize
        // 
        this.colSize.Caption = "Größe";
        this.colSize.FieldName = "Size";
        this.colSize.Name = "colSize";
        this.colSize.Visible = true;
        this.colSize.VisibleIndex = 2;
        this.colSize.Width = 100;
        // 
        // labelControlVersion
        // 
        this.labelControlVersion.Location = new System.Drawing.Point(12, 579);
        this.labelControlVersion.Name = "labelControlVersion";
        this.labelControlVersion.Size = new System.Drawing.Size(196, 20);
        this.labelControlVersion.StyleController = this.layoutControl1;
        this.labelControlVersion.TabIndex = 4;
        // 
        // textEditVendor
        // 
        this.textEditVendor.BorderStyle = System.Windows.Forms.BorderStyle.None;
        this.textEditVendor.Location = new System.Drawing.Point(212, 579);
        this.textEditVendor.Name = "textEditVendor";
        this.textEditVendor.Properties.ReadOnly = true;
        this.textEditVendor.Size = new System.Drawing.Size(196, 20);
        this.textEditVendor.StyleController = this.layoutControl1;
        this.textEditVendor.TabIndex = 5;
        this.textEditVendor.Text = "Beispiel Software AG";
        // 
        // Root
        // 
        this.Root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
        this.Root.GroupBordersVisible = false;
        this.Root.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
        this.layoutControlItemLoadFile,
        this.layoutControlItemSetDefaultApp,
        this.emptySpaceItemButtons,
        this.layoutControlItemData,
        this.layoutControlItemFiles,
        this.layoutControlItemVersion,
        this.layoutControlItemVendor,
        this.emptySpaceItemFooter});
        this.Root.Name = "Root";
        this.Root.Size = new System.Drawing.Size(984, 611);
        this.Root.TextVisible = false;
        // 
        // layoutControlItemLoadFile
        // 
        this.layoutControlItemLoadFile.Control = this.simpleButtonLoadFile;
        this.layoutControlItemLoadFile.Location = new System.Drawing.Point(0, 0);
        this.layoutControlItemLoadFile.Name = "layoutControlItemLoadFile";
        this.layoutControlItemLoadFile.Size = new System.Drawing.Size(200, 26);
        this.layoutControlItemLoadFile.TextVisible = false;
        // 
        // layoutControlItemSetDefaultApp
        // 
        this.layoutControlItemSetDefaultApp.Control = this.simpleButtonSetDefaultApp;
        this.layoutControlItemSetDefaultApp.Location = new System.Drawing.Point(200, 0);
        this.layoutControlItemSetDefaultApp.Name = "layoutControlItemSetDefaultApp";
        this.layoutControlItemSetDefaultApp.Size = new System.Drawing.Size(200, 26);
        this.layoutControlItemSetDefaultApp.TextVisible = false;
        // 
        // emptySpaceItemButtons
        // 
        this.emptySpaceItemButtons.Location = new System.Drawing.Point(400, 0);
        this.emptySpaceItemButtons.Name = "emptySpaceItemButtons";
        this.emptySpaceItemButtons.Size = new System.Drawing.Size(564, 26);
        // 
        // layoutControlItemData
        // 
        this.layoutControlItemData.Control = this.propertyGridControlData;
        this.layoutControlItemData.Location = new System.Drawing.Point(0, 26);
        this.layoutControlItemData.Name = "layoutControlItemData";
        this.layoutControlItemData.Size = new System.Drawing.Size(480, 541);
        this.layoutControlItemData.TextVisible = false;
        // 
        // layoutControlItemFiles
        // 
        this.layoutControlItemFiles.Control = this.gridControlFiles;
        this.layoutControlItemFiles.Location = new System.Drawing.Point(480, 26);
        this.layoutControlItemFiles.Name = "layoutControlItemFiles";
        this.layoutControlItemFiles.Size = new System.Drawing.Size(484, 541);
        this.layoutControlItemFiles.TextVisible = false;
        // 
        // layoutControlItemVersion
        // 
        this.layoutControlItemVersion.Control = this.labelControlVersion;
        this.layoutControlItemVersion.Location = new System.Drawing.Point(0, 567);
        this.layoutControlItemVersion.Name = "layoutControlItemVersion";
        this.layoutControlItemVersion.Size = new System.Drawing.Size(200, 24);
        this.layoutControlItemVersion.TextVisible = false;
        // 
        // layoutControlItemVendor
        // 
        this.layoutControlItemVendor.Control = this.textEditVendor;
        this.layoutControlItemVendor.Location = new System.Drawing.Point(200, 567);
        this.layoutControlItemVendor.Name = "layoutControlItemVendor";
        this.layoutControlItemVendor.Size = new System.Drawing.Size(200, 24);
        this.layoutControlItemVendor.TextVisible = false;
        // 
        // emptySpaceItemFooter
        // 
        this.emptySpaceItemFooter.Location = new System.Drawing.Point(400, 567);
        this.emptySpaceItemFooter.Name = "emptySpaceItemFooter";
        this.emptySpaceItemFooter.Size = new System.Drawing.Size(564, 24);
        // 
        // MainForm
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(984, 611);
        this.Controls.Add(this.layoutControl1);
        this.Name = "MainForm";
        this.StartPosition = System.Windows.Forms.FormStartPosition.WindowsDefaultLocation;
        this.Text = "BELSATEC Viewer";
        ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
        this.layoutControl1.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.gridControlFiles)).EndInit();
        this.contextMenuStripFiles.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.gridViewFiles)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.textEditVendor.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.Root)).EndInit();
        this.ResumeLayout(false);
    }
}
