/*
 * Runs a WinForms wizard whose state lives entirely in an IMainViewModel. The form listens to the
 * view model's PropertyChanged events: a CurrentPage change selects the matching wizard page, and
 * a collection change configures that page's grid once and then rebinds it. The wizard's own
 * Next/Prev handling is cancelled, so its buttons act only through the view model's commands.
 * Ticking a selection checkbox posts the grid editor value to the row, then re-raises
 * CanExecuteChanged on every command so button states follow the selection. InitializeComponent
 * must run before any wiring, and the start page is requested only on Load, after all handlers are
 * attached.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraWizard;
using EvteRio.Contracts;
using EvteRio.Enums;
using EvteRio.Initializers;
using EvteRio.Properties;
using VELVORA.Core;
using VELVORA.GEObüro.Contracts;
using VELVORA.GEObüro.Contracts.Data;
using VELVORA.GEObüro.Data;
using VELVORA.GEObüro.DAL;
using VELVORA.GEObüro.Forms.Initializer;
using Autofac;
using VELVORA.Core.Contracts;
using VELVORA.Core.Contracts.Data;
using VELVORA.Core.Forms;
using VELVORA.Core.Forms.Extensions;
using VELVORA.Core.Forms.Initializer;
using VELVORA.GEObüro.XtraGrid;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using EvteRio.Data;
using WizardPage = EvteRio.Enums.WizardPage;

namespace EvteRio.Forms
{
    public class MainForm : XtraForm
    {
        /// <summary>
        /// Single source of wizard state. InitBinding casts it to INotifyPropertyChanged, so an
        /// implementation without that interface fails with InvalidCastException during
        /// construction.
        /// </summary>
        private readonly IMainViewModel viewModel;
        /// <summary>
        /// Stays null until the first Aufträge change. Its non-null value is the "already
        /// configured" flag in InitAuftragsGridControl; the other three initializer fields follow
        /// the same pattern.
        /// </summary>
        private AutoGridColumnInitializer autoGridColumnInitializerAuftrag;
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraWizard.WizardControl wizardControl1;
        private DevExpress.XtraWizard.WelcomeWizardPage welcomeWizardPage1;
        private DevExpress.XtraWizard.WizardPage wizardPageAuftrag;
        private DevExpress.XtraWizard.CompletionWizardPage completionWizardPage1;
        private DevExpress.XtraWizard.WizardPage wizardPageAdresse;
        private DevExpress.XtraWizard.WizardPage wizardPageDokumente;
        private DevExpress.XtraGrid.GridControl gridControlAuftrag;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewAuftrag;
        private DevExpress.XtraGrid.GridControl gridControlDokumente;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewDokumente;
        private DevExpress.XtraGrid.Columns.GridColumn colAuftragId;
        private DevExpress.XtraGrid.Columns.GridColumn colSelectedAuftrag;
        private DevExpress.XtraEditors.Repository.RepositoryItemRadioGroup repositoryItemRadioGroup1;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEditAuswahl;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEditAuswahl2;
        private AutoGridColumnInitializer autoGridColumnInitializerAdresse;
        private DevExpress.XtraGrid.Columns.GridColumn colVorgangId;
        private DevExpress.XtraGrid.Columns.GridColumn colSelected;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEditAuswahlVorgang;
        private AutoGridColumnInitializer autoGridColumnInitializerDokumente;
        private DevExpress.XtraGrid.Columns.GridColumn colVorgangsartId;
        private DevExpress.XtraGrid.Columns.GridColumn colAuftrag;
        private DevExpress.XtraGrid.Columns.GridColumn colAdresseId1;
        private DevExpress.XtraWizard.WizardPage wizardPageDateien;
        private DevExpress.XtraGrid.GridControl gridControlDateien;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewDateien;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraEditors.SimpleButton simpleButtonAddFiles;
        private DevExpress.XtraLayout.LayoutControlGroup Root;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraGrid.Columns.GridColumn colName;
        private DevExpress.XtraGrid.Columns.GridColumn colPath;
        private DevExpress.XtraGrid.Columns.GridColumn colExtension;
        private DevExpress.XtraGrid.Columns.GridColumn colSizeInMb;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEditFileSize;
        private DevExpress.XtraGrid.Columns.GridColumn colDokument;
        private DevExpress.XtraGrid.Columns.GridColumn colDatum;
        private DevExpress.XtraGrid.Columns.GridColumn colBemerkung1;
        private DevExpress.XtraWizard.WizardPage wizardPageAuftragGemarkungen;
        private DevExpress.XtraGrid.GridControl gridControlAuftragGemarkungen;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewAuftragGemarkungen;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit2;
        private AutoGridColumnInitializer autoGridColumnInitializerAuftragGemarkungen;
        private DevExpress.XtraGrid.Columns.GridColumn colSelected1;
        private DevExpress.XtraGrid.Columns.GridColumn colAuftragId1;
        private DevExpress.XtraGrid.Columns.GridColumn colGemarkungId;
        private DevExpress.XtraGrid.Columns.GridColumn colFlur;
        private DevExpress.XtraGrid.Columns.GridColumn colFlurstück;
        private DevExpress.XtraGrid.Columns.GridColumn colAdresseId2;
        private DevExpress.XtraGrid.Columns.GridColumn colFlurstücksinfoId;
        private DevExpress.XtraEditors.MemoEdit memoEditZusammenfassung;
        /// <summary>
        /// Lazy so that no connector is created while the form is built. It is resolved only when a
        /// grid's column container first asks for IDbConnector, and every grid shares the same
        /// Value.
        /// </summary>
        private readonly Lazy<IDbConnector> dbConnector;
        private DevExpress.XtraWizard.WizardPage wizardPageGEObüroIntegration;
        private DevExpress.XtraLayout.LayoutControl layoutControl2;
        private DevExpress.XtraEditors.SimpleButton simpleButtonAddToExterneProgramme;
        private DevExpress.XtraEditors.LabelControl labelControlIntegrationInfo;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private System.Windows.Forms.BindingSource iAdresseBindingSource;
        private DevExpress.XtraGrid.GridControl gridControlAdressen;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewAdressen;
        private DevExpress.XtraGrid.Columns.GridColumn colSelected2;
        private DevExpress.XtraGrid.Columns.GridColumn colAdresseId;
        private DevExpress.XtraGrid.Columns.GridColumn colIsKostenträger;
        private DevExpress.XtraGrid.Columns.GridColumn colFürFortführungsMitteilung;

        /// <summary>
        /// Stores both dependencies before InitializeComponent, because the setup steps and the
        /// grid initializers created later read them.
        /// </summary>
        public MainForm(IMainViewModel viewModel, Lazy<IDbConnector> dbConnector)
        {
            this.dbConnector = dbConnector;
            this.viewModel = viewModel;
            // Creates every control. All the wiring below dereferences these fields, so it must
            // come after this call.
            this.InitializeComponent();

            if (!DesignMode)
            {
                SetGbIntegrationDescription();
                this.InitWizardButtons();
                Initializers();
                this.InitBinding();
                // Deferred to Load so the CurrentPage handler registered in InitBinding already
                // exists and turns the assignment into a SetPage call.
                Load += (_, __) => ShowStartPage();
            }
        }

        /// <summary>
        /// Fills the integration page's texts. The command line comes from
        /// BelsatecExternesProgrammManager at run time, while the parameter line is fixed literal
        /// text shown to the user for manual entry.
        /// </summary>
        private void SetGbIntegrationDescription()
        {
            wizardPageGEObüroIntegration.DescriptionText =
                "Der BELSATEC-Export kann direkt in GEObüro eingebunden werden, um den Export zu vereinfachen.";
            labelControlIntegrationInfo.Text =
                "Mit einem Klick auf in GEObüro integrieren erzeugen Sie einen Eintrag in den Externen Programmen von GEObüro (ab Version 5.7).\r\n" +
                "Von dort kann der Export direkt zum gewählten Auftrag gestartet werden.\r\n" +
                "\r\n" +
                "Um dies manuell durchzuführen legen Sie bitte über die 'GEObüro-Einstellungen'->'Anbindung technischer Daten'->'Externe Programme' ein neues externes Programm mit folgenden Daten an:\r\n" +
                "\r\n" +
                "Menüname: BELSATEC-Export" + "\r\n" +
                "Befehl: " + BelsatecExternesProgrammManager.GetCommand() + "\r\n" +
                "Parameter: \"$udl\" \"$userid\" \"$i\"";
        }

        /// <summary>
        /// The helper objects are created but no reference to them is kept, so whatever they do
        /// comes from their constructors acting on the controls passed in. Drag-and-drop on the
        /// file grid uses the same AddFilesCommand as the add-files button.
        /// </summary>
        private void Initializers()
        {
            new RepositoryItemRadioButtonIntializer(repositoryItemCheckEditAuswahl, gridViewAuftrag, colSelectedAuftrag);
            new TextEditFileSizeFormatInitializer(repositoryItemTextEditFileSize);
            new GridControlDeleteRowsByKeyInitializer(gridControlDateien);
            new GridControlDateienDragDropInitializer(gridControlDateien, viewModel.AddFilesCommand);
        }

        /// <summary>
        /// Seven handlers share the PropertyChanged event, and each ignores every property name but
        /// its own. Two react to CurrentPage, and because delegates run in subscription order, the
        /// page switch happens before the Auftrag row is focused.
        /// </summary>
        private void InitBinding()
        {
            ((INotifyPropertyChanged) viewModel).PropertyChanged += PropertyChanged_PropertyChanged_CurrentPage;
            ((INotifyPropertyChanged) viewModel).PropertyChanged += PropertyChanged_PropertyChanged_Aufträge;
            ((INotifyPropertyChanged) viewModel).PropertyChanged += PropertyChanged_PropertyChanged_Adressen;
            ((INotifyPropertyChanged) viewModel).PropertyChanged += PropertyChanged_PropertyChanged_Vorgänge;
            ((INotifyPropertyChanged) viewModel).PropertyChanged += PropertyChanged_PropertyChanged_Gemarkungen;
            ((INotifyPropertyChanged) viewModel).PropertyChanged += PropertyChanged_PropertyChanged_Dateien;
            ((INotifyPropertyChanged) viewModel).PropertyChanged += PropertyChanged_PropertyChanged_SelectAuftrag;
            // Standard WinForms binding updates the read-only memo whenever the view model raises
            // PropertyChanged for Zusammenfassung.
            memoEditZusammenfassung.DataBindings.Add("Text", viewModel, nameof(IMainViewModel.Zusammenfassung));
            simpleButtonAddFiles.AddCommand( viewModel.AddFilesCommand );
            simpleButtonAddToExterneProgramme.AddCommand(viewModel.IntegrateCommand);
            // Only the currently selected page's AllowNext is updated here. When the page changes,
            // SetPage calls RefreshCommandButtons, which raises this event again so the new page
            // gets the correct value.
            viewModel.NextCommand.CanExecuteChanged += (_, __) =>
            {
                wizardControl1.SelectedPage.AllowNext = viewModel.NextCommand.CanExecute();
            };
            // The four selection checkboxes (Auftrag, Adressen, Vorgänge, Gemarkungen) each
            // trigger a refresh, so Next can be enabled or disabled as soon as a box is ticked.
            repositoryItemCheckEditAuswahl.EditValueChanged += (_, __) => RefreshCommandButtons();
            repositoryItemCheckEditAuswahl2.EditValueChanged += (_, __) => RefreshCommandButtons();
            repositoryItemCheckEditAuswahlVorgang.EditValueChanged += (_, __) => RefreshCommandButtons();
            repositoryItemCheckEdit2.EditValueChanged += (_, __) => RefreshCommandButtons();
        }

        /// <summary>
        /// Brings the preselected Auftrag into view when the user arrives on the Auftrag page. If
        /// several rows are Selected, the first one wins; with none, or with no list, nothing
        /// happens.
        /// </summary>
        private void PropertyChanged_PropertyChanged_SelectAuftrag(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName != nameof(IMainViewModel.CurrentPage))
                return;

            if (viewModel.CurrentPage != WizardPage.Auftrag)
                return;

            if (viewModel.Aufträge is null)
                return;

            var selected = viewModel.Aufträge.FirstOrDefault(a => a.Selected);

            if (selected is null)
                return;

            // IndexOf yields a data-source index, and GetRowHandle converts it to the view's row
            // handle, which can differ once the view is sorted. For example, a selected item at
            // list index 3 becomes GetRowHandle(3); that row is then focused and scrolled into
            // view.
            var idx = viewModel.Aufträge.ToList().IndexOf(selected);
            this.gridViewAuftrag.FocusedRowHandle = gridViewAuftrag.GetRowHandle(idx);
            this.gridViewAuftrag.MakeRowVisible(gridViewAuftrag.FocusedRowHandle);
        }

        private void ShowStartPage()
        {
            viewModel.CurrentPage = WizardPage.Start;
        }

        /// <summary>
        /// The whole file list is replaced on every change, so the grid is rebound rather than
        /// refreshed.
        /// </summary>
        private void PropertyChanged_PropertyChanged_Dateien(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName != nameof(IMainViewModel.Dateien))
                return;

            SetDataSource(gridControlDateien, viewModel.Dateien);
        }

        /// <summary>
        /// Best-fit runs after the assignment so column widths are measured against the new rows.
        /// </summary>
        private void SetDataSource(GridControl gridControl, object dataSource)
        {
            gridControl.DataSource = dataSource;
            BestFitColumns(gridControl);
        }

        /// <summary>
        /// The initializer must be configured before the data source is set, so the first binding
        /// already uses its foreign-key columns.
        /// </summary>
        private void PropertyChanged_PropertyChanged_Gemarkungen(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName != nameof(IMainViewModel.AuftragGemarkungen))
                return;

            InitGemarkungGridControl();
            SetDataSource(gridControlAuftragGemarkungen, viewModel.AuftragGemarkungen);
        }

        private void PropertyChanged_PropertyChanged_Vorgänge(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName != nameof(IMainViewModel.Vorgänge))
                return;

            InitDokumentGridControl();
            SetDataSource(gridControlDokumente, viewModel.Vorgänge);
        }

        private void PropertyChanged_PropertyChanged_Adressen(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName != nameof(IMainViewModel.Adressen))
                return;

            InitAdressGridControl();
            SetDataSource(gridControlAdressen, viewModel.Adressen);
        }

        private void PropertyChanged_PropertyChanged_Aufträge(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName != nameof(IMainViewModel.Aufträge))
                return;

            InitAuftragsGridControl();
            SetDataSource(gridControlAuftrag, viewModel.Aufträge);
        }

        /// <summary>
        /// Assumes the grid's MainView is a GridView, which holds for all four grids passed in
        /// here.
        /// </summary>
        private void BestFitColumns(GridControl gridControl)
        {
            ((GridView)gridControl.MainView).BestFitColumns();
        }

        private void PropertyChanged_PropertyChanged_CurrentPage(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName != nameof(IMainViewModel.CurrentPage))
                return;

            SetPage( viewModel.CurrentPage );
        }

        /// <summary>
        /// Runs once per form. Each ForeignKeyColumnNames entry pairs a row field with a key string
        /// for the column manager. The grid is assigned last, after the mapping and the container
        /// registrations exist.
        /// </summary>
        private void InitGemarkungGridControl()
        {
            if (autoGridColumnInitializerAuftragGemarkungen is not null)
                return;

            autoGridColumnInitializerAuftragGemarkungen = new AutoGridColumnInitializer();
            autoGridColumnInitializerAuftragGemarkungen.AutoGridColumnManager.ForeignKeyColumnNames.Add("AdresseId", "#Adresse");
            autoGridColumnInitializerAuftragGemarkungen.AutoGridColumnManager.ForeignKeyColumnNames.Add("GemarkungId", "#Gemarkung");
            autoGridColumnInitializerAuftragGemarkungen.AutoGridColumnManager.ForeignKeyColumnNames.Add("FlurstücksinfoId", "#Flurstücksinfo");
            autoGridColumnInitializerAuftragGemarkungen.AutoGridColumnManager.ForeignKeyColumnNames.Add("AuftragId", "#Auftrag");
            var builder = autoGridColumnInitializerAuftragGemarkungen.AutoGridColumnManager.ContainerBuilder;
            // Each resolution reads dbConnector.Value, and Lazy returns the same instance after
            // the first creation, so all resolutions share one connector.
            builder.Register((c, p) => dbConnector.Value).As<IDbConnector>();
            builder.RegisterType<DummyFirmaSelection>().As<IFirmaSelection>().SingleInstance();
            builder.RegisterType<EmptyExecutor>().As<IExecutor>();
            autoGridColumnInitializerAuftragGemarkungen.GridControl = gridControlAuftragGemarkungen;
        }

        private void InitDokumentGridControl()
        {
            if (autoGridColumnInitializerDokumente is not null)
                return;

            autoGridColumnInitializerDokumente = new AutoGridColumnInitializer();
            autoGridColumnInitializerDokumente.AutoGridColumnManager.ForeignKeyColumnNames.Add("VorgangId", "#Vorgang");
            autoGridColumnInitializerDokumente.AutoGridColumnManager.ForeignKeyColumnNames.Add("VorgangsartId", "#Vorgangsart");
            autoGridColumnInitializerDokumente.AutoGridColumnManager.ForeignKeyColumnNames.Add("AuftragId", "#Auftrag");
            autoGridColumnInitializerDokumente.AutoGridColumnManager.ForeignKeyColumnNames.Add("AdresseId", "#Adresse");
            autoGridColumnInitializerDokumente.AutoGridColumnManager.ForeignKeyColumnNames.Add("DokumentId", "#Dokument");
            var builder = autoGridColumnInitializerDokumente.AutoGridColumnManager.ContainerBuilder;
            builder.Register((c, p) => dbConnector.Value).As<IDbConnector>();
            builder.RegisterType<DummyFirmaSelection>().As<IFirmaSelection>().SingleInstance();
            builder.RegisterType<EmptyExecutor>().As<IExecutor>();
            autoGridColumnInitializerDokumente.GridControl = gridControlDokumente;
        }

        /// <summary>
        /// Unlike the other three grids, no IFirmaSelection is registered here. The extra
        /// DataSourceChanged hook means a best-fit runs on every data-source assignment, in
        /// addition to the one in SetDataSource.
        /// </summary>
        private void InitAdressGridControl()
        {
            if (autoGridColumnInitializerAdresse is not null)
                return;

            autoGridColumnInitializerAdresse = new AutoGridColumnInitializer();
            autoGridColumnInitializerAdresse.AutoGridColumnManager.ForeignKeyColumnNames.Add("AdresseId", "#Adresse");
            autoGridColumnInitializerAdresse.AutoGridColumnManager.ForeignKeyColumnNames.Add("AdresstypId", "#Adresstyp");
            var builder = autoGridColumnInitializerAdresse.AutoGridColumnManager.ContainerBuilder;
            builder.Register((c, p) => dbConnector.Value).As<IDbConnector>();
            builder.RegisterType<EmptyExecutor>().As<IExecutor>();
            gridControlAdressen.DataSourceChanged += (_, __) => { gridViewAdressen.BestFitColumns();};
            autoGridColumnInitializerAdresse.GridControl = gridControlAdressen;
        }

        /// <summary>
        /// The only initializer that registers all three services as SingleInstance. The others
        /// create IExecutor per resolution.
        /// </summary>
        private void InitAuftragsGridControl()
        {
            if (autoGridColumnInitializerAuftrag is not null)
                return;

            autoGridColumnInitializerAuftrag = new AutoGridColumnInitializer();
            autoGridColumnInitializerAuftrag.AutoGridColumnManager.ForeignKeyColumnNames.Add("AuftragId", "#Auftrag");
            var builder = autoGridColumnInitializerAuftrag.AutoGridColumnManager.ContainerBuilder;
            builder.Register(_ => dbConnector.Value).As<IDbConnector>().SingleInstance();
            builder.RegisterType<DummyFirmaSelection>().As<IFirmaSelection>().SingleInstance();
            builder.RegisterType<EmptyExecutor>().As<IExecutor>().SingleInstance();
            autoGridColumnInitializerAuftrag.GridControl = gridControlAuftrag;
        }

        /// <summary>
        /// Marking Next and Prev as handled stops the wizard from changing pages itself. Pages
        /// change only through the view model's CurrentPage, which SetPage applies.
        /// </summary>
        private void InitWizardButtons()
        {
            wizardControl1.NextClick += (_, args) => { args.Handled = true; };
            wizardControl1.PrevClick += (_, args) => { args.Handled = true; };
            this.wizardControl1.CustomizeCommandButtons += WizardControl1OnCustomizeCommandButtons;
        }

        /// <summary>
        /// Unsubscribes on its first run so each command is attached to its button exactly once. If
        /// this event fired again while still subscribed, AddCommand would attach each command a
        /// second time.
        /// </summary>
        private void WizardControl1OnCustomizeCommandButtons(object sender, CustomizeCommandButtonsEventArgs e)
        {
            wizardControl1.CustomizeCommandButtons -= WizardControl1OnCustomizeCommandButtons;
            e.NextButton.Button.AddCommand(viewModel.NextCommand);
            e.PrevButton.Button.AddCommand(viewModel.PrevCommand);
            e.CancelButton.Button.AddCommand(viewModel.AbbrechenCommand);
            e.FinishButton.Button.AddCommand(viewModel.ExportCommand);
            e.NextButton.Button.Focus();
        }

        /// <summary>
        /// Switches the visible page, then refreshes the commands so the buttons match the new
        /// page's grid and selection.
        /// </summary>
        public void SetPage(WizardPage page)
        {
            wizardControl1.SelectedPage = GetWizardPageOf( page );
            RefreshCommandButtons();
        }

        /// <summary>
        /// Maps view-model pages to wizard pages. Vorgänge maps to the Dokumente page and EvteRio
        /// to the completion page, and any unmapped value falls back to the welcome page.
        /// </summary>
        private BaseWizardPage GetWizardPageOf(WizardPage page)
        {
            switch (page)
            {
                case WizardPage.Start:
                    return welcomeWizardPage1;

                case WizardPage.GEObüroIntegration:
                    return wizardPageGEObüroIntegration;

                case WizardPage.Auftrag:
                    return wizardPageAuftrag;

                case WizardPage.Adressen:
                    return wizardPageAdresse;

                case WizardPage.AuftragGemarkungen:
                    return wizardPageAuftragGemarkungen;

                case WizardPage.Vorgänge:
                    return wizardPageDokumente;

                case WizardPage.Dateien:
                    return wizardPageDateien;

                case WizardPage.EvteRio:
                    return completionWizardPage1;

                default:
                    return welcomeWizardPage1;
            }
        }

        /// <summary>
        /// First commits any open checkbox edit on the current page's grid into its row, so
        /// CanExecute sees the new value. BeginInvoke then defers raising the events until the
        /// current event handling finishes. It requires the window handle to exist, which holds
        /// from Load onward.
        /// </summary>
        private void RefreshCommandButtons()
        {
            GridView gridView = FindGridView();
            SendChangeToDataSource(gridView);
            BeginInvoke( new Action(() =>
            {
                viewModel.NextCommand.RaiseCanExecuteChanged();
                viewModel.PrevCommand.RaiseCanExecuteChanged();
                viewModel.AbbrechenCommand.RaiseCanExecuteChanged();
                viewModel.ExportCommand.RaiseCanExecuteChanged();
            } ) );
        }

        /// <summary>
        /// Depth-first search of the selected page that returns the MainView of the first
        /// GridControl found. On the Dateien page the grid sits inside a layout control and is
        /// reached by recursion. Pages without a grid (start, integration, completion) yield null.
        /// </summary>
        private GridView FindGridView(Control control = null)
        {
            control ??= wizardControl1.SelectedPage;

            foreach (Control childControl in control.Controls)
            {
                if (childControl is GridControl gridControl)
                    return (GridView) gridControl.MainView;

                var foundGridView = FindGridView(childControl);

                if (foundGridView is not null)
                    return foundGridView;
            }

            return null;
        }

        /// <summary>
        /// Tolerates null, so pages without a grid skip the commit step.
        /// </summary>
        private void SendChangeToDataSource(GridView gridView)
        {
            gridView?.PostEditor();
        }

        /// <summary>
        /// Disposes the designer's component container, which holds the binding source, before the
        /// base form disposes its child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds all controls. Pages.AddRange sets the wizard's page order: start, integration,
        /// Auftrag, Adressen, Gemarkungen, Dokumente, Dateien, completion. Column FieldName strings
        /// must match the row objects' property names, or the cells stay empty. The Auftrag
        /// selection column uses a radio-style checkbox. Dokumente is grouped by two columns and
        /// sorted by Auftrag and Adresse, and Gemarkungen is grouped and sorted by Auftrag. The
        /// Dateien grid is read-only with multi-select.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.wizardControl1 = new DevExpress.XtraWizard.WizardControl();
            this.welcomeWizardPage1 = new DevExpress.XtraWizard.WelcomeWizardPage();
            this.wizardPageAuftrag = new DevExpress.XtraWizard.WizardPage();
            this.gridControlAuftrag = new DevExpress.XtraGrid.GridControl();
            this.gridViewAuftrag = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colSelectedAuftrag = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEditAuswahl = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.repositoryItemCheckEditAuswahl2 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colAuftragId = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemRadioGroup1 = new DevExpress.XtraEditors.Repository.RepositoryItemRadioGroup();
            this.completionWizardPage1 = new DevExpress.XtraWizard.CompletionWizardPage();
            this.memoEditZusammenfassung = new DevExpress.XtraEditors.MemoEdit();
            this.wizardPageAdresse = new DevExpress.XtraWizard.WizardPage();
            this.gridControlAdressen = new DevExpress.XtraGrid.GridControl();
            this.gridViewAdressen = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colSelected2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAdresseId = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIsKostenträger = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFürFortführungsMitteilung = new DevExpress.XtraGrid.Columns.GridColumn();
            this.wizardPageDokumente = new DevExpress.XtraWizard.WizardPage();
            this.gridControlDokumente = new DevExpress.XtraGrid.GridControl();
            this.gridViewDokumente = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colSelected = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEditAuswahlVorgang = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colVorgangId = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colVorgangsartId = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAuftrag = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAdresseId1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDokument = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDatum = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBemerkung1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.wizardPageDateien = new DevExpress.XtraWizard.WizardPage();
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.simpleButtonAddFiles = new DevExpress.XtraEditors.SimpleButton();
            this.gridControlDateien = new DevExpress.XtraGrid.GridControl();
            this.gridViewDateien = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPath = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colExtension = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSizeInMb = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemTextEditFileSize = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.Root = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.wizardPageAuftragGemarkungen = new DevExpress.XtraWizard.WizardPage();
            this.gridControlAuftragGemarkungen = new DevExpress.XtraGrid.GridControl();
            this.gridViewAuftragGemarkungen = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colSelected1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAuftragId1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colGemarkungId = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFlur = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFlurstück = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAdresseId2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFlurstücksinfoId = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.wizardPageGEObüroIntegration = new DevExpress.XtraWizard.WizardPage();
            this.layoutControl2 = new DevExpress.XtraLayout.LayoutControl();
            this.simpleButtonAddToExterneProgramme = new DevExpress.XtraEditors.SimpleButton();
            this.labelControlIntegrationInfo = new DevExpress.XtraEditors.LabelControl();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.iAdresseBindingSource = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.wizardControl1)).BeginInit();
            this.wizardControl1.SuspendLayout();
            this.wizardPageAuftrag.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlAuftrag)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewAuftrag)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditAuswahl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditAuswahl2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemRadioGroup1)).BeginInit();
            this.completionWizardPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.memoEditZusammenfassung.Properties)).BeginInit();
            this.wizardPageAdresse.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlAdressen)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewAdressen)).BeginInit();
            this.wizardPageDokumente.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlDokumente)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewDokumente)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditAuswahlVorgang)).BeginInit();
            this.wizardPageDateien.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlDateien)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewDateien)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEditFileSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Root)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            this.wizardPageAuftragGemarkungen.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlAuftragGemarkungen)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewAuftragGemarkungen)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit2)).BeginInit();
            this.wizardPageGEObüroIntegration.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl2)).BeginInit();
            this.layoutControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.iAdresseBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // wizardControl1
            // 
            this.wizardControl1.Controls.Add(this.welcomeWizardPage1);
            this.wizardControl1.Controls.Add(this.wizardPageAuftrag);
            this.wizardControl1.Controls.Add(this.completionWizardPage1);
            this.wizardControl1.Controls.Add(this.wizardPageAdresse);
            this.wizardControl1.Controls.Add(this.wizardPageDokumente);
            this.wizardControl1.Controls.Add(this.wizardPageDateien);
            this.wizardControl1.Controls.Add(this.wizardPageAuftragGemarkungen);
            this.wizardControl1.Controls.Add(this.wizardPageGEObüroIntegration);
            this.wizardControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wizardControl1.HeaderImage = global::EvteRio.Properties.Resources.BELSATEC_Save_64x64;
            this.wizardControl1.ImageLayout = System.Windows.Forms.ImageLayout.None;
            this.wizardControl1.Name = "wizardControl1";
            this.wizardControl1.Pages.AddRange(new DevExpress.XtraWizard.BaseWizardPage[] {
            this.welcomeWizardPage1,
            this.wizardPageGEObüroIntegration,
            this.wizardPageAuftrag,
            this.wizardPageAdresse,
            this.wizardPageAuftragGemarkungen,
            this.wizardPageDokumente,
            this.wizardPageDateien,
            this.completionWizardPage1});
            this.wizardControl1.ShowHeaderImage = true;
            this.wizardControl1.Size = new System.Drawing.Size(797, 462);
            // 
            // welcomeWizardPage1
            // 
            this.welcomeWizardPage1.IntroductionText = "Dieser Assistent unterstützt Sie beim Export von Daten aus GEObüro in das BELSATEC-Forma" +
    "t zur Übernahme in das Katasteramt.";
            this.welcomeWizardPage1.Name = "welcomeWizardPage1";
            this.welcomeWizardPage1.Size = new System.Drawing.Size(580, 330);
            this.welcomeWizardPage1.Text = "GEObüro-Daten als BELSATEC exportieren";
            // 
            // wizardPageAuftrag
            // 
            this.wizardPageAuftrag.Controls.Add(this.gridControlAuftrag);
            this.wizardPageAuftrag.DescriptionText = "Wählen Sie einen Auftrag aus, für den die Daten exportiert werden sollen";
            this.wizardPageAuftrag.Name = "wizardPageAuftrag";
            this.wizardPageAuftrag.Size = new System.Drawing.Size(765, 319);
            this.wizardPageAuftrag.Text = "Auftrag auswählen";
            // 
            // gridControlAuftrag
            // 
            this.gridControlAuftrag.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControlAuftrag.Location = new System.Drawing.Point(0, 0);
            this.gridControlAuftrag.MainView = this.gridViewAuftrag;
            this.gridControlAuftrag.Name = "gridControlAuftrag";
            this.gridControlAuftrag.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemRadioGroup1,
            this.repositoryItemCheckEditAuswahl});
            this.gridControlAuftrag.Size = new System.Drawing.Size(765, 319);
            this.gridControlAuftrag.TabIndex = 0;
            this.gridControlAuftrag.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewAuftrag});
            // 
            // gridViewAuftrag
            // 
            this.gridViewAuftrag.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colSelectedAuftrag,
            this.colAuftragId});
            this.gridViewAuftrag.GridControl = this.gridControlAuftrag;
            this.gridViewAuftrag.Name = "gridViewAuftrag";
            this.gridViewAuftrag.OptionsView.ColumnAutoWidth = false;
            // 
            // colSelectedAuftrag
            // 
            this.colSelectedAuftrag.Caption = "Auswahl";
            this.colSelectedAuftrag.ColumnEdit = this.repositoryItemCheckEditAuswahl;
            this.colSelectedAuftrag.FieldName = "Selected";
            this.colSelectedAuftrag.Name = "colSelectedAuftrag";
            this.colSelectedAuftrag.Visible = true;
            this.colSelectedAuftrag.VisibleIndex = 0;
            this.colSelectedAuftrag.Width = 50;
            // 
            // repositoryItemCheckEditAuswahl
            // 
            this.repositoryItemCheckEditAuswahl.AutoHeight = false;
            this.repositoryItemCheckEditAuswahl.CheckBoxOptions.Style = DevExpress.XtraEditors.Controls.CheckBoxStyle.Radio;
            this.repositoryItemCheckEditAuswahl.Name = "repositoryItemCheckEditAuswahl";
            // 
            // colAuftragId
            // 
            this.colAuftragId.Caption = "Auftrag";
            this.colAuftragId.FieldName = "AuftragId";
            this.colAuftragId.Name = "colAuftragId";
            this.colAuftragId.OptionsColumn.ReadOnly = true;
            this.colAuftragId.Visible = true;
            this.colAuftragId.VisibleIndex = 1;
            this.colAuftragId.Width = 281;
            // 
            // repositoryItemRadioGroup1
            // 
            this.repositoryItemRadioGroup1.Name = "repositoryItemRadioGroup1";
            // 
            // completionWizardPage1
            // 
            this.completionWizardPage1.Controls.Add(this.memoEditZusammenfassung);
            this.completionWizardPage1.FinishText = "Die Daten stehen zum Export bereit. Die Zusammenfassung:";
            this.completionWizardPage1.Name = "completionWizardPage1";
            this.completionWizardPage1.ProceedText = "Drücken Sie auf Fertigstellen um einen Speicherort für die BELSATEC-Datei auszuwählen " +
    "und den Export durchzuführen.";
            this.completionWizardPage1.Size = new System.Drawing.Size(580, 330);
            this.completionWizardPage1.Text = "GEObüro-Daten als BELSATEC exportieren";
            // 
            // memoEditZusammenfassung
            // 
            this.memoEditZusammenfassung.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.memoEditZusammenfassung.Location = new System.Drawing.Point(0, 17);
            this.memoEditZusammenfassung.Name = "memoEditZusammenfassung";
            this.memoEditZusammenfassung.Properties.ReadOnly = true;
            this.memoEditZusammenfassung.Size = new System.Drawing.Size(580, 282);
            this.memoEditZusammenfassung.TabIndex = 0;
            // 
            // wizardPageAdresse
            // 
            this.wizardPageAdresse.Controls.Add(this.gridControlAdressen);
            this.wizardPageAdresse.DescriptionText = "Wählen Sie die zu exportierenden Adressen aus";
            this.wizardPageAdresse.Name = "wizardPageAdresse";
            this.wizardPageAdresse.Size = new System.Drawing.Size(765, 319);
            this.wizardPageAdresse.Text = "Adressen auswählen";
            // 
            // gridControlAdressen
            // 
            this.gridControlAdressen.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControlAdressen.Location = new System.Drawing.Point(0, 0);
            this.gridControlAdressen.MainView = this.gridViewAdressen;
            this.gridControlAdressen.Name = "gridControlAdressen";
            this.gridControlAdressen.Size = new System.Drawing.Size(765, 319);
            this.gridControlAdressen.TabIndex = 0;
            this.gridControlAdressen.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewAdressen});
            // 
            // gridViewAdressen
            // 
            this.gridViewAdressen.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colSelected2,
            this.colAdresseId,
            this.colIsKostenträger,
            this.colFürFortführungsMitteilung});
            this.gridViewAdressen.GridControl = this.gridControlAdressen;
            this.gridViewAdressen.Name = "gridViewAdressen";
            this.gridViewAdressen.OptionsBehavior.AutoPopulateColumns = false;
            this.gridViewAdressen.OptionsView.BestFitMode = DevExpress.XtraGrid.Views.Grid.GridBestFitMode.Full;
            this.gridViewAdressen.OptionsView.ColumnAutoWidth = false;
            // 
            // colSelected2
            // 
            this.colSelected2.Caption = "Auswahl";
            this.colSelected2.ColumnEdit = this.repositoryItemCheckEditAuswahl2;
            this.colSelected2.FieldName = "Selected";
            this.colSelected2.Name = "colSelected2";
            this.colSelected2.Visible = true;
            this.colSelected2.VisibleIndex = 0;
            this.colSelected2.Width = 64;
            // 
            // colAdresseId
            // 
            this.colAdresseId.Caption = "Adresse";
            this.colAdresseId.FieldName = "AdresseId";
            this.colAdresseId.Name = "colAdresseId";
            this.colAdresseId.OptionsColumn.ReadOnly = true;
            this.colAdresseId.Visible = true;
            this.colAdresseId.VisibleIndex = 1;
            this.colAdresseId.Width = 424;
            // 
            // colIsKostenträger
            // 
            this.colIsKostenträger.Caption = "Kostenträger";
            this.colIsKostenträger.FieldName = "IsKostenträger";
            this.colIsKostenträger.Name = "colIsKostenträger";
            this.colIsKostenträger.Visible = true;
            this.colIsKostenträger.VisibleIndex = 2;
            this.colIsKostenträger.Width = 77;
            // 
            // colFürFortführungsMitteilung
            // 
            this.colFürFortführungsMitteilung.Caption = "Fortführungsmitteilung";
            this.colFürFortführungsMitteilung.FieldName = "FürFortführungsMitteilung";
            this.colFürFortführungsMitteilung.Name = "colFürFortführungsMitteilung";
            this.colFürFortführungsMitteilung.Visible = true;
            this.colFürFortführungsMitteilung.VisibleIndex = 3;
            this.colFürFortführungsMitteilung.Width = 128;
            // 
            // wizardPageDokumente
            // 
            this.wizardPageDokumente.Controls.Add(this.gridControlDokumente);
            this.wizardPageDokumente.DescriptionText = "Wählen Sie die zu exportierenden Dokumente vom Auftrag und von den Adressen aus";
            this.wizardPageDokumente.Name = "wizardPageDokumente";
            this.wizardPageDokumente.Size = new System.Drawing.Size(765, 319);
            this.wizardPageDokumente.Text = "Dokumente auswählen";
            // 
            // gridControlDokumente
            // 
            this.gridControlDokumente.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControlDokumente.Location = new System.Drawing.Point(0, 0);
            this.gridControlDokumente.MainView = this.gridViewDokumente;
            this.gridControlDokumente.Name = "gridControlDokumente";
            this.gridControlDokumente.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEditAuswahlVorgang});
            this.gridControlDokumente.Size = new System.Drawing.Size(765, 319);
            this.gridControlDokumente.TabIndex = 0;
            this.gridControlDokumente.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewDokumente});
            // 
            // gridViewDokumente
            // 
            this.gridViewDokumente.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colSelected,
            this.colVorgangId,
            this.colVorgangsartId,
            this.colAuftrag,
            this.colAdresseId1,
            this.colDokument,
            this.colDatum,
            this.colBemerkung1});
            this.gridViewDokumente.GridControl = this.gridControlDokumente;
            this.gridViewDokumente.GroupCount = 2;
            this.gridViewDokumente.Name = "gridViewDokumente";
            this.gridViewDokumente.OptionsBehavior.AutoExpandAllGroups = true;
            this.gridViewDokumente.OptionsView.ColumnAutoWidth = false;
            this.gridViewDokumente.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colAuftrag, DevExpress.Data.ColumnSortOrder.Ascending),
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colAdresseId1, DevExpress.Data.ColumnSortOrder.Ascending)});
            // 
            // colSelected
            // 
            this.colSelected.Caption = "Auswahl";
            this.colSelected.ColumnEdit = this.repositoryItemCheckEditAuswahlVorgang;
            this.colSelected.FieldName = "Selected";
            this.colSelected.Name = "colSelected";
            this.colSelected.Visible = true;
            this.colSelected.VisibleIndex = 0;
            this.colSelected.Width = 50;
            // 
            // repositoryItemCheckEditAuswahlVorgang
            // 
            this.repositoryItemCheckEditAuswahlVorgang.AutoHeight = false;
            this.repositoryItemCheckEditAuswahlVorgang.Name = "repositoryItemCheckEditAuswahlVorgang";
            // 
            // colVorgangId
            // 
            this.colVorgangId.Caption = "Vorgang";
            this.colVorgangId.FieldName = "VorgangId";
            this.colVorgangId.Name = "colVorgangId";
            this.colVorgangId.OptionsColumn.ReadOnly = true;
            this.colVorgangId.Visible = true;
            this.colVorgangId.VisibleIndex = 3;
            this.colVorgangId.Width = 191;
            // 
            // colVorgangsartId
            // 
            this.colVorgangsartId.Caption = "Vorgangsart";
            this.colVorgangsartId.FieldName = "VorgangsartId";
            this.colVorgangsartId.Name = "colVorgangsartId";
            this.colVorgangsartId.Visible = true;
            this.colVorgangsartId.VisibleIndex = 2;
            this.colVorgangsartId.Width = 132;
            // 
            // colAuftrag
            // 
            this.colAuftrag.Caption = "Auftrag";
            this.colAuftrag.FieldName = "AuftragId";
            this.colAuftrag.Name = "colAuftrag";
            this.colAuftrag.Visible = true;
            this.colAuftrag.VisibleIndex = 3;
            this.colAuftrag.Width = 117;
            // 
            // colAdresseId1
            // 
            this.colAdresseId1.Caption = "Adresse";
            this.colAdresseId1.FieldName = "AdresseId";
            this.colAdresseId1.Name = "colAdresseId1";
            this.colAdresseId1.Visible = true;
            this.colAdresseId1.VisibleIndex = 3;
            this.colAdresseId1.Width = 135;
            // 
            // colDokument
            // 
            this.colDokument.Caption = " ";
            this.colDokument.FieldName = "DokumentId";
            this.colDokument.Name = "colDokument";
            this.colDokument.Visible = true;
            this.colDokument.VisibleIndex = 1;
            this.colDokument.Width = 36;
            // 
            // colDatum
            // 
            this.colDatum.Caption = "Datum";
            this.colDatum.FieldName = "Datum";
            this.colDatum.Name = "colDatum";
            this.colDatum.Visible = true;
            this.colDatum.VisibleIndex = 4;
            // 
            // colBemerkung1
            // 
            this.colBemerkung1.Caption = "Bemerkung";
            this.colBemerkung1.FieldName = "Bemerkung";
            this.colBemerkung1.Name = "colBemerkung1";
            this.colBemerkung1.Visible = true;
            this.colBemerkung1.VisibleIndex = 5;
            this.colBemerkung1.Width = 130;
            // 
            // wizardPageDateien
            // 
            this.wizardPageDateien.Controls.Add(this.layoutControl1);
            this.wizardPageDateien.DescriptionText = "Fügen Sie hier relevante Dateien als Anhang hinzu";
            this.wizardPageDateien.Name = "wizardPageDateien";
            this.wizardPageDateien.Size = new System.Drawing.Size(765, 319);
            this.wizardPageDateien.Text = "Dateien hinzufügen";
            // 
            // layoutControl1
            // 
            this.layoutControl1.Controls.Add(this.simpleButtonAddFiles);
            this.layoutControl1.Controls.Add(this.gridControlDateien);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(0, 0);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.Root = this.Root;
            this.layoutControl1.Size = new System.Drawing.Size(765, 319);
            this.layoutControl1.TabIndex = 3;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // simpleButtonAddFiles
            // 
            this.simpleButtonAddFiles.Location = new System.Drawing.Point(2, 295);
            this.simpleButtonAddFiles.Name = "simpleButtonAddFiles";
            this.simpleButtonAddFiles.Size = new System.Drawing.Size(761, 22);
            this.simpleButtonAddFiles.StyleController = this.layoutControl1;
            this.simpleButtonAddFiles.TabIndex = 2;
            this.simpleButtonAddFiles.Text = "Dateien hinzufügen";
            // 
            // gridControlDateien
            // 
            this.gridControlDateien.Location = new System.Drawing.Point(2, 2);
            this.gridControlDateien.MainView = this.gridViewDateien;
            this.gridControlDateien.Name = "gridControlDateien";
            this.gridControlDateien.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1,
            this.repositoryItemTextEditFileSize});
            this.gridControlDateien.Size = new System.Drawing.Size(761, 289);
            this.gridControlDateien.TabIndex = 1;
            this.gridControlDateien.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewDateien});
            // 
            // gridViewDateien
            // 
            this.gridViewDateien.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colName,
            this.colPath,
            this.colExtension,
            this.colSizeInMb});
            this.gridViewDateien.GridControl = this.gridControlDateien;
            this.gridViewDateien.Name = "gridViewDateien";
            this.gridViewDateien.OptionsBehavior.Editable = false;
            this.gridViewDateien.OptionsBehavior.ReadOnly = true;
            this.gridViewDateien.OptionsSelection.MultiSelect = true;
            this.gridViewDateien.OptionsView.ColumnAutoWidth = false;
            // 
            // colName
            // 
            this.colName.Caption = "Dateiname";
            this.colName.FieldName = "Name";
            this.colName.Name = "colName";
            this.colName.OptionsColumn.ReadOnly = true;
            this.colName.Visible = true;
            this.colName.VisibleIndex = 0;
            this.colName.Width = 118;
            // 
            // colPath
            // 
            this.colPath.Caption = "Pfad";
            this.colPath.FieldName = "Path";
            this.colPath.Name = "colPath";
            this.colPath.OptionsColumn.ReadOnly = true;
            this.colPath.Visible = true;
            this.colPath.VisibleIndex = 1;
            this.colPath.Width = 289;
            // 
            // colExtension
            // 
            this.colExtension.Caption = "Dateiendung";
            this.colExtension.FieldName = "Extension";
            this.colExtension.Name = "colExtension";
            this.colExtension.OptionsColumn.ReadOnly = true;
            this.colExtension.Visible = true;
            this.colExtension.VisibleIndex = 2;
            // 
            // colSizeInMb
            // 
            this.colSizeInMb.Caption = "Dateigröße";
            this.colSizeInMb.ColumnEdit = this.repositoryItemTextEditFileSize;
            this.colSizeInMb.FieldName = "SizeInMb";
            this.colSizeInMb.Name = "colSizeInMb";
            this.colSizeInMb.OptionsColumn.ReadOnly = true;
            this.colSizeInMb.Visible = true;
            this.colSizeInMb.VisibleIndex = 3;
            this.colSizeInMb.Width = 91;
            // 
            // repositoryItemTextEditFileSize
            // 
            this.repositoryItemTextEditFileSize.AutoHeight = false;
            this.repositoryItemTextEditFileSize.Name = "repositoryItemTextEditFileSize";
            // 
            // repositoryItemCheckEdit1
            // 
            this.repositoryItemCheckEdit1.AutoHeight = false;
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            // 
            // Root
            // 
            this.Root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.Root.GroupBordersVisible = false;
            this.Root.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1,
            this.layoutControlItem2});
            this.Root.Name = "Root";
            this.Root.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.Root.Size = new System.Drawing.Size(765, 319);
            this.Root.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.gridControlDateien;
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(765, 293);
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.simpleButtonAddFiles;
            this.layoutControlItem2.Location = new System.Drawing.Point(0, 293);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(765, 26);
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextVisible = false;
            // 
            // wizardPageAuftragGemarkungen
            // 
            this.wizardPageAuftragGemarkungen.Controls.Add(this.gridControlAuftragGemarkungen);
            this.wizardPageAuftragGemarkungen.DescriptionText = "Wählen Sie die zu exportierenden Gemarkungen und Flurstücke zum Auftrag aus. Beac" +
    "hten Sie bitte, dass im Feld Flur nur ein Eintrag pro Zeile enthalten sein darf" +
    ".";
            this.wizardPageAuftragGemarkungen.Name = "wizardPageAuftragGemarkungen";
            this.wizardPageAuftragGemarkungen.Size = new System.Drawing.Size(765, 319);
            this.wizardPageAuftragGemarkungen.Text = "Flurstücke";
            // 
            // gridControlAuftragGemarkungen
            // 
            this.gridControlAuftragGemarkungen.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControlAuftragGemarkungen.Location = new System.Drawing.Point(0, 0);
            this.gridControlAuftragGemarkungen.MainView = this.gridViewAuftragGemarkungen;
            this.gridControlAuftragGemarkungen.Name = "gridControlAuftragGemarkungen";
            this.gridControlAuftragGemarkungen.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit2});
            this.gridControlAuftragGemarkungen.Size = new System.Drawing.Size(765, 319);
            this.gridControlAuftragGemarkungen.TabIndex = 1;
            this.gridControlAuftragGemarkungen.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewAuftragGemarkungen});
            // 
            // gridViewAuftragGemarkungen
            // 
            this.gridViewAuftragGemarkungen.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colSelected1,
            this.colAuftragId1,
            this.colGemarkungId,
            this.colFlur,
            this.colFlurstück,
            this.colAdresseId2,
            this.colFlurstücksinfoId});
            this.gridViewAuftragGemarkungen.GridControl = this.gridControlAuftragGemarkungen;
            this.gridViewAuftragGemarkungen.GroupCount = 1;
            this.gridViewAuftragGemarkungen.Name = "gridViewAuftragGemarkungen";
            this.gridViewAuftragGemarkungen.OptionsBehavior.AutoExpandAllGroups = true;
            this.gridViewAuftragGemarkungen.OptionsView.ColumnAutoWidth = false;
            this.gridViewAuftragGemarkungen.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colAuftragId1, DevExpress.Data.ColumnSortOrder.Ascending)});
            // 
            // colSelected1
            // 
            this.colSelected1.Caption = "Auswahl";
            this.colSelected1.ColumnEdit = this.repositoryItemCheckEdit2;
            this.colSelected1.FieldName = "Selected";
            this.colSelected1.Name = "colSelected1";
            this.colSelected1.Visible = true;
            this.colSelected1.VisibleIndex = 0;
            this.colSelected1.Width = 50;
            // 
            // colAuftragId1
            // 
            this.colAuftragId1.Caption = "Auftrag";
            this.colAuftragId1.FieldName = "AuftragId";
            this.colAuftragId1.Name = "colAuftragId1";
            this.colAuftragId1.OptionsColumn.ReadOnly = true;
            this.colAuftragId1.Visible = true;
            this.colAuftragId1.VisibleIndex = 1;
            // 
            // colGemarkungId
            // 
            this.colGemarkungId.Caption = "Gemarkung";
            this.colGemarkungId.FieldName = "GemarkungId";
            this.colGemarkungId.Name = "colGemarkungId";
            this.colGemarkungId.OptionsColumn.ReadOnly = true;
            this.colGemarkungId.Visible = true;
            this.colGemarkungId.VisibleIndex = 1;
            this.colGemarkungId.Width = 153;
            // 
            // colFlur
            // 
            this.colFlur.FieldName = "Flur";
            this.colFlur.Name = "colFlur";
            this.colFlur.OptionsColumn.ReadOnly = true;
            this.colFlur.Visible = true;
            this.colFlur.VisibleIndex = 2;
            this.colFlur.Width = 109;
            // 
            // colFlurstück
            // 
            this.colFlurstück.FieldName = "Flurstück";
            this.colFlurstück.Name = "colFlurstück";
            this.colFlurstück.OptionsColumn.ReadOnly = true;
            this.colFlurstück.Visible = true;
            this.colFlurstück.VisibleIndex = 3;
            // 
            // colAdresseId2
            // 
            this.colAdresseId2.Caption = "Adresse";
            this.colAdresseId2.FieldName = "AdresseId";
            this.colAdresseId2.Name = "colAdresseId2";
            this.colAdresseId2.OptionsColumn.ReadOnly = true;
            this.colAdresseId2.Visible = true;
            this.colAdresseId2.VisibleIndex = 4;
            this.colAdresseId2.Width = 112;
            // 
            // colFlurstücksinfoId
            // 
            this.colFlurstücksinfoId.Caption = "Flurstücksinfo";
            this.colFlurstücksinfoId.FieldName = "FlurstücksinfoId";
            this.colFlurstücksinfoId.Name = "colFlurstücksinfoId";
            this.colFlurstücksinfoId.OptionsColumn.ReadOnly = true;
            this.colFlurstücksinfoId.Visible = true;
            this.colFlurstücksinfoId.VisibleIndex = 5;
            this.colFlurstücksinfoId.Width = 104;
            // 
            // repositoryItemCheckEdit2
            // 
            this.repositoryItemCheckEdit2.AutoHeight = false;
            this.repositoryItemCheckEdit2.Name = "repositoryItemCheckEdit2";
            // 
            // wizardPageGEObüroIntegration
            // 
            this.wizardPageGEObüroIntegration.Controls.Add(this.layoutControl2);
            this.wizardPageGEObüroIntegration.Name = "wizardPageGEObüroIntegration";
            this.wizardPageGEObüroIntegration.Size = new System.Drawing.Size(765, 319);
            this.wizardPageGEObüroIntegration.Text = "BELSATEC-Export Integration";
            // 
            // layoutControl2
            // 
            this.layoutControl2.Controls.Add(this.simpleButtonAddToExterneProgramme);
            this.layoutControl2.Controls.Add(this.labelControlIntegrationInfo);
            this.layoutControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl2.Location = new System.Drawing.Point(0, 0);
            this.layoutControl2.Name = "layoutControl2";
            this.layoutControl2.Root = this.layoutControlGroup1;
            this.layoutControl2.Size = new System.Drawing.Size(765, 319);
            this.layoutControl2.TabIndex = 0;
            this.layoutControl2.Text = "layoutControl2";
            // 
            // simpleButtonAddToExterneProgramme
            // 
            this.simpleButtonAddToExterneProgramme.Location = new System.Drawing.Point(12, 12);
            this.simpleButtonAddToExterneProgramme.Name = "simpleButtonAddToExterneProgramme";
            this.simpleButtonAddToExterneProgramme.Size = new System.Drawing.Size(160, 22);
            this.simpleButtonAddToExterneProgramme.StyleController = this.layoutControl2;
            this.simpleButtonAddToExterneProgramme.TabIndex = 5;
            this.simpleButtonAddToExterneProgramme.Text = "in GEObüro integrieren";
            // 
            // labelControlIntegrationInfo
            // 
            this.labelControlIntegrationInfo.Appearance.Options.UseTextOptions = true;
            this.labelControlIntegrationInfo.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.labelControlIntegrationInfo.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControlIntegrationInfo.Location = new System.Drawing.Point(12, 38);
            this.labelControlIntegrationInfo.Name = "labelControlIntegrationInfo";
            this.labelControlIntegrationInfo.Size = new System.Drawing.Size(741, 26);
            this.labelControlIntegrationInfo.StyleController = this.layoutControl2;
            this.labelControlIntegrationInfo.TabIndex = 4;
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem4,
            this.emptySpaceItem2,
            this.emptySpaceItem1,
            this.layoutControlItem3});
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Size = new System.Drawing.Size(765, 319);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.Control = this.simpleButtonAddToExterneProgramme;
            this.layoutControlItem4.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Size = new System.Drawing.Size(164, 26);
            this.layoutControlItem4.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem4.TextVisible = false;
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.AllowHotTrack = false;
            this.emptySpaceItem2.Location = new System.Drawing.Point(164, 0);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(581, 26);
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 56);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(745, 243);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.labelControlIntegrationInfo;
            this.layoutControlItem3.Location = new System.Drawing.Point(0, 26);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new System.Drawing.Size(745, 30);
            this.layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem3.TextVisible = false;
            // 
            // iAdresseBindingSource
            // 
            this.iAdresseBindingSource.DataSource = typeof(EvteRio.Contracts.IAdresse);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(797, 462);
            this.Controls.Add(this.wizardControl1);
            this.IconOptions.Image = ((System.Drawing.Image)(resources.GetObject("MainForm.IconOptions.Image")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MainForm";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "BELSATEC-Export";
            ((System.ComponentModel.ISupportInitialize)(this.wizardControl1)).EndInit();
            this.wizardControl1.ResumeLayout(false);
            this.wizardPageAuftrag.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControlAuftrag)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewAuftrag)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditAuswahl2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditAuswahl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemRadioGroup1)).EndInit();
            this.completionWizardPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.memoEditZusammenfassung.Properties)).EndInit();
            this.wizardPageAdresse.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControlAdressen)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewAdressen)).EndInit();
            this.wizardPageDokumente.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControlDokumente)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewDokumente)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditAuswahlVorgang)).EndInit();
            this.wizardPageDateien.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControlDateien)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewDateien)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEditFileSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Root)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            this.wizardPageAuftragGemarkungen.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControlAuftragGemarkungen)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewAuftragGemarkungen)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit2)).EndInit();
            this.wizardPageGEObüroIntegration.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl2)).EndInit();
            this.layoutControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.iAdresseBindingSource)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
