/*
 * Carries the page being left and the page being entered after the wizard's current page has
 * changed.
 */
using EvteRio.Enums;
using System;

namespace EvteRio.Controller
{
    public class PageChangedEventArgs : EventArgs
    {
        public PageChangedEventArgs(WizardPage from, WizardPage to)
        {
            To = to;
            From = from;
        }

        public WizardPage From { get; set; }
        public WizardPage To { get; set; }
    }
}
