/*
 * Loads the addresses of one order and reads or sets three yes/no flags on address lists by ID.
 * GetAdressenBy writes the order ID to the query object before the repository loads, so the load
 * depends on that order of steps. The three Set/Select methods overwrite their flag on every
 * address: addresses whose ID is listed get true, and all others get false.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using DevExpress.Utils.Extensions;
using EvteRio.Contracts;
using EvteRio.Data;
using EvteRio.Model;

namespace EvteRio.Controller
{
    internal class AdressController : IAdressController
    {
        private readonly AdressRepository adressRepository;
        private readonly AdressQuery adressQuery;

        public IKommunikationsdaten GetKommunikationsdaten(int adresseId) => adressRepository.GetKommunikationsdaten(adresseId);

        /// <summary>
        /// Returns IDs in list order and keeps duplicates; the Kostenträger and Ffm variants below
        /// filter the same way on their own flag.
        /// </summary>
        public int[] GetSelectedAdressIds(IEnumerable<IAdresse> adressen) => adressen
            .Where(adresse => adresse.Selected)
            .Select(adresse => adresse.AdresseId)
            .ToArray();

        public int[] GetKostenträgerAdressIds(IEnumerable<IAdresse> adressen) => adressen
            .Where(adresse => adresse.IsKostenträger)
            .Select(adresse => adresse.AdresseId)
            .ToArray();

        public int[] GetFfmAdressIds(IEnumerable<IAdresse> adressen) => adressen
            .Where(adresse => adresse.FürFortführungsMitteilung)
            .Select(adresse => adresse.AdresseId)
            .ToArray();

        /// <summary>
        /// Replaces the selection rather than adding to it. With IDs {3}, address 3 becomes
        /// selected and every other address is cleared; a call with no IDs clears all of them.
        /// </summary>
        public void SelectAdressen(IEnumerable<IAdresse> adressen, params int[] adressIds) => adressen
            .ForEach(a => a.Selected = adressIds.Contains(a.AdresseId));

        public void SetAdressenKostenträger(IEnumerable<IAdresse> adressen, params int[] adressIds) => adressen
            .ForEach(a => a.IsKostenträger = adressIds.Contains(a.AdresseId));

        public void SetAdressenFfm(IEnumerable<IAdresse> adressen, params int[] adressIds) => adressen
            .ForEach(a => a.FürFortführungsMitteilung = adressIds.Contains(a.AdresseId));

        public AdressController(AdressRepository adressRepository, AdressQuery adressQuery)
        {
            this.adressRepository = adressRepository;
            this.adressQuery = adressQuery;
        }

        /// <summary>
        /// AuftragId is set on the query before Load so that the items returned afterwards belong
        /// to that order.
        /// </summary>
        public BindingList<IAdresse> GetAdressenBy(int auftragId)
        {
            adressQuery.AuftragId = auftragId;
            adressRepository.Load();
            return adressRepository.GetItems();
        }

        /// <summary>
        /// Keeps one selected address per AdresseId, the first in input order; two selected entries
        /// with ID 5 yield a single entry.
        /// </summary>
        public IEnumerable<IAdresse> GetDistinctSelectedAdressen(IEnumerable<IAdresse> adressen)
        {
            return adressen
                .Where(adresse => adresse.Selected)
                .GroupBy(adresse => adresse.AdresseId)
                .Select(groups => groups.First());
        }
    }
}
