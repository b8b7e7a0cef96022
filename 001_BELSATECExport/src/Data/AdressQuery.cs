/*
 * Supplies the SQL that lists the addresses linked to the order in AuftragId. When that order has
 * a non-null Abschnitt, it also lists the addresses linked to its Hauptauftrag. Each row starts
 * with a bit column auswahl set to 0, followed by a display name, academic and noble titles from
 * two joins on GBTitel, and the postal fields.
 */
using VELVORA.Core.Contracts.Data;
using System.Collections.Generic;

namespace EvteRio.Data
{
    internal class AdressQuery : ISelectQuery
    {
        /// <summary>
        /// Interpolated into the SQL each time Select is read, so it must be set before the query
        /// text is taken.
        /// </summary>
        public int AuftragId { get; set; }

        public IEnumerable<object> Parameters { get; }

        public string Select
        {
            get
            {
                // Name is "Nachname, Vorname" and falls back to Firma when both are empty. For
                // example, Nachname "Meier" with Vorname NULL gives "Meier", and both NULL gives
                // Firma. The DISTINCT subquery folds several links of one address to the same
                // order into one row.
                return $@"select cast(0 as bit) as auswahl, gbadresse.id,
ISNULL(NULLIF(ISNULL(GBAdresse.Nachname,'') + ISNULL(', ' + GBAdresse.Vorname,''), ''), GBAdresse.Firma) as Name,
GBAdresse.Firma,
ISNULL(Titel1.akademischer_Titel,Titel1.Name) as AkademischerTitel1,
Titel1.Adelstitel as Adelstitel1,
GBAdresse.Vorname as Vorname1,
GBAdresse.Nachname as Nachname1,
ISNULL(Titel2.akademischer_Titel,Titel2.Name) as AkademischerTitel2,
Titel2.Adelstitel as Adelstitel2,
GBAdresse.Vorname2,
GBAdresse.Nachname2,
GBAdresse.Abteilung,
GBAdresse.Strasse,
GBAdresse.Hausnr as Hausnummer,
GBAdresse.PLZ as Postleitzahl,
GBAdresse.Ort,
GBAdresse.#PAnrede,
GBAdresse.#PAnrede#PAnrede2
from gbadresse
left outer join GBTitel as Titel1 on Titel1.ID = GBAdresse.#Titel
left outer join GBTitel as Titel2 on Titel2.ID = GBAdresse.#Titel#Titel2
left outer join GBAuftrag on GBAuftrag.ID = {AuftragId}
inner join (select DISTINCT GBAuftragAdresse.#Adresse, GBAuftragAdresse.#Auftrag from GBAuftragAdresse) auftragAdresse
	on auftragAdresse.#Adresse = GBAdresse.ID
where auftragAdresse.#Auftrag={AuftragId} OR (GBAuftrag.Abschnitt IS NOT NULL AND auftragAdresse.#Auftrag=GBAuftrag.#Auftrag#Hauptauftrag)
";
            }
        }

        public string TableSelect { get; }
    }
}
