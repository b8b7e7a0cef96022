/*
 * Test helpers. Each test gets its own folder under the temp path and a fresh SQLite demo database
 * built there from the geobuero script beside the test binaries. The program's Autofac container
 * is built on that database with user 1, optional Auftrag ids and the settings read from the
 * export's app.config. OnAdressen moves a view model one step on from the Auftrag page, and
 * RecordingCommunicator keeps the texts the program would show.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Autofac;
using EvteRio;
using EvteRio.Controller;
using EvteRio.Enums;
using Mono.Data.Sqlite;
using VELVORA.Core.Contracts;

namespace BELSATEC.Tests
{
    // A copy of the demo database from stubs/geobuero, and the export started on it through the program's own wiring.
    internal static class Demo
    {
        private static string OutputFolder => AppDomain.CurrentDomain.BaseDirectory;

        public static string NewFolder()
        {
            // The GUID in N format is 32 hex digits without hyphens, so every call gives a new,
            // empty folder and tests share no files.
            var folder = Path.Combine(Path.GetTempPath(), "belsatec-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        public static string CreateDatabase()
        {
            var folder = NewFolder();
            var source = Path.Combine(OutputFolder, "geobuero");
            var udl = Path.Combine(folder, "GEObuero.udl");
            // UdlDbConnector resolves the UDL's Data Source against the UDL's own folder, so a
            // relative name in this copy finds the database created beside it.
            File.Copy(Path.Combine(source, "GEObuero.udl"), udl);
            using (var connection = new SqliteConnection("Data Source=" + Path.Combine(folder, "GEObuero.db")))
            {
                connection.Open();
                using var command = new SqliteCommand(File.ReadAllText(Path.Combine(source, "geobuero.sql")), connection);
                command.ExecuteNonQuery();
            }
            return udl;
        }

        public static NameValueCollection Settings()
        {
            var settings = new NameValueCollection();
            // Every add element anywhere in the file is read, not only those of one section.
            foreach (var setting in XDocument.Load(Path.Combine(OutputFolder, "BELSATEC-Export.App.config")).Descendants("add"))
                settings.Add((string)setting.Attribute("key"), (string)setting.Attribute("value"));
            return settings;
        }

        /// <summary>
        /// Arguments go UDL, user id, then any Auftrag ids, the order in which CommandLineParameter
        /// reads them.
        /// </summary>
        public static IContainer Start(params string[] auftragId) =>
            Program.BuildContainer(new[] { CreateDatabase(), "1" }.Concat(auftragId).ToArray(), Settings());

        public static MainViewModel OnAdressen(IContainer container, int auftragId)
        {
            var viewModel = container.Resolve<MainViewModel>();
            viewModel.CurrentPage = WizardPage.Auftrag;
            viewModel.Aufträge.Single(a => a.AuftragId == auftragId).Selected = true;
            viewModel.NextCommand.Execute();
            return viewModel;
        }

        public static string WriteFile(string folder, string name, string content)
        {
            var path = Path.Combine(folder, name);
            File.WriteAllText(path, content);
            return path;
        }
    }

    internal class RecordingCommunicator : IUserCommunicator
    {
        public List<string> Messages { get; } = new List<string>();

        public void Info(string title, string text) => Messages.Add(text);

        /// <summary>
        /// A null exception adds nothing after the text but a trailing space.
        /// </summary>
        public void Error(string title, string text, Exception exception) => Messages.Add(title + ": " + text + " " + exception?.Message);
    }
}
