/*
 * Loads the order's Gemarkung rows through AuftragGemarkungQuery.
 */
using EvteRio.Contracts;
using EvteRio.Model;
using VELVORA.Core.Contracts.Data;
using VELVORA.Core.Data;

namespace EvteRio.Data
{
    internal class AuftragGemarkungRepository : DataRowItemRepository<AuftragGemarkung, IAuftragGemarkung>
    {
        public AuftragGemarkungRepository(IDbConnector connector, AuftragGemarkungQuery query) : base(connector, query)
        {
        }

        protected override void OnLoaded()
        {
            base.OnLoaded();
            // Column 0 is the auswahl bit from the query; making it writable lets the selection
            // flag be changed.
            DataTable.Columns[0].ReadOnly = false;
        }
    }
}
