/*
 * Loads Vorgänge for an Auftrag and a set of address ids, and reads or sets their Selected flags.
 * The selection methods change the passed items in place. The Get methods filter lazily, so their
 * results reflect the flags at the time they are enumerated.
 */
using DevExpress.Utils.Extensions;
using EvteRio.Contracts;
using EvteRio.Data;
using System.Collections.Generic;
using System.Linq;

namespace EvteRio.Controller
{
    internal class VorgangController : IVorgangController
    {
        private readonly VorgangRepository vorgangRepository;
        private readonly VorgangQuery vorgangQuery;

        public VorgangController(VorgangRepository vorgangRepository, VorgangQuery vorgangQuery)
        {
            this.vorgangRepository = vorgangRepository;
            this.vorgangQuery = vorgangQuery;
        }

        /// <summary>
        /// Every item is deselected first, so afterwards exactly the items with an id in vorgangIds
        /// are selected. No ids leaves nothing selected, and ids not in the list are ignored.
        /// </summary>
        public void SelectVorgänge(IEnumerable<IVorgang> vorgänge, params int[] vorgangIds)
        {
            DeselectVorgänge(vorgänge);
            SelectVorgängeById(vorgänge, vorgangIds);
        }

        private void SelectVorgängeById(IEnumerable<IVorgang> vorgänge, int[] vorgangIds)
        {
            IEnumerable<IVorgang> toSelectVorgänge = vorgänge.Where((v) => vorgangIds.Contains(v.VorgangId));
            foreach (IVorgang vorgang in toSelectVorgänge)
            {
                vorgang.Selected = true;
            }
        }

        public void DeselectVorgänge(IEnumerable<IVorgang> vorgänge)
        {
            vorgänge.ForEach((v) => v.Selected = false);
        }

        public IEnumerable<IVorgang> GetVorgänge(int auftragId, int[] adressIds)
        {
            // The filter values are set on the injected query before Load is called, and then the
            // repository's items are returned.
            vorgangQuery.AuftragId = auftragId;
            vorgangQuery.AdressIds = adressIds;
            vorgangRepository.Load();

            return vorgangRepository.GetItems();
        }

        private int[] GetSelectedVorgangIdsFrom(IEnumerable<IVorgang> vorgänge)
        {
            return GetSelectedVorgänge(vorgänge).Select((v) => v.VorgangId).ToArray();
        }

        public int[] GetSelectedVorgangIds(IEnumerable<IVorgang> vorgänge)
        {
            // Null gives an empty array, whereas GetSelectedVorgänge throws ArgumentNullException
            // from Where on a null sequence.
            if (vorgänge is null)
            {
                return new int[] { };
            }

            return GetSelectedVorgangIdsFrom(vorgänge);
        }

        public IEnumerable<IVorgang> GetSelectedVorgänge(IEnumerable<IVorgang> vorgänge)
        {
            return vorgänge.Where((v) => v.Selected);
        }
    }
}
