/*
 * Loads addresses through AdressQuery into a DataTable via the base repository. It also reads
 * per-address contact data and per-order address-type short names with separate ad hoc SQL run
 * through the shared connector.
 */
using EvteRio.Contracts;
using EvteRio.Model;
using VELVORA.Core.Contracts.Data;
using VELVORA.Core.Data;
using Kommunikationsdaten = EvteRio.Model.Kommunikationsdaten;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Linq;

namespace EvteRio.Data
{
    internal class AdressRepository : DataRowItemRepository<Adresse, IAdresse>
    {
        public AdressRepository(IDbConnector connector, AdressQuery query) : base(connector, query)
        {
        }

        protected override void OnLoaded()
        {
            base.OnLoaded();
            // Column 0 is the auswahl flag from AdressQuery; clearing ReadOnly lets it be toggled
            // once loading is done.
            DataTable.Columns[0].ReadOnly = false;
        }

        public IKommunikationsdaten GetKommunikationsdaten(int adresseId)
        {
            // Keeps rows whose Typ is an int and whose Wert is a non-blank string, and files Typ 1
            // under key 0. For example, rows (1,"0123"), (0,"0456"), (3,"a@b") give key 0 →
            // ["0123","0456"] and key 3 → ["a@b"], each kept in Sortierung order.
            var kommunikationsdatenDictionary = GetDataTable(adresseId).Rows
                                           .Cast<DataRow>()
                                           .Where(row => row[0] is int && row[1] is string && !string.IsNullOrWhiteSpace(row[1] as string))
                                           .GroupBy(row => (int)row[0]==1 ? 0 : (int)row[0])
                                           .ToDictionary(g => g.Key, g => g.Select(s => s[1].ToString()).ToList());
            // Keys that are absent leave the list null, which becomes an empty array below. Typ
            // values other than 0 to 4 are dropped.
            kommunikationsdatenDictionary.TryGetValue(0, out List<string> telefonnummern);
            kommunikationsdatenDictionary.TryGetValue(2, out List<string> faxnummern);
            kommunikationsdatenDictionary.TryGetValue(3, out List<string> emails);
            kommunikationsdatenDictionary.TryGetValue(4, out List<string> webseiten);
            var kommunikationsdaten = new Kommunikationsdaten
            {
                Telefonnummern = telefonnummern?.ToArray() ?? Array.Empty<string>(),
                FaxNummern = faxnummern?.ToArray() ?? Array.Empty<string>(),
                EMails = emails?.ToArray() ?? Array.Empty<string>(),
                Webseiten = webseiten?.ToArray() ?? Array.Empty<string>()
            };
            return kommunikationsdaten;
        }

        private DataTable GetDataTable(int adresseId)
        {
            // Sorting by Sortierung fixes the order of numbers within each contact type.
            string sql = $"select Typ, Wert from GBAdresseKommunikation where #Adresse={adresseId} order by Sortierung";
            var dataTable = new DataTable();
            using(var adapter = connector.CreateDataAdapter(sql))
                adapter.Fill(dataTable);
            return dataTable;
        }

        /// <summary>
        /// This is an iterator, so the query runs only when the result is enumerated, and again on
        /// each enumeration. It yields one Kurzname per link row between the address and the order.
        /// </summary>
        public IEnumerable<string> GetAdresstypKurznamenFor(int adresseId, int auftragId)
        {
            string sql = $@"select GBAdresstyp.Kurzname
from GBAdresstyp
inner join GBAuftragAdresse
	on GBAuftragAdresse.#Adresstyp = GBAdresstyp.ID
where GBAuftragAdresse.#Auftrag={auftragId}
	and GBAuftragAdresse.#Adresse = {adresseId}";
            var dataTable = new DataTable();
            using(var adapter = connector.CreateDataAdapter(sql))
                adapter.Fill(dataTable);
            foreach (DataRow row in dataTable.Rows)
                yield return row[0].ToString();
        }
    }
}
