/*
 * Contract for wizard navigation, with a settable CurrentPage, NextPage and PrevPage, and events
 * raised around a page change.
 */
using System;

using EvteRio.Controller;
using EvteRio.Enums;

namespace EvteRio.Contracts
{
    public interface IPageController
    {
        event EventHandler<PageChangedEventArgs> CurrentPageChanged;
        event EventHandler<PageChangingEventArgs> CurrentPageChanging;
        WizardPage CurrentPage { get; set; }
        void NextPage();
        void PrevPage();
    }
}
