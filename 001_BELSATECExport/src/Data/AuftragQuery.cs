/*
 * Supplies the SQL for all non-archived orders with type, company and responsible employee data,
 * led by a writable bit selection column.
 */
using VELVORA.Core.Contracts.Data;
using System.Collections.Generic;

namespace EvteRio.Data
{
    internal class AuftragQuery : ISelectQuery
    {
        public IEnumerable<object> Parameters { get; }

        /// <summary>
        /// Name appends "+Abschnitt" only when Abschnitt is set, e.g. "A17+2". The inner join omits
        /// orders without an order type, and the outer joins keep orders without an employee or
        /// company, whose columns are then null.
        /// </summary>
        public string Select => @"select cast(0 as bit) as auswahl, GBAuftrag.id,
GBAuftrag.Nummer+isnull('+'+cast(GBAuftrag.Abschnitt as varchar),'') as Name,
GBAuftrag.Lage,
GBAdresse.Firma,
GBAuftragsart.Name as 'Auftragsart',
GBAuftragsart.Kurzname as 'AuftragsartKurzname',
GBMitarbeiterUserdaten.*
from gbauftrag
inner join GBAuftragsart on GBAuftrag.#Auftragsart = GBAuftragsart.ID
left outer join GBMitarbeiterUserdaten on GBMitarbeiterUserdaten._#Mitarbeiter = GBAuftrag.#Mitarbeiter#verantwortlich
left outer join GBFirma on GBFirma.ID = GBAuftrag.#Firma
left outer join GBAdresse on GBAdresse.ID = GBFirma.#Adresse
where GBAuftrag.archiviert = 0
";

        public string TableSelect { get; }
    }
}
