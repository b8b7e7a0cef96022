/*
 * Maps order data to export values: it turns an order type short name into an export type name and
 * falls back to a standard approval number.
 */
using System.Collections.Generic;

namespace EvteRio.Data
{
    public class AuftragManager
    {
        private readonly Parameter parameter;
        private readonly Dictionary<string, string> auftragsartDictionary;

        public AuftragManager(Parameter parameter)
        {
            this.parameter = parameter;
            // Each key comes from Parameter; Add throws if two of them are equal or null.
            auftragsartDictionary = new Dictionary<string, string>();
            auftragsartDictionary.Add(this.parameter.AuftragsartKurznameTeilung, "Teilung");
            auftragsartDictionary.Add(this.parameter.AuftragsartKurznameGebäudeeinmessung, "Gebäudeeinmessung");
            auftragsartDictionary.Add(this.parameter.AuftragsartKurznameGrenzvermessung, "Grenzvermessung");
            auftragsartDictionary.Add(this.parameter.AuftragsartKurznameLanggestreckteAnlage, "langestreckte Anlage");
        }

        public string GetZulassungsnummer(string auftragZulassungsnummer)
        {
            // Null, empty or whitespace-only numbers are replaced by the configured standard.
            if (string.IsNullOrWhiteSpace(auftragZulassungsnummer))
                return parameter.StandardZulassungsnummer;
            return auftragZulassungsnummer;
        }

        public string GetAuftragsart(string auftragsartKurzname, string geobüroAuftragsart)
        {
            // An unmatched short name leaves the value null, so the order type's own name is
            // returned; a null short name makes TryGetValue throw.
            auftragsartDictionary.TryGetValue(auftragsartKurzname, out var belsatecAuftragsart);
            return belsatecAuftragsart ?? geobüroAuftragsart;
        }
    }
}
