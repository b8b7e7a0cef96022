/*
 * Carries the from and to pages of a proposed page change; a handler sets Cancel to veto it.
 */
using EvteRio.Enums;
using System.ComponentModel;

namespace EvteRio.Controller
{
    public class PageChangingEventArgs : CancelEventArgs
    {
        public PageChangingEventArgs(WizardPage from, WizardPage to)
        {
            To = to;
            From = from;
        }

        public WizardPage From { get; set; }
        public WizardPage To { get; set; }
    }
}
