/*
 * Supplies the SQL that loads all Gemarkung entries of one order, together with the Gemarkung
 * display name and key, plus a writable bit selection column placed first.
 */
using VELVORA.Core.Contracts.Data;
using System.Collections.Generic;

namespace EvteRio.Data
{
    internal class AuftragGemarkungQuery : ISelectQuery
    {
        public int AuftragId { get; set; }

        public IEnumerable<object> Parameters { get; }

        public string Select
        {
            get
            {
                // AuftragId is inserted directly and defaults to 0. When Schlüssel is null, the
                // bracketed part becomes null and ISNULL drops it, so Name is "X (1234)" or just
                // "X".
                return $@"select cast(0 as bit) as auswahl, GBAuftragGemarkung.id,
gbauftraggemarkung.#Auftrag,
gbauftraggemarkung.#Gemarkung,
gbauftraggemarkung.Flur,
gbauftraggemarkung.Flurstück,
gbauftraggemarkung.#Adresse,
gbauftraggemarkung.#Flurstücksinfo,
GBGemarkung.Name + ISNULL(' ('+GBGemarkung.Schlüssel+')','') as Name,
GBGemarkung.Schlüssel as 'Gemarkungsschlüssel'
from GBAuftragGemarkung
inner join GBGemarkung on GBGemarkung.ID = GBAuftragGemarkung.#Gemarkung
where GBAuftragGemarkung.#Auftrag={AuftragId}";
            }
        }

        public string TableSelect { get; }
    }
}
