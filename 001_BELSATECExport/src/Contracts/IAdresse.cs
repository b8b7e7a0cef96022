/*
 * Declares the address row that the wizard shows and the controller contract that works on lists
 * of such rows. The controller returns the addresses for an Auftrag id as a BindingList and reads
 * its Kommunikationsdaten by address id. It also moves three flags between row objects and plain
 * int[] id arrays: Selected, IsKostenträger and FürFortführungsMitteilung.
 */
using System.Collections.Generic;
using System.ComponentModel;

using VELVORA.Core.Contracts.Data;

namespace EvteRio.Contracts
{
    public interface IAdresse : IDataRow, INotifyPropertyChanged
    {
        /// <summary>
        /// Selected is writable through the interface, unlike the data fields, and
        /// INotifyPropertyChanged lets a bound list observe its changes.
        /// </summary>
        bool Selected { get; set; }
        int AdresseId { get; }
        string Name { get; }
        string Firma { get; }
        string AkademischerTitel1 { get; }
        string Vorname1 { get; }
        string Nachname1 { get; }
        string AkademischerTitel2 { get; }
        string Vorname2 { get; }
        string Nachname2 { get; }
        string Abteilung { get; }
        string Straße { get; }
        string Hausnummer { get; }
        string Postleitzahl { get; }
        string Ort { get; }
        string Adelstitel1 { get; }
        string Adelstitel2 { get; }
        /// <summary>
        /// Anrede1Id is nullable, so an address may have no first Anrede.
        /// </summary>
        int? Anrede1Id { get; }
        string Anrede1 { get; }
        int? Anrede2Id { get; }
        string Anrede2 { get; }
        /// <summary>
        /// IsKostenträger and FürFortführungsMitteilung are settable per row, and
        /// SetAdressenKostenträger and SetAdressenFfm take id arrays for them.
        /// </summary>
        bool IsKostenträger { get; set; }
        bool FürFortführungsMitteilung { get; set; }
    }

    public interface IAdressController
    {
        IEnumerable<IAdresse> GetDistinctSelectedAdressen(IEnumerable<IAdresse> adressen);
        BindingList<IAdresse> GetAdressenBy(int auftragId);
        void SetAdressenFfm(IEnumerable<IAdresse> adressen, int[] adressIds);
        void SetAdressenKostenträger(IEnumerable<IAdresse> adressen, int[] adressIds);
        void SelectAdressen(IEnumerable<IAdresse> adressen, int[] adressIds);
        /// <summary>
        /// Each Get*AdressIds method returns an int[] of the same shape that the matching Set or
        /// Select method accepts.
        /// </summary>
        int[] GetFfmAdressIds(IEnumerable<IAdresse> adressen);
        int[] GetKostenträgerAdressIds(IEnumerable<IAdresse> adressen);
        int[] GetSelectedAdressIds(IEnumerable<IAdresse> adressen);
        IKommunikationsdaten GetKommunikationsdaten(int adresseId);
    }
}
