/*
 * Declares the Vorgang row and its controller contract. The controller returns Vorgänge for an
 * Auftrag id together with an array of address ids. It converts between Selected flags and int[]
 * id arrays and can deselect a whole list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

using VELVORA.Core.Contracts.Data;
using VELVORA.GEObüro.Contracts.DAL;

namespace EvteRio.Contracts
{
    public interface IVorgang : IDataRow , INotifyPropertyChanged
    {
        bool Selected { get; set; }
        int VorgangId { get; }
        int VorgangsartId { get; }
        /// <summary>
        /// AuftragId and AdresseId are nullable, while DokumentId is required.
        /// </summary>
        int? AuftragId { get; }
        int? AdresseId { get; }
        int DokumentId { get; }
        DateTime Datum { get; }
        string Bemerkung { get; }
        string Name { get; }
    }

    public interface IVorgangController
    {
        IEnumerable<IVorgang> GetSelectedVorgänge(IEnumerable<IVorgang> vorgänge);
        int[] GetSelectedVorgangIds(IEnumerable<IVorgang> vorgänge);
        /// <summary>
        /// Takes the address ids as int[], the same shape that IAdressController's id methods
        /// return.
        /// </summary>
        IEnumerable<IVorgang> GetVorgänge(int auftragId, int[] adressIds);
        void DeselectVorgänge(IEnumerable<IVorgang> vorgänge);
        void SelectVorgänge(IEnumerable<IVorgang> vorgänge, int[] vorgangIds);
    }
}
