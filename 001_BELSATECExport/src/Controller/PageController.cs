/*
 * Holds the wizard's current page and moves it one step forward or back, clamped to the range from
 * Start to EvteRio. Setting a different page raises CurrentPageChanged with the old and new page,
 * while setting the same page raises nothing. IsPageChangingAllowed lets CurrentPageChanging
 * listeners veto a move, but NextPage and PrevPage don't consult it.
 */
using System;
using EvteRio.Contracts;
using EvteRio.Enums;

namespace EvteRio.Controller
{
    internal class PageController : IPageController
    {
        public event EventHandler<PageChangingEventArgs> CurrentPageChanging;
        public event EventHandler<PageChangedEventArgs> CurrentPageChanged;

        private WizardPage currentPage;
        public WizardPage CurrentPage
        {
            get => currentPage;
            set
            {
                if(currentPage != value)
                {
                    // The args are built before the field changes, so From holds the old page.
                    var eventArgs = new PageChangedEventArgs(currentPage, value);
                    currentPage = value;
                    CurrentPageChanged?.Invoke(this, eventArgs);
                }
            }
        }

        public void NextPage()
        {
            CurrentPage = GetNextPage();
        }

        public WizardPage GetNextPage()
        {
            var maxPage = (int)WizardPage.EvteRio;
            return (WizardPage)Math.Min(maxPage, (int)CurrentPage + 1);
        }

        public void PrevPage()
        {
            CurrentPage = GetPrevPage();
        }

        private WizardPage GetPrevPage()
        {
            var minPage = (int)WizardPage.Start;
            return (WizardPage)Math.Max(minPage, (int)CurrentPage - 1);
        }

        public bool IsPageChangingAllowed(WizardPage from, WizardPage to)
        {
            var changingEventArgs = new PageChangingEventArgs(from, to);
            CurrentPageChanging?.Invoke(this, changingEventArgs);

            return !changingEventArgs.Cancel;
        }
    }
}
