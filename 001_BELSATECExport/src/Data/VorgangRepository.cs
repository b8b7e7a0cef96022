/*
 * Loads the Vorgänge selected by VorgangQuery.
 */
using EvteRio.Contracts;
using EvteRio.Model;
using VELVORA.Core.Contracts.Data;
using VELVORA.Core.Data;

namespace EvteRio.Data
{
    internal class VorgangRepository : DataRowItemRepository<Vorgang, IVorgang>
    {
        public VorgangRepository(IDbConnector connector, VorgangQuery query) : base(connector, query)
        {
        }

        protected override void OnLoaded()
        {
            base.OnLoaded();
            // Column 0 is the auswahl bit, which is made writable so it can be toggled.
            DataTable.Columns[0].ReadOnly = false;
        }
    }
}
