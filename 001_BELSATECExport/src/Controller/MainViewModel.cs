/*
 * Drives a page-by-page wizard that picks an Auftrag, its Adressen, Gemarkungen, Vorgänge and
 * files, then writes an export file. The page controller owns navigation. Its CurrentPageChanged
 * event first saves the selections of the page being left, then mirrors the new page into
 * CurrentPage, whose setter loads that page's data on demand. Each loaded list stays cached until
 * SelectedAuftragId changes, which clears every dependent list and selection so later pages reload
 * for the new id. Data must flow in page order: Adressen, Gemarkungen, Vorgänge and search paths
 * all need SelectedAuftragId, and Vorgänge also reads the saved SelectedAdressIds.
 */
using DevExpress.Utils.Extensions;
using EvteRio.Contracts;
using EvteRio.Enums;
using EvteRio.Services;
using VELVORA.Core;
using VELVORA.Core.Commands;
using VELVORA.Core.Contracts;
using VELVORA.Core.Exceptions;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace EvteRio.Controller
{
    internal class MainViewModel : IMainViewModel, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        private WizardPage currentPage;
        /// <summary>
        /// The setter stores the new page before running the page handler and notifying. It passes
        /// the old value along so the first move away from None can be detected in
        /// OnPropertyChanged.
        /// </summary>
        public WizardPage CurrentPage
        {
            get => currentPage;
            set
            {
                if (currentPage == value)
                {
                    return;
                }

                var oldValue = CurrentPage;
                currentPage = value;
                OnCurrentPageChanged();
                OnPropertyChanged(nameof(CurrentPage), oldValue, CurrentPage);
            }
        }

        /// <summary>
        /// Pushes the page to the page controller first. When the change came from that controller
        /// the values already match, so its setter raises no second event and the round trip ends.
        /// When the change starts here (exit after export, or the jump to Adressen), the controller
        /// raises CurrentPageChanged and the leaving page is saved before the switch below loads
        /// the new page.
        /// </summary>
        private void OnCurrentPageChanged()
        {
            pageController.Value.CurrentPage = CurrentPage;
            switch (CurrentPage)
            {
                case WizardPage.Auftrag:
                    OnShowAuftragPage();
                    break;
                case WizardPage.Adressen:
                    OnShowAdressPage();
                    break;
                case WizardPage.AuftragGemarkungen:
                    OnShowGemarkungPage();
                    break;
                case WizardPage.Vorgänge:
                    OnShowDokumentePage();
                    break;
                case WizardPage.Dateien:
                    OnShowDateienPage();
                    break;
                case WizardPage.EvteRio:
                    OnShowZusammenfassung();
                    break;
                // ProgrammEnde ends the process with exit code 0 inside the page change, so no
                // later handler or code runs.
                case WizardPage.ProgrammEnde:
                    OnApplicationExit();
                    break;
            }
        }

        /// <summary>
        /// Subscribed before the handler that mirrors the new page, so the selections of the page
        /// being left are stored before the next page loads data that depends on them. For example,
        /// SelectedAdressIds is read by CreateVorgängeDataSource, and a new SelectedAuftragId
        /// clears the cached lists.
        /// </summary>
        private void PageController_CurrentPageChanged_SaveLeavingPage(object sender, PageChangedEventArgs e)
        {
            switch (e.From)
            {
                case WizardPage.Auftrag:
                    OnSaveAuftragPage();
                    break;
                case WizardPage.Adressen:
                    OnSaveAdressPage();
                    break;
                case WizardPage.AuftragGemarkungen:
                    OnSaveAdressPage();
                    break;
            }
        }

        /// <summary>
        /// Every property setter reports through here with its old and new value. The first-start
        /// check can swallow a CurrentPage notification, in which case a nested CurrentPage change
        /// has already notified for the page actually shown.
        /// </summary>
        public void OnPropertyChanged(string propertyName, object before, object after)
        {
            if (ÜberspringeStartPageIfUserSetAuftragsId(propertyName, before, after))
            {
                return;
            }

            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Fires only on the first page change away from None while an Auftrag id is already set
        /// and the target isn't Auftrag. Example: None to Start with SelectedAuftragId 7 sets
        /// CurrentPage to Adressen. That nested set loads the Adressen page and raises its own
        /// notification (its old value is Start, not None, so it doesn't repeat), and returning
        /// true suppresses the notification for Start.
        /// </summary>
        private bool ÜberspringeStartPageIfUserSetAuftragsId(string propertyName, object before, object after)
        {
            if (propertyName == nameof(CurrentPage) && IsFirstStart(before) && IsAuftragIdDefinedByUser() && !IsAuftragPageSelected(after))
            {
                CurrentPage = WizardPage.Adressen;
                return true;
            }

            return false;
        }

        private bool IsAuftragPageSelected(object after)
        {
            return WizardPage.Auftrag.Equals(after);
        }

        private bool IsAuftragIdDefinedByUser()
        {
            return SelectedAuftragId.HasValue;
        }

        private bool IsFirstStart(object before)
        {
            return WizardPage.None.Equals(before);
        }

        private void OnApplicationExit()
        {
            Environment.Exit(0);
        }

        /// <summary>
        /// Files start as an empty BindingList the first time this page is shown and are kept
        /// across later visits until SelectedAuftragId changes.
        /// </summary>
        private void OnShowDateienPage()
        {
            if (!ExistDateienDataSource())
            {
                Dateien = CreateDateienDataSource();
            }
        }

        private BindingList<IFile> CreateDateienDataSource()
        {
            return new BindingList<IFile>();
        }

        private bool ExistDateienDataSource()
        {
            return Dateien != null;
        }

        /// <summary>
        /// Rebuilt on every visit, unlike the cached lists, so it follows the current selections.
        /// The Auftrag is looked up again from Aufträge by SelectedAuftragId rather than stored.
        /// </summary>
        private void OnShowZusammenfassung()
        {
            AuftragController.Value.TrySelectAuftrag(Aufträge, SelectedAuftragId, out IAuftrag auftrag);
            IAuftragGemarkung[] auftragGemarkungen = AuftragGemarkungController.Value.GetSelectedAuftragGemarkungen(AuftragGemarkungen);
            IEnumerable<IAdresse> adressen = AdressController.Value.GetDistinctSelectedAdressen(Adressen);
            IEnumerable<IVorgang> vorgänge = VorgangController.Value.GetSelectedVorgänge(Vorgänge);

            Zusammenfassung = ExportToBelsatecController.Value.GetZusammenfassung(auftrag, adressen, auftragGemarkungen, vorgänge, Dateien);
        }

        /// <summary>
        /// Vorgänge are loaded once per Auftrag id, for the SelectedAdressIds saved when the
        /// Adressen page was left. A later change to the address selection doesn't reload them,
        /// because only a new SelectedAuftragId clears this list.
        /// </summary>
        private void OnShowDokumentePage()
        {
            if (!ExistVorgängeDataSource())
            {
                Vorgänge = CreateVorgängeDataSource();
            }
        }

        private IEnumerable<IVorgang> CreateVorgängeDataSource()
        {
            // The cast throws InvalidOperationException when SelectedAuftragId is null, so an
            // Auftrag must be chosen before this page is shown.
            return VorgangController.Value.GetVorgänge((int)SelectedAuftragId, SelectedAdressIds);
        }

        private bool ExistVorgängeDataSource()
        {
            return Vorgänge != null;
        }

        /// <summary>
        /// Loaded once per Auftrag id; the cast in CreateGemarkungDataSource likewise needs
        /// SelectedAuftragId set.
        /// </summary>
        private void OnShowGemarkungPage()
        {
            if (!ExistGemarkungDataSource())
            {
                AuftragGemarkungen = CreateGemarkungDataSource();
            }
        }

        private IEnumerable<IAuftragGemarkung> CreateGemarkungDataSource()
        {
            return AuftragGemarkungController.Value.GetAuftragGemarkunden((int)SelectedAuftragId);
        }

        private bool ExistGemarkungDataSource()
        {
            return AuftragGemarkungen != null;
        }

        /// <summary>
        /// Aufträge can still be null here when the first-start jump passed over the Auftrag page,
        /// so it is loaded first. That reload may change SelectedAuftragId and clear Adressen,
        /// which the next step then refills.
        /// </summary>
        private void OnShowAdressPage()
        {
            if (Aufträge == null)
            {
                ReloadAufträge();
            }

            SetAdressenDataSource();
        }

        private void SetAdressenDataSource()
        {
            if (!ExistAdressenDataSource())
            {
                Adressen = CreateAdressenDataSource();
            }
        }

        private BindingList<IAdresse> CreateAdressenDataSource()
        {
            return AdressController.Value.GetAdressenBy((int)SelectedAuftragId);
        }

        private bool ExistAdressenDataSource()
        {
            return Adressen != null;
        }

        /// <summary>
        /// Reloaded on every visit to the Auftrag page, unlike the other lists, which are only
        /// filled when null.
        /// </summary>
        private void OnShowAuftragPage()
        {
            ReloadAufträge();
        }

        private void ReloadAufträge()
        {
            Aufträge = CreateAufträgeDataSource();
            ResetSelectedAuftragIdInAufträgeDataSource();
        }

        private IEnumerable<IAuftrag> CreateAufträgeDataSource()
        {
            return AuftragController.Value.GetAufträge();
        }

        /// <summary>
        /// SelectedAuftragId becomes the id of the Auftrag that TrySelectAuftrag returns from the
        /// new list, or null if it returns none. Any change clears the dependent lists through the
        /// SelectedAuftragId setter.
        /// </summary>
        private void ResetSelectedAuftragIdInAufträgeDataSource()
        {
            AuftragController.Value.TrySelectAuftrag(Aufträge, SelectedAuftragId, out var auftrag);
            SelectedAuftragId = auftrag?.AuftragId;
        }

        public DefaultCommand AddFilesCommand { get; }
        public DefaultCommand AbbrechenCommand { get; }
        public DefaultCommand NextCommand { get; }
        public DefaultCommand PrevCommand { get; }
        public DefaultCommand ExportCommand { get; }
        public DefaultCommand IntegrateCommand { get; }

        private int? selectedAuftragId;
        /// <summary>
        /// Changing the id runs OnSelectedAuftragIdChanged before notifying, so listeners already
        /// see the cleared lists.
        /// </summary>
        public int? SelectedAuftragId
        {
            get => selectedAuftragId;
            set
            {
                if (selectedAuftragId == value)
                {
                    return;
                }

                var oldValue = SelectedAuftragId;
                selectedAuftragId = value;
                OnSelectedAuftragIdChanged();
                OnPropertyChanged(nameof(SelectedAuftragId), oldValue, SelectedAuftragId);
            }
        }

        /// <summary>
        /// Clears every cached list and saved selection tied to the previous Auftrag, but not
        /// Aufträge itself. Each page's show handler then sees null and reloads for the new id.
        /// Zusammenfassung and ExportFilePath are left as they are.
        /// </summary>
        private void OnSelectedAuftragIdChanged()
        {
            Adressen = null;
            AuftragGemarkungen = null;
            Vorgänge = null;
            Dateien = null;
            SelectedAdressIds = null;
            SelectedFFmIds = null;
            SelectedKostenträgerIds = null;
        }

        private int[] selectedAdressIds;
        /// <summary>
        /// Array.Equals resolves to object.Equals, which for arrays compares references. Assigning
        /// a new array with the same ids therefore still counts as a change and notifies.
        /// </summary>
        public int[] SelectedAdressIds
        {
            get => selectedAdressIds;
            private set
            {
                if (Array.Equals(selectedAdressIds, value))
                {
                    return;
                }

                var oldValue = SelectedAdressIds;
                selectedAdressIds = value; OnPropertyChanged(nameof(SelectedAdressIds), oldValue, SelectedAdressIds);
            }
        }

        private int[] selectedKostenträgerIds;
        public int[] SelectedKostenträgerIds
        {
            get => selectedKostenträgerIds;
            private set
            {
                if (Array.Equals(selectedKostenträgerIds, value))
                {
                    return;
                }

                var oldValue = SelectedKostenträgerIds;
                selectedKostenträgerIds = value;
                OnPropertyChanged(nameof(SelectedKostenträgerIds), oldValue, SelectedKostenträgerIds);
            }
        }

        private int[] selectedFFmIds;
        public int[] SelectedFFmIds
        {
            get => selectedFFmIds;
            private set
            {
                if (Array.Equals(selectedFFmIds, value))
                {
                    return;
                }

                var oldValue = SelectedFFmIds;
                selectedFFmIds = value; OnPropertyChanged(nameof(SelectedFFmIds), oldValue, SelectedFFmIds);
            }
        }

        private IEnumerable<IAuftrag> aufträge;
        public IEnumerable<IAuftrag> Aufträge
        {
            get => aufträge;
            private set
            {
                if (Equals(aufträge, value))
                {
                    return;
                }

                var oldValue = Aufträge;
                aufträge = value;
                OnPropertyChanged(nameof(Aufträge), oldValue, Aufträge);
            }
        }

        private IEnumerable<IAdresse> adressen;
        public IEnumerable<IAdresse> Adressen
        {
            get => adressen;
            private set
            {
                if (Equals(adressen, value))
                {
                    return;
                }

                var oldValue = Adressen;
                adressen = value;
                OnPropertyChanged(nameof(Adressen), oldValue, Adressen);
            }
        }

        private IEnumerable<IVorgang> vorgänge;
        public IEnumerable<IVorgang> Vorgänge
        {
            get => vorgänge;
            private set
            {
                if (Equals(vorgänge, value))
                {
                    return;
                }

                var oldValue = Vorgänge;
                vorgänge = value;
                OnPropertyChanged(nameof(Vorgänge), oldValue, Vorgänge);
            }
        }
        private IEnumerable<IAuftragGemarkung> auftragGemarkungen;
        public IEnumerable<IAuftragGemarkung> AuftragGemarkungen
        {
            get => auftragGemarkungen;
            private set
            {
                if (Equals(auftragGemarkungen, value))
                {
                    return;
                }

                var oldValue = AuftragGemarkungen;
                auftragGemarkungen = value;
                OnPropertyChanged(nameof(AuftragGemarkungen), oldValue, AuftragGemarkungen);
            }
        }

        private IList<IFile> dateien;
        public IList<IFile> Dateien
        {
            get => dateien;
            private set
            {
                if (Equals(dateien, value))
                {
                    return;
                }

                var oldValue = Dateien;
                dateien = value;
                OnPropertyChanged(nameof(Dateien), oldValue, Dateien);
            }
        }

        private string zusammenfassung;
        /// <summary>
        /// Ordinal comparison: any difference in the generated text, including letter case,
        /// notifies.
        /// </summary>
        public string Zusammenfassung
        {
            get => zusammenfassung;
            set
            {
                if (string.Equals(zusammenfassung, value, StringComparison.Ordinal))
                {
                    return;
                }

                var oldValue = Zusammenfassung;
                zusammenfassung = value;
                OnPropertyChanged(nameof(Zusammenfassung), oldValue, Zusammenfassung);
            }
        }

        /// <summary>
        /// Every dependency is wrapped in Lazy, so none is created until it is first read through
        /// Value. WizardPageDescisions in turn holds a Lazy view model and is first read only when
        /// NextCommand asks whether it can execute.
        /// </summary>
        public MainViewModel(
            Lazy<IPageController> pageController,
            Lazy<IUserCommunicator> communicator,
            Lazy<IAuftragController> auftragController,
            Lazy<IAdressController> adressController,
            Lazy<IAuftragGemarkungController> auftragGemarkungController,
            Lazy<IVorgangController> vorgangController,
            Lazy<IFileController> fileController,
            Lazy<IExportToBELSATECController> exportToBelsatecController,
            Lazy<SuchpfadeService> suchpfadeService,
            Lazy<IGEObüroIntegrationController> geobüroIntegrationController,
            Lazy<ShowDirectoryService> showDirectory,
            Lazy<SaveFileService> getSaveFilePaths,
            Lazy<OpenFileService> getOpenFilePaths,
            Lazy<WizardPageDescisions> wizardPageDescisions)
        {
            this.wizardPageDescisions = wizardPageDescisions;
            this.suchpfadeService = suchpfadeService;
            this.pageController = pageController;
            this.communicator = communicator;
            this.geobüroIntegrationController = geobüroIntegrationController;
            showDirectoryService = showDirectory;
            getSaveFilePathsService = getSaveFilePaths;
            getOpenFilePathsService = getOpenFilePaths;
            FileController = fileController;
            AuftragController = auftragController;
            AdressController = adressController;
            VorgangController = vorgangController;
            AuftragGemarkungController = auftragGemarkungController;
            ExportToBelsatecController = exportToBelsatecController;

            // Next is enabled only while WizardPageDescisions allows leaving the current page.
            NextCommand = new DefaultCommand(
                _ => this.pageController.Value.NextPage(),
                _ => this.wizardPageDescisions.Value.IsAllowedToLeaveThePage()
            );

            PrevCommand = new DefaultCommand(_ => this.pageController.Value.PrevPage());
            // Cancelling goes through the page controller, so the leaving page is still saved
            // before CurrentPage becomes ProgrammEnde and the process exits.
            AbbrechenCommand = new DefaultCommand(_ => this.pageController.Value.CurrentPage = WizardPage.ProgrammEnde);
            AddFilesCommand = new DefaultCommand(AddDateien);
            ExportCommand = new DefaultCommand(_ => ExportToBelsatec());
            IntegrateCommand = new DefaultCommand(
                o => this.geobüroIntegrationController.Value.AddToExterneProgramme(),
                o => !this.geobüroIntegrationController.Value.IsIntegrated());

            ExportCommand.Executed += ShowMessageAfterExportAndFinish;

            // Subscription order matters: this save handler must run before the mirroring handler
            // below, which triggers loading of the next page.
            this.pageController.Value.CurrentPageChanged += PageController_CurrentPageChanged_SaveLeavingPage;
            this.pageController.Value.CurrentPageChanged += (_, args) => CurrentPage = args.To;
            // Syncs the view model with the controller's starting page through the normal setter,
            // so the first page loads and the first-start jump can apply.
            CurrentPage = this.pageController.Value.CurrentPage;
        }

        /// <summary>
        /// Reports success, opens the folder of the export and ends the program by moving to
        /// ProgrammEnde. A blank ExportFilePath means the save dialog returned no path, so the
        /// wizard stays on its page.
        /// </summary>
        private void ShowMessageAfterExportAndFinish(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(ExportFilePath))
            {
                return;
            }

            communicator.Value.Info("Export als BELSATEC-Datei", $"Die Datei \"{ExportFilePath}\" wurde erfolgreich exportiert.");
            showDirectoryService.Value.ShowDirectory(ExportFilePath);
            CurrentPage = WizardPage.ProgrammEnde;
        }

        /// <summary>
        /// A parameter that is a sequence of path strings is added directly. Any other parameter,
        /// including null, opens a file dialog that starts in the Auftrag's search path.
        /// </summary>
        private void AddDateien(object parameterSentByCommand)
        {
            ChooseActionForFileCommandParameter(
                parameterSentByCommand,
                AddNewFilePathsToDateienDataSource,
                () =>
                {
                    string[] filePaths = UserSelectSomeFiles();
                    AddNewFilePathsToDateienDataSource(filePaths);
                }
            );
        }

        private void ChooseActionForFileCommandParameter(
            object commandParameter,
            Action<IEnumerable<string>> onFilePathsDropped,
            Action onUserShouldSelectFilePaths)
        {
            // The pattern also matches string arrays and lists, which implement
            // IEnumerable<string>. A single string is only IEnumerable<char>, so it falls through
            // to the dialog.
            if (commandParameter is IEnumerable<string> filePaths)
            {
                onFilePathsDropped(filePaths);
                return;
            }

            onUserShouldSelectFilePaths();
        }

        private string[] UserSelectSomeFiles()
        {
            string suchPfadInitialDirectory = GetSuchPfadInitialDirectory();
            return getOpenFilePathsService.Value.GetOpenFilePaths(suchPfadInitialDirectory);
        }

        /// <summary>
        /// Adds into Dateien, which stays null until the Dateien page has been shown.
        /// </summary>
        private void AddNewFilePathsToDateienDataSource(IEnumerable<string> filePaths)
        {
            FileController.Value.AddFiles(Dateien, filePaths);
        }

        public string ExportFilePath
        {
            get => exportFilePath;
            private set
            {
                if (string.Equals(exportFilePath, value, StringComparison.Ordinal))
                {
                    return;
                }

                var oldValue = ExportFilePath;
                exportFilePath = value;
                OnPropertyChanged(nameof(ExportFilePath), oldValue, ExportFilePath);
            }
        }

        private string exportFilePath;

        private readonly Lazy<SuchpfadeService> suchpfadeService;
        private readonly Lazy<IUserCommunicator> communicator;
        private Lazy<IAuftragController> AuftragController;
        private Lazy<IAdressController> AdressController;
        private Lazy<IAuftragGemarkungController> AuftragGemarkungController;
        private Lazy<IVorgangController> VorgangController;
        private Lazy<IFileController> FileController;
        private Lazy<IExportToBELSATECController> ExportToBelsatecController;
        private readonly Lazy<IGEObüroIntegrationController> geobüroIntegrationController;
        private readonly Lazy<ShowDirectoryService> showDirectoryService;
        private readonly Lazy<SaveFileService> getSaveFilePathsService;
        private readonly Lazy<OpenFileService> getOpenFilePathsService;
        private readonly Lazy<IPageController> pageController;
        private readonly Lazy<WizardPageDescisions> wizardPageDescisions;

        /// <summary>
        /// The save dialog starts in the Auftrag's search path with a file name built from the
        /// Auftrag. The chosen path is stored in ExportFilePath because the Executed handler reads
        /// it afterwards; a blank path skips the export.
        /// </summary>
        private void ExportToBelsatec()
        {
            AuftragController.Value.TrySelectAuftrag(Aufträge, SelectedAuftragId, out IAuftrag auftrag);
            string suchPfadInitialDirectory = GetSuchPfadInitialDirectory();
            string initialFileName = ExportToBelsatecController.Value.GetInitialFileName(auftrag);
            ExportFilePath = getSaveFilePathsService.Value.GetSaveFilePaths(suchPfadInitialDirectory, initialFileName);
            if (!string.IsNullOrWhiteSpace(ExportFilePath))
            {
                IAuftragGemarkung[] auftragGemarkungen = AuftragGemarkungController.Value.GetSelectedAuftragGemarkungen(AuftragGemarkungen);
                IEnumerable<IAdresse> adressen = AdressController.Value.GetDistinctSelectedAdressen(Adressen);
                IEnumerable<IVorgang> vorgänge = VorgangController.Value.GetSelectedVorgänge(Vorgänge);
                ExportToBelsatecController.Value.Export(auftrag, auftragGemarkungen, adressen, vorgänge, Dateien, ExportFilePath);
            }
        }

        /// <summary>
        /// Zero search paths return null, one is used as is, and several are passed to
        /// SelectSuchpfad to choose from. The cast throws when SelectedAuftragId is null.
        /// </summary>
        private string GetSuchPfadInitialDirectory()
        {
            IEnumerable<string> suchPfade = suchpfadeService.Value.GetSuchpfade((int)SelectedAuftragId);
            int suchPfadeCount = suchPfade.Count();

            if (suchPfadeCount == 1)
            {
                return suchPfade.First();
            }

            if (suchPfadeCount > 1)
            {
                return suchpfadeService.Value.SelectSuchpfad(suchPfade);
            }

            return null;
        }

        // Damit auch die USerControls nach klicken von "next" abgespeichert sind.
        private void OnSaveAdressPage()
        {
            SelectedAdressIds = AdressController.Value.GetSelectedAdressIds(Adressen);
            SelectedKostenträgerIds = AdressController.Value.GetKostenträgerAdressIds(Adressen);
            SelectedFFmIds = AdressController.Value.GetFfmAdressIds(Adressen);
        }

        /// <summary>
        /// Leaving the Auftrag page stores the picked id. A different id clears Adressen and the
        /// later lists, so they reload for it.
        /// </summary>
        private void OnSaveAuftragPage()
        {
            SelectedAuftragId = AuftragController.Value.GetSelectedAuftragIdFrom(Aufträge);
        }
    }
}
