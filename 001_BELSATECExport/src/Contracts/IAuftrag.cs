/*
 * Declares the Auftrag row with a settable Selected flag and the controller contract that lists
 * Aufträge, finds the selected Auftrag id and answers GetVermessungsstelleFordertFFM for an
 * Auftrag id.
 */
using System.Collections.Generic;
using System.ComponentModel;
using VELVORA.Core.Contracts.Data;
using VELVORA.GEObüro.Contracts.DAL;

namespace EvteRio.Contracts
{
    public interface IAuftrag : IDataRow, INotifyPropertyChanged
    {
        bool Selected { get; set; }
        int AuftragId { get; }
        string Name { get; }
        string Auftragsart { get; }
        string AuftragsartKurzname { get; }
        string Firma { get; }
        string Zulassungsnummer { get; }
        string Lage { get; }
    }

    public interface IAuftragController
    {
        /// <summary>
        /// Uses the Try pattern: the bool result tells whether the out auftrag was set, and
        /// auftragId may be null.
        /// </summary>
        bool TrySelectAuftrag(IEnumerable<IAuftrag> aufträge, int? auftragId, out IAuftrag auftrag);
        bool GetVermessungsstelleFordertFFM(int auftragId);
        BindingList<IAuftrag> GetAufträge();
        void Load();
        int? GetSelectedAuftragIdFrom(IEnumerable<IAuftrag> aufträge);
    }
}
