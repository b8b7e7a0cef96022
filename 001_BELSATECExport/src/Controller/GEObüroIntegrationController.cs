/*
 * Registers the export as an external program in the host application, then ends the process.
 */
using EvteRio.Contracts;
using EvteRio.Data;
using EvteRio.IO;
using VELVORA.Core.Contracts;
using System;

namespace EvteRio.Controller
{
    class GEObüroIntegrationController : IGEObüroIntegrationController
    {
        private readonly Lazy<BelsatecExternesProgrammManager> externeProgrammeManager;
        private readonly Lazy<IUserCommunicator> userCommunicator;
        private readonly CommandLineParameter commandLineParameter;

        /// <summary>
        /// Both Lazy wrappers are only created when first used, so the manager is never built when
        /// IsIntegrated short-circuits.
        /// </summary>
        public GEObüroIntegrationController(Lazy<BelsatecExternesProgrammManager> externeProgrammeManager, Lazy<IUserCommunicator> userCommunicator, CommandLineParameter commandLineParameter)
        {
            this.commandLineParameter = commandLineParameter;
            this.externeProgrammeManager = externeProgrammeManager;
            this.userCommunicator = userCommunicator;
        }

        /// <summary>
        /// The registration goes to the database when command-line parameters exist, and to the
        /// registry otherwise. The user is then informed, and the process exits with code 0, so
        /// nothing after this call runs once registration happens.
        /// </summary>
        public void AddToExterneProgramme()
        {
            if (!IsIntegrated())
            {
                if (commandLineParameter.ExistParameter())
                {
                    externeProgrammeManager.Value.AddBelsatecItemToExterneProgrammeInDatabase();
                }
                else
                {
                    externeProgrammeManager.Value.AddBelsatecItemToExterneProgrammeInRegistry();
                }

                userCommunicator.Value.Info("BELSATEC-Export integrieren", "Integration erfolgreich!\nBeim nächsten Start von GEObüro steht der Export im Menü \"Externe Programme\" zur Verfügung.");
                Environment.Exit(0);
            }
        }
        public bool IsIntegrated()
        {
            // Without command-line parameters this is always false, so the registry branch in
            // AddToExterneProgramme runs on every call in that case.
            return commandLineParameter.ExistParameter() && externeProgrammeManager.Value.ExistBelsatecEintragInDatabase();
        }
    }
}
