/*
 * Registers this executable as an external program named "BELSATEC-Export", either in the database
 * or in the registry, by delegating to GEObüroExterneProgrammeManager.
 */
using VELVORA.Core.Contracts.Data;
using VELVORA.GEObüro.Data;
using System;
using System.Windows.Forms;

namespace EvteRio.Data
{
    internal class BelsatecExternesProgrammManager
    {
        public const string DisplayName = "BELSATEC-Export";
        /// <summary>
        /// Each placeholder is quoted so that a value containing spaces stays one argument.
        /// </summary>
        public const string CommandParameter = "\"$udl\" \"$userid\" \"$i\"";

        private GEObüroExterneProgrammeManager externeProgrammeManager;

        public BelsatecExternesProgrammManager(Lazy<IDbConnector> dbConnector)
        {
            externeProgrammeManager = new GEObüroExterneProgrammeManager(dbConnector);
        }

        /// <summary>
        /// Lets callers check for an existing entry before adding one to the database.
        /// </summary>
        public bool ExistBelsatecEintragInDatabase()
        {
            return externeProgrammeManager.ExistExternesProgrammInDatabase(DisplayName);
        }

        public void AddBelsatecItemToExterneProgrammeInDatabase()
        {
            externeProgrammeManager.AddExternesProgrammInDatabase(DisplayName, GetCommand(), CommandParameter);
        }

        public static string GetCommand()
        {
            // Path of the running executable, so the registered command starts this program.
            return Application.ExecutablePath;
        }

        public void AddBelsatecItemToExterneProgrammeInRegistry()
        {
            externeProgrammeManager.AddExternesProgrammInRegistry(DisplayName, GetCommand(), CommandParameter);
        }
    }
}
