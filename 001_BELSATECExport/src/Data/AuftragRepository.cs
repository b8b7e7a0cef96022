/*
 * Loads orders and answers whether a given order has a Vorgang of the configured type. The
 * constructor also fills a static field naming the employee field that holds the approval number.
 */
using EvteRio.Contracts;
using EvteRio.Model;
using VELVORA.Core.Contracts.Data;
using VELVORA.Core.Data;
using System.Data.OleDb;

namespace EvteRio.Data
{
    internal class AuftragRepository : DataRowItemRepository<Auftrag, IAuftrag>
    {
        private readonly string fordertFfmVorgangsartKurzname;
        /// <summary>
        /// Static, so every constructed repository overwrites it and the last value applies to all
        /// readers.
        /// </summary>
        public static string ZusätzlichesMitarbeiterfeldZulassungsnummer;

        public AuftragRepository(IDbConnector connector, AuftragQuery query, Parameter parameter) : base(connector, query)
        {
            // The default "FFM" applies when the parameter is null.
            fordertFfmVorgangsartKurzname = parameter.VorgangsartKurznameFFM??"FFM";
            ZusätzlichesMitarbeiterfeldZulassungsnummer = parameter.ZusätzlichesMitarbeiterfeldZulassungsnummer??"Zulassungsnummer";
        }

        protected override void OnLoaded()
        {
            base.OnLoaded();
            DataTable.Columns[0].ReadOnly = false;
        }

        public bool GetVermessungsstelleFordertFFM(int auftragId)
        {
            // Doubling single quotes keeps the configured short name inside the SQL string
            // literal.
            var kurzname = fordertFfmVorgangsartKurzname.Replace("'", "''");
            string sql = $@"select GBVorgang.ID
from GBVorgang
inner join GBVorgangsart on GBVorgang.#Vorgangsart = GBVorgangsart.ID
where GBVorgang.#Auftrag = {auftragId} AND GBVorgangsart.Kurzname = '{kurzname}'";
            // A non-null scalar means at least one matching Vorgang exists for the order.
            return connector.ExecuteScalar<int?>(sql) != null;
        }
    }
}
