/*
 * Derives the export roles of an address within one order from its flags and from the address
 * types stored for that address and order.
 */
using GEOSOFT.GEORG.Creator;
using EvteRio.Contracts;
using System;
using System.Collections.Generic;
using System.Linq;

namespace EvteRio.Data
{
    internal class BelsatecManager
    {
        private readonly AdressRepository adressRepository;
        private readonly Parameter parameter;

        public BelsatecManager(AdressRepository adressRepository, Parameter parameter)
        {
            this.adressRepository = adressRepository;
            this.parameter = parameter;
        }

        public eBELSATECAdresseFunktion[] GetFunktionenFrom(IAdresse adresse, int auftragId)
        {
            // The order is Kostenträger, then Fortführungsmitteilung, then roles from address
            // types in query order.
            var funktions = new List<eBELSATECAdresseFunktion>();
            if (adresse.IsKostenträger)
                funktions.Add(eBELSATECAdresseFunktion.Kostenträger);
            if(adresse.FürFortführungsMitteilung)
                funktions.Add(eBELSATECAdresseFunktion.Fortführungsmitteilung);
            foreach (var adresstyp in adressRepository.GetAdresstypKurznamenFor(adresse.AdresseId, auftragId))
            {
                var funktion = GetFunktionFrom(adresstyp);
                // Unknown types are skipped and duplicates are dropped, so two types that both
                // match the owner name add Eigentümer once.
                if (funktion != null && !funktions.Contains(funktion.Value))
                    funktions.Add(funktion.Value);
            }
            // Never returns an empty array: an address without any role gets the single value
            // ohne.
            if(funktions.Count==0)
                funktions.Add(eBELSATECAdresseFunktion.ohne);
            return funktions.ToArray();
        }

        private eBELSATECAdresseFunktion? GetFunktionFrom(string adresstypKurzname)
        {
            // Comparison ignores case, and the first matching parameter wins if two are configured
            // with the same name.
            if (adresstypKurzname.Equals(parameter.AdresstypNameEigentümer, StringComparison.OrdinalIgnoreCase))
                return eBELSATECAdresseFunktion.Eigentümer;
            if (adresstypKurzname.Equals(parameter.AdresstypNameNotar, StringComparison.OrdinalIgnoreCase))
                return eBELSATECAdresseFunktion.Notar;
            if (adresstypKurzname.Equals(parameter.AdresstypNameSonstigeBeteiligter, StringComparison.OrdinalIgnoreCase))
                return eBELSATECAdresseFunktion.SonstigeBeteiligter;
            if (adresstypKurzname.Equals(parameter.AdresstypNameAntragssteller, StringComparison.OrdinalIgnoreCase))
                return eBELSATECAdresseFunktion.Antragssteller;
            return null;
        }
    }
}
