/*
 * Tests for the viewer that build real .belsatec files from in-memory ZIP archives and then open
 * them through the controller, the view model and the Belsatec class. They check the window title,
 * the listed carried files and their sizes, saving, unpacking, drag-and-drop, mail creation,
 * file-type registration, error reporting and the property-grid descriptors. Every test that needs
 * a file writes it into its own new folder. The mail and registry tests change state outside the
 * test, namely the shared mail folder and the current user's registry.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using BelsatecViewer;
using BelsatecViewer.Controller;
using GEOSOFT.GEORG.Creator;
using Microsoft.Win32;
using VELVORA.Core;
using VELVORA.GEObüro.Forms.Mail;
using Xunit;

namespace BELSATEC.Tests
{
    public class ViewerTests
    {
        /// <summary>
        /// Builds a ZIP in memory from name and content pairs, with one entry per pair.
        /// </summary>
        private static byte[] Zip(params (string Name, string Content)[] entries)
        {
            using var memory = new MemoryStream();
            // The archive is opened with leaveOpen set to true and is disposed before ToArray.
            // Disposing it writes the central directory, and leaving the stream open keeps the
            // buffer readable afterwards.
            using (var zip = new ZipArchive(memory, ZipArchiveMode.Create, true))
                foreach (var (name, content) in entries)
                {
                    // Each writer is disposed within its own loop pass, so every entry is closed
                    // before the next one is created. Create mode allows only one entry to be open
                    // at a time.
                    using var writer = new StreamWriter(zip.CreateEntry(name).Open());
                    // StreamWriter writes UTF-8 without a BOM by default, so "Riss" becomes
                    // exactly 4 bytes.
                    writer.Write(content);
                }
            return memory.ToArray();
        }

        /// <summary>
        /// Saves a BELSATECData with fixed order and parcel values and the given carried files, and
        /// returns the path of the new file.
        /// </summary>
        private static string WriteBelsatec(params (string Name, string Content)[] entries)
        {
            var data = new BELSATECData
            {
                Auftragsnummer = "2024-001",
                VermessungssstelleFordertFFM = true,
                Vermessungsstelle = { Bezeichnung = "Vermessungsbüro Muster GmbH" },
                ZIPDatei = Zip(entries),
            };
            data.Flurstuecke.Add(new BELSATECFlurstueck { ALKISKennzeichen = "051234001000120004__" });
            var path = Path.Combine(Demo.NewFolder(), "ÖbVI-1234_2024-001.belsatec");
            data.Speichern(path, "5.7.0.0");
            return path;
        }

        /// <summary>
        /// A null communicator is replaced by a fresh RecordingCommunicator. The Lazy only creates
        /// it on first use.
        /// </summary>
        private static MainViewController Controller(string path, RecordingCommunicator communicator = null) =>
            new MainViewController(path, new BelsatecDefaultAppChanger(new DefaultAppChanger()), new Lazy<VELVORA.Core.Contracts.IUserCommunicator>(() => communicator ?? new RecordingCommunicator()), new BelsatecContentFileManager());

        [Fact]
        public void Load_ShowsDataCarriedFilesAndTitle()
        {
            // The 2048 'x' characters give a 2048-byte entry, which the view model shows as "2
            // KB", while "Riss" is shown as "4 Bytes".
            var viewModel = new MainViewModel(Controller(WriteBelsatec(("Riss.txt", "Riss"), ("Plan.pdf", new string('x', 2048)))), new FileSelection());

            Assert.Equal("ÖbVI-1234_2024-001.belsatec - BELSATEC Viewer", viewModel.BelsatecTitle);
            Assert.Equal(("2024-001", "051234001000120004__"), (viewModel.Data.Auftragsnummer, viewModel.Data.Flurstuecke.Single().ALKISKennzeichen));
            Assert.Equal(new[] { ("Riss.txt", ".txt", "4 Bytes"), ("Plan.pdf", ".pdf", "2 KB") }, viewModel.Files.Select(f => (f.Name, f.Extension, f.Size)));
            // Without a path, the title falls back to the bare application name.
            Assert.Equal("BELSATEC Viewer", new MainViewModel(Controller(null), new FileSelection()).BelsatecTitle);
        }

        [Fact]
        public void CarriedFiles_AreSavedAndUnpackedWithTheirBytes()
        {
            var controller = Controller(WriteBelsatec(("Riss.txt", "Riss"), ("Plan.pdf", "Plan")));
            var target = Path.Combine(Demo.NewFolder(), "Kopie.pdf");

            // SaveContentFile returns the path it wrote to, and here that equals the requested
            // target.
            Assert.Equal(target, controller.SaveContentFile("Plan.pdf", target));
            Assert.Equal("Plan", File.ReadAllText(target));
            var unpacked = new BelsatecContentFileManager().ExtractContentFile(controller.Data, "Riss.txt");
            Assert.Equal(("Riss.txt", "Riss"), (Path.GetFileName(unpacked), File.ReadAllText(unpacked)));
            // Dropping every carried file yields paths whose contents come back in archive order.
            var dropped = new MainViewModel(controller, new FileSelection()).GetDropFilePaths(controller.ContentFiles.ToArray());
            Assert.Equal(new[] { "Riss", "Plan" }, dropped.Select(File.ReadAllText));
        }

        [Fact]
        public void SendAsMail_LeavesAMailWithTheCarriedFileAttached()
        {
            var controller = Controller(WriteBelsatec(("Riss.txt", "Riss"), ("Plan.pdf", "Plan")));
            Directory.CreateDirectory(MailSender.MailFolder);
            // Files already in the mail folder are recorded first, so that only the mail created
            // by this test is picked out afterwards.
            var before = Directory.GetFiles(MailSender.MailFolder);

            controller.SendAsMail("Plan.pdf");

            var mail = File.ReadAllText(Assert.Single(Directory.GetFiles(MailSender.MailFolder).Except(before)));
            // The text is split at the attachment header for Plan.pdf, and everything after its
            // blank line is the attachment body.
            var attachment = mail.Split(new[] { "filename=\"Plan.pdf\"\r\n\r\n" }, StringSplitOptions.None)[1];
            // The Base64 body runs until the next "\r\n--" boundary and must decode back to
            // "Plan".
            Assert.Equal("Plan", Encoding.UTF8.GetString(Convert.FromBase64String(attachment.Substring(0, attachment.IndexOf("\r\n--", StringComparison.Ordinal)))));
        }

        [Fact]
        public void SetDefaultApp_RegistersBelsatecFilesForTheViewer()
        {
            // Any existing .belsatec association is removed first, and passing false means no
            // error is raised if none exists.
            Registry.CurrentUser.DeleteSubKeyTree(@"Software\Classes\.belsatec", false);
            var communicator = new RecordingCommunicator();

            Controller(null, communicator).SetBELSATECDefaultApp();

            // The extension key's default value names the ProgID whose open command is checked
            // next.
            var progId = (string)Registry.CurrentUser.OpenSubKey(@"Software\Classes\.belsatec").GetValue(string.Empty);
            var command = Registry.CurrentUser.OpenSubKey($@"Software\Classes\{progId}\shell\open\command").GetValue(string.Empty);
            // The open command quotes the assembly path, followed by "%1" as the placeholder for
            // the file being opened.
            Assert.Equal($"\"{typeof(MainViewController).Assembly.Location}\" \"%1\"", command);
            Assert.EndsWith("als Standard-App festgelegt.", Assert.Single(communicator.Messages));
        }

        [Fact]
        public void AnEntryOutsideTheUnpackFolder_IsRefused()
        {
            // The entry name climbs two levels above any unpack folder.
            var data = new BELSATECData { ZIPDatei = Zip(("../../boese.txt", "x")) };

            Assert.Throws<InvalidDataException>(() => new BelsatecContentFileManager().ExtractContentFile(data, "../../boese.txt"));
        }

        [Fact]
        public void ABrokenFile_ReachesTheErrorMessage()
        {
            // The file contains plain text rather than saved BELSATEC data.
            var path = Demo.WriteFile(Demo.NewFolder(), "kaputt.belsatec", "keine BELSATEC-Datei");
            var communicator = new RecordingCommunicator();

            var controller = Controller(path, communicator);

            // A failed load leaves Data null and produces exactly one message to the user.
            Assert.Null(controller.Data);
            Assert.StartsWith("BELSATEC Viewer: Beim Laden der Datei", Assert.Single(communicator.Messages));
        }

        [Fact]
        public void PropertyGridDescriptors_AreReadOnlyHideTheZipAndShowJaNein()
        {
            // A controller is built and discarded before the descriptors are read, and the
            // assertions below rely on that order.
            Controller(null);
            var properties = TypeDescriptor.GetProperties(typeof(BELSATECData));
            var ffm = properties[nameof(BELSATECData.VermessungssstelleFordertFFM)];

            Assert.False(properties[nameof(BELSATECData.ZIPDatei)].IsBrowsable);
            // Every property must be read-only, so the grid cannot edit the loaded data.
            Assert.All(properties.Cast<PropertyDescriptor>(), p => Assert.True(p.IsReadOnly));
            // The true value is shown as "Ja", and the property carries a readable display name.
            Assert.Equal(("Vermessungsstelle fordert FFM", "Ja"), (ffm.DisplayName, ffm.Converter.ConvertToString(true)));
            Assert.True(properties[nameof(BELSATECData.Adressen)].Converter.GetPropertiesSupported());
            var funktionen = TypeDescriptor.GetProperties(typeof(BELSATECAdresse))[nameof(BELSATECAdresse.Funktionen)];
            var adresse = new BELSATECAdresse { Funktionen = { eBELSATECAdresseFunktion.Notar } };
            // A list with one function exposes exactly one sub-property, named after its index
            // "[0]".
            Assert.Equal("[0]", funktionen.Converter.GetProperties(adresse.Funktionen).Cast<PropertyDescriptor>().Single().Name);
        }

        [Fact]
        public void Belsatec_LoadsAnExportAndSavesOnlyKnownPlainNames()
        {
            var belsatec = new Belsatec();

            Assert.True(belsatec.Load(WriteBelsatec(("Riss.txt", "Riss"))));
            Assert.Equal("2024-001", belsatec.Data.Auftragsnummer);
            Assert.Equal("Riss", Encoding.UTF8.GetString(belsatec.ContentFiles.Single().Content));
            var saved = belsatec.SaveContentFile("Riss.txt", Path.Combine(Demo.NewFolder(), "Riss.txt"));
            Assert.Equal("Riss", File.ReadAllText(saved));
            // A name containing ".." and a name not found in the archive are both refused with
            // null instead of being saved.
            Assert.Null(belsatec.SaveContentFile("../Riss.txt"));
            Assert.Null(belsatec.SaveContentFile("Unbekannt.txt"));
            // Loading a file that is not valid BELSATEC data returns false rather than throwing.
            Assert.False(belsatec.Load(Demo.WriteFile(Demo.NewFolder(), "kaputt.belsatec", "x")));
        }
    }
}
