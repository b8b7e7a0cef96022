/*
 * Loads the Gemarkungen of an order and keeps track of which of them are selected.
 * SelectAuftragGemarkungen replaces the selection: it first clears every flag, then sets the flag
 * on items whose Id is listed. Loading writes the order ID to the shared query object before the
 * repository loads, and the items are read back afterwards.
 */
using System.Collections.Generic;
using System.Linq;
using DevExpress.Utils.Extensions;
using EvteRio.Contracts;
using EvteRio.Data;
using EvteRio.Model;

namespace EvteRio.Controller
{
    internal class AuftragGemarkungController : IAuftragGemarkungController
    {
        private readonly AuftragGemarkungRepository auftragGemarkungRepository;
        private readonly AuftragGemarkungQuery auftragGemarkungQuery;

        /// <summary>
        /// Both getters share one Where filter; ToArray takes a snapshot, so the result does not
        /// follow later flag changes.
        /// </summary>
        public int[] GetSelectedAuftragGemarkungenIds(IEnumerable<IAuftragGemarkung> auftragGemarkungen) =>
            GetSelectedAuftragGemarkungenQueryable(auftragGemarkungen)
                .Select(g => g.Id)
                .ToArray();

        public IAuftragGemarkung[] GetSelectedAuftragGemarkungen(IEnumerable<IAuftragGemarkung> auftragGemarkungen) => 
            GetSelectedAuftragGemarkungenQueryable(auftragGemarkungen)
                .ToArray();

        private IEnumerable<IAuftragGemarkung> GetSelectedAuftragGemarkungenQueryable(
            IEnumerable<IAuftragGemarkung> auftragGemarkungen) =>
            auftragGemarkungen.Where(g => g.Selected);

        /// <summary>
        /// With items 1 to 4 and IDs {2, 4}, only 2 and 4 end up selected; IDs that match no item
        /// are ignored.
        /// </summary>
        public void SelectAuftragGemarkungen(IEnumerable<IAuftragGemarkung> auftragGemarkungen, params int[] auftragGemarkungIds)
        {
            DeselectAuftragGemarkungen(auftragGemarkungen);
            SelectAuftragGemarkungById(auftragGemarkungen, auftragGemarkungIds);
        }

        private void DeselectAuftragGemarkungen(IEnumerable<IAuftragGemarkung> auftragGemarkungen) =>
            auftragGemarkungen.ForEach(g => g.Selected = false);

        /// <summary>
        /// Only adds to the selection: called on its own, it leaves items that are already selected
        /// still selected.
        /// </summary>
        public void SelectAuftragGemarkungById(
            IEnumerable<IAuftragGemarkung> auftragGemarkungen,
            int[] auftragGemarkungIds)
        {
            // The filter is lazy and runs while the loop sets the flags.
            var filtered = auftragGemarkungen.Where(g => auftragGemarkungIds.Contains(g.Id));

            foreach (var f in filtered)
                f.Selected = true;
        }

        public AuftragGemarkungController(
            AuftragGemarkungRepository auftragGemarkungRepository,
            AuftragGemarkungQuery auftragGemarkungQuery)
        {
            this.auftragGemarkungRepository = auftragGemarkungRepository;
            this.auftragGemarkungQuery = auftragGemarkungQuery;
        }

        /// <summary>
        /// The query's AuftragId must be set before Load, or the repository loads for whatever
        /// order was set last.
        /// </summary>
        public IEnumerable<IAuftragGemarkung> GetAuftragGemarkunden(int auftragId)
        {
            auftragGemarkungQuery.AuftragId = auftragId;
            auftragGemarkungRepository.Load();

            return auftragGemarkungRepository.GetItems();
        }
    }
}
