/*
 * Loads orders through a repository and controls which order in a list is marked selected.
 * TrySelectAuftrag clears every existing selection before it marks the requested order, so at most
 * one order is selected after the call. GetAufträge reloads the repository on each call before it
 * returns the items.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using DevExpress.Utils.Extensions;
using EvteRio.Contracts;
using EvteRio.Data;
using EvteRio.Model;

namespace EvteRio.Controller
{
    internal class AuftragController : IAuftragController
    {
        private readonly AuftragRepository auftragRepository;

        /// <summary>
        /// Gives the ID of the first selected order, or null when the list is null or nothing is
        /// selected.
        /// </summary>
        public int? GetSelectedAuftragIdFrom(IEnumerable<IAuftrag> aufträge)
        {
            var ausgewählterAuftrag = aufträge?.FirstOrDefault(a => a.Selected);
            return ausgewählterAuftrag?.AuftragId;
        }

        /// <summary>
        /// Clears the selection even when the ID is null or not found, so a false result leaves
        /// nothing selected. The match must be the concrete Auftrag type; otherwise the as-cast
        /// yields null and the method returns false.
        /// </summary>
        public bool TrySelectAuftrag(IEnumerable<IAuftrag> aufträge, int? auftragId, out IAuftrag auftrag)
        {
            auftrag = null;

            if (aufträge is null)
                return false;

            DeselectAll(aufträge);

            if (auftragId.HasValue)
            {
                var gefunden = aufträge.FirstOrDefault(a => a.AuftragId == auftragId.Value) as Auftrag;

                if (gefunden != null)
                {
                    gefunden.Selected = true;
                    auftrag = gefunden;
                    return true;
                }
            }

            return false;
        }

        private static void DeselectAll(IEnumerable<IAuftrag> aufträge)
            => aufträge.Where(a => a.Selected).ForEach(a => a.Selected = false);

        public AuftragController(
            AuftragRepository auftragRepository)
        {
            this.auftragRepository = auftragRepository;
        }

        public void Load()
        {
            auftragRepository.Load();
        }

        /// <summary>
        /// Each call reloads the repository first, so the list returned reflects the latest load.
        /// </summary>
        public BindingList<IAuftrag> GetAufträge()
        {
            Load();
            return this.auftragRepository.GetItems();
        }

        public bool GetVermessungsstelleFordertFFM(int auftragId) => this.auftragRepository.GetVermessungsstelleFordertFFM(auftragId);
    }
}
