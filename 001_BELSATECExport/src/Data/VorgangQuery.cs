/*
 * Builds the SQL for the Vorgänge of one order, optionally adding Vorgänge without an order that
 * belong to given addresses.
 */
using VELVORA.Core.Contracts.Data;
using System.Collections.Generic;
using System.Linq;

namespace EvteRio.Data
{
    internal class VorgangQuery : ISelectQuery
    {
        public int AuftragId { get; set; }

        public int[] AdressIds { get; set; }

        public IEnumerable<object> Parameters { get; }

        public string Select => GetSelect();

        private string GetSelect()
        {
            // Null or empty AdressIds add no clause. Example: AuftragId 5 and AdressIds [3,3,7]
            // give "where (#Auftrag=5 or (#Auftrag is null AND #Adresse in (3,7)))".
            var adressenStatement = AdressIds?.Length > 0 ? $"or (#Auftrag is null AND #Adresse in ({string.Join(",", AdressIds.Distinct())}))" : string.Empty;
            // The inner join omits Vorgänge without a document, and Name joins document name and
            // type, treating nulls as empty.
            return $@"select cast(0 as bit) as auswahl, gbvorgang.#vorgangsart,
gbvorgang.id, gbvorgang.#Dokument,
gbvorgang.Datum, gbvorgang.Bemerkung,
gbvorgang.#auftrag, gbvorgang.#adresse,
ISNULL(GBDokument.Name,'') + ISNULL(GBDokument.Dokumenttyp,'') as Name
from gbvorgang
inner join GBDokument on GBDokument.ID = GBVorgang.#Dokument
where (#Auftrag={AuftragId} {adressenStatement})";
        }

        public string TableSelect { get; }
    }
}
