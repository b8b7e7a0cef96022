/*
 * Describes the wizard's bindable state: the lists for each page, the Dateien list, the editable
 * Zusammenfassung text, one DefaultCommand per action, and the settable CurrentPage.
 */
using System.Collections.Generic;

using VELVORA.Core.Commands;

using EvteRio.Enums;

namespace EvteRio.Contracts
{
    public interface IMainViewModel 
    {
        IList<IFile> Dateien { get; }
        string Zusammenfassung { get; set; }
        IEnumerable<IAuftragGemarkung> AuftragGemarkungen { get; }
        IEnumerable<IVorgang> Vorgänge { get; }
        IEnumerable<IAdresse> Adressen { get; }
        IEnumerable<IAuftrag> Aufträge { get; }
        DefaultCommand IntegrateCommand { get; }
        DefaultCommand ExportCommand { get; }
        DefaultCommand PrevCommand { get; }
        DefaultCommand NextCommand { get; }
        DefaultCommand AbbrechenCommand { get; }
        DefaultCommand AddFilesCommand { get; }
        /// <summary>
        /// CurrentPage is settable, so the view model can be moved directly to any WizardPage
        /// value.
        /// </summary>
        WizardPage CurrentPage { get; set; }
    }
}
