/*
 * Decides whether the wizard may leave its current page; MainViewModel uses this as NextCommand's
 * can-execute check. It reads the page and the page data through a Lazy view model, so the view
 * model is resolved only when a decision is first asked for.
 */
using EvteRio.Contracts;
using EvteRio.Data;
using EvteRio.Enums;
using System;
using System.Linq;

namespace EvteRio.Controller
{
    internal class WizardPageDescisions
    {
        private readonly Lazy<IMainViewModel> mainViewModel;
        private readonly Lazy<IGEObüroIntegrationController> geobüroIntegrationController;
        private readonly Lazy<IAuftragController> auftragController;
        private readonly Lazy<IAuftragGemarkungController> auftragGemarkungController;

        public WizardPageDescisions(Lazy<IMainViewModel> mainViewModel, Lazy<IGEObüroIntegrationController> gEObüroIntegrationController, Lazy<IAuftragController> auftragController, Lazy<IAuftragGemarkungController> auftragGemarkungController)
        {
            this.mainViewModel = mainViewModel;
            geobüroIntegrationController = gEObüroIntegrationController;
            this.auftragController = auftragController;
            this.auftragGemarkungController = auftragGemarkungController;
        }

        public bool IsAllowedToLeaveThePage()
        {
            // Only three pages have conditions; every other page may always be left.
            switch (mainViewModel.Value.CurrentPage)
            {
                case WizardPage.GEObüroIntegration:
                    return IsIntegrationActive();
                case WizardPage.Auftrag:
                    return IsOneAuftragSelected();
                case WizardPage.AuftragGemarkungen:
                    return ExistNoGemarkungWithMultipleFlurInField();
                default:
                    return true;
            }
        }

        private bool IsIntegrationActive()
        {
            return geobüroIntegrationController.Value.IsIntegrated();
        }

        private bool IsOneAuftragSelected()
        {
            // A null id from GetSelectedAuftragIdFrom means no Auftrag is chosen, which keeps the
            // Auftrag page from being left.
            return auftragController.Value.GetSelectedAuftragIdFrom(mainViewModel.Value.Aufträge) != null;
        }

        /// <summary>
        /// Blocks when any selected Gemarkung's Flur splits into more than one part. A null split
        /// result compares as false with the lifted &gt;, so it doesn't block, and with nothing
        /// selected the page may be left.
        /// </summary>
        private bool ExistNoGemarkungWithMultipleFlurInField()
        {
            foreach (var auftragGemarkung in auftragGemarkungController.Value.GetSelectedAuftragGemarkungen(mainViewModel.Value.AuftragGemarkungen))
            {
                if (AlkisKennzeichenBuilder.SplitBySonderzeichenOrNull(auftragGemarkung.Flur)?.Count() > 1)
                {
                    return false;
                }
            }

            return true;
        }
    }
}
