/*
 * Contract for building the Zusammenfassung text, proposing an initial file name for an Auftrag,
 * and running the export to a file path.
 */
using System.Collections.Generic;

namespace EvteRio.Contracts
{
    public interface IExportToBELSATECController
    {
        string GetZusammenfassung(IAuftrag auftrag, 
            IEnumerable<IAdresse> adressen, 
            IEnumerable<IAuftragGemarkung> gemarkungen,
            IEnumerable<IVorgang> vorgänge,
            IEnumerable<IFile> dateien);
        string GetInitialFileName(IAuftrag selectedAuftrag);
        /// <summary>
        /// dateien is typed IList, unlike the other IEnumerable inputs, and filePath names the
        /// target file.
        /// </summary>
        void Export(IAuftrag selectedAuftrag, IEnumerable<IAuftragGemarkung> selectedAuftragGemarkungen, IEnumerable<IAdresse> distinctAdressen, IEnumerable<IVorgang> selectedVorgänge, IList<IFile> dateien, string filePath);
    }
}
