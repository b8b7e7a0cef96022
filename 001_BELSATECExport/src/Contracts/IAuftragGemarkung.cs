/*
 * Declares the Gemarkung row of an Auftrag and its controller contract. The controller returns the
 * rows for an Auftrag id. It also converts between Selected flags on the rows and int[] id arrays
 * in both directions.
 */
using System.Collections.Generic;
using System.ComponentModel;

using VELVORA.Core.Contracts.Data;
using VELVORA.GEObüro.Contracts.DAL;

namespace EvteRio.Contracts
{
    public interface IAuftragGemarkung : IDataRow, INotifyPropertyChanged
    {
        bool Selected { get; set; }
        int Id { get; }
        int AuftragId { get; }
        int GemarkungId { get; }
        string Flur { get; }
        string Flurstück { get; }
        /// <summary>
        /// AdresseId and FlurstücksinfoId are nullable, so a row need not reference either.
        /// </summary>
        int? AdresseId { get; }
        int? FlurstücksinfoId { get; }
        string Name { get; }
        string Gemarkungsschlüssel { get; }
    }


    public interface IAuftragGemarkungController
    {
        /// <summary>
        /// Returns a materialized array, while GetAuftragGemarkunden returns a plain IEnumerable.
        /// </summary>
        IAuftragGemarkung[] GetSelectedAuftragGemarkungen(IEnumerable<IAuftragGemarkung> auftragGemarkungen);
        IEnumerable<IAuftragGemarkung> GetAuftragGemarkunden(int auftragId);
        /// <summary>
        /// SelectAuftragGemarkungById and SelectAuftragGemarkungen share the same parameter list.
        /// </summary>
        void SelectAuftragGemarkungById(IEnumerable<IAuftragGemarkung> auftragGemarkungen, int[] auftragGemarkungIds);
        void SelectAuftragGemarkungen(IEnumerable<IAuftragGemarkung> auftragGemarkungen, int[] auftragGemarkungIds);
        int[] GetSelectedAuftragGemarkungenIds(IEnumerable<IAuftragGemarkung> auftragGemarkungen);
    }
}
