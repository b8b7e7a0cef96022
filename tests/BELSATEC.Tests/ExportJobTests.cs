/*
 * Integration tests that walk the export wizard's MainViewModel page by page on the demo database.
 * They check what each page lists and when Weiter (NextCommand) is enabled, then run the exporter
 * and read the written .belsatec file back. Each test builds its own container through Demo.Start,
 * and with it a new database copy, so marks and inserted rows never carry over between tests.
 * Expected names, ids and keys are the demo script's data.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using Autofac;
using EvteRio;
using EvteRio.Contracts;
using EvteRio.Controller;
using EvteRio.Data;
using EvteRio.Enums;
using EvteRio.IO;
using GEOSOFT.GEORG.Creator;
using Xunit;

namespace BELSATEC.Tests
{
    public class ExportJobTests
    {
        /// <summary>
        /// Without command-line arguments there is no UDL to reach, and the first block expects
        /// Integrieren on and Weiter off. On the demo database, Weiter turns on only after the
        /// BELSATEC entry is written straight into the database, which shows that Weiter asks again
        /// on each call rather than keeping its first answer; Integrieren then turns off.
        /// </summary>
        [Fact]
        public void IntegrationPage_WeiterOpensOnlyOnceTheEntryIsInTheDatabase()
        {
            using (var withoutParameters = Program.BuildContainer(new string[0], Demo.Settings()))
            {
                var viewModel = withoutParameters.Resolve<MainViewModel>();
                viewModel.CurrentPage = WizardPage.GEObüroIntegration;
                Assert.False(viewModel.NextCommand.CanExecute());
                Assert.True(viewModel.IntegrateCommand.CanExecute());
            }

            using var container = Demo.Start();
            var integrated = container.Resolve<MainViewModel>();
            integrated.CurrentPage = WizardPage.GEObüroIntegration;
            Assert.False(integrated.NextCommand.CanExecute());
            container.Resolve<BelsatecExternesProgrammManager>().AddBelsatecItemToExterneProgrammeInDatabase();
            Assert.True(integrated.NextCommand.CanExecute());
            Assert.False(integrated.IntegrateCommand.CanExecute());
        }

        [Fact]
        public void AuftragPage_ListsTheCurrentAufträgeAndWeiterNeedsOneChosen()
        {
            using var container = Demo.Start();
            var viewModel = container.Resolve<MainViewModel>();
            viewModel.CurrentPage = WizardPage.Auftrag;

            // The names are compared in order, so the program's ordering of Aufträge is tested
            // too.
            Assert.Equal(new[] { "2024-001", "2024-001+1", "2024-002" }, viewModel.Aufträge.Select(a => a.Name));
            var auftrag = viewModel.Aufträge.First();
            // Auftragsart here is GEObüro's own name; the summary test expects the mapped name
            // Teilung for this same Auftrag.
            Assert.Equal(("Teilungsvermessung", "TEI", "Vermessungsbüro Muster GmbH", "Dortmund, Hauptstraße 1", "ÖbVI-1234"),
                (auftrag.Auftragsart, auftrag.AuftragsartKurzname, auftrag.Firma, auftrag.Lage, auftrag.Zulassungsnummer));
            Assert.False(viewModel.NextCommand.CanExecute());
            auftrag.Selected = true;
            Assert.True(viewModel.NextCommand.CanExecute());
        }

        [Fact]
        public void StartWithAuftragId_OpensOnAdressenWithTheHauptauftragsAddresses()
        {
            // The third argument becomes CommandLineParameter.AuftragId. Copying it into the view
            // model and then entering the Start page is expected to carry the wizard straight on
            // to Adressen for that Auftrag.
            using var container = Demo.Start("2");
            var viewModel = container.Resolve<MainViewModel>();
            viewModel.SelectedAuftragId = container.Resolve<CommandLineParameter>().AuftragId;
            viewModel.CurrentPage = WizardPage.Start;

            Assert.Equal(WizardPage.Adressen, viewModel.CurrentPage);
            // Sorted first, so the page's own order does not matter.
            Assert.Equal(new[] { 2, 3, 4, 5, 6 }, viewModel.Adressen.Select(a => a.AdresseId).OrderBy(id => id));
            var müller = viewModel.Adressen.Single(a => a.AdresseId == 2);
            // Anrede1 is expected as Herrn, the form used in an address line, and a missing
            // Adelstitel as null rather than an empty string.
            Assert.Equal(("Herrn", "Dr.", "Frau", "Prof. Dr.", null), (müller.Anrede1, müller.AkademischerTitel1, müller.Anrede2, müller.AkademischerTitel2, müller.Adelstitel2));
            Assert.Equal(("Müller, Hans", "Stadtwerke Dortmund"), (müller.Name, viewModel.Adressen.Single(a => a.AdresseId == 6).Name));
        }

        [Fact]
        public void AdressenPage_MarksStayWhenPagingBackAndForth()
        {
            using var container = Demo.Start();
            var viewModel = Demo.OnAdressen(container, 1);
            var müller = viewModel.Adressen.Single(a => a.AdresseId == 2);
            müller.Selected = true;
            müller.IsKostenträger = true;
            müller.FürFortführungsMitteilung = true;

            // Next goes to Flurstücke, two Prev steps return to Auftrag, and Next comes back to
            // Adressen with the same Auftrag still selected.
            viewModel.NextCommand.Execute();
            viewModel.PrevCommand.Execute();
            viewModel.PrevCommand.Execute();
            Assert.Equal(WizardPage.Auftrag, viewModel.CurrentPage);
            viewModel.NextCommand.Execute();

            Assert.Equal(WizardPage.Adressen, viewModel.CurrentPage);
            // Same checks object identity: the page keeps its earlier list for the unchanged
            // Auftrag instead of loading new rows, which is why the marks survive.
            Assert.Same(müller, viewModel.Adressen.Single(a => a.AdresseId == 2));
            Assert.True(müller.Selected && müller.IsKostenträger && müller.FürFortführungsMitteilung);
            // The id lists are read from the marks, so they follow the kept objects.
            Assert.Equal(new[] { 2 }, viewModel.SelectedKostenträgerIds);
            Assert.Equal(new[] { 2 }, viewModel.SelectedFFmIds);
        }

        [Fact]
        public void FlurstückePage_WeiterIsOffWhileAChosenRowHasSeveralFlure()
        {
            using var container = Demo.Start();
            var viewModel = Demo.OnAdressen(container, 1);
            viewModel.NextCommand.Execute();

            var rows = viewModel.AuftragGemarkungen.ToList();
            // Names carry the Gemarkung key in parentheses; Dortmund appears twice, once for each
            // of the Auftrag's rows in it.
            Assert.Equal(new[] { "Dortmund (1234)", "Hörde (051235)", "Dortmund (1234)" }, rows.Select(g => g.Name));
            rows[0].Selected = true;
            Assert.True(viewModel.NextCommand.CanExecute());
            // One chosen row whose Flur holds two values (2 and 4) turns Weiter off even while a
            // valid row stays chosen; an ALKIS key, as ExportRuleTests show, has room for one Flur
            // only.
            rows.Single(g => g.Flur == "2, 4").Selected = true;
            Assert.False(viewModel.NextCommand.CanExecute());
        }

        [Fact]
        public void DokumentePage_ShowsTheAuftragsVorgängeAndThoseOfChosenAddressesWithoutAuftrag()
        {
            using var container = Demo.Start();
            var viewModel = Demo.OnAdressen(container, 1);
            viewModel.Adressen.Single(a => a.AdresseId == 3).Selected = true;
            // The two steps pass Flurstücke with nothing chosen there, so an empty choice does not
            // block Weiter.
            viewModel.NextCommand.Execute();
            viewModel.NextCommand.Execute();

            Assert.Equal(WizardPage.Vorgänge, viewModel.CurrentPage);
            // Vorgang 4 has no Auftrag and is expected only because address 3 is chosen; the
            // second run, with no address chosen, lists just 1 to 3.
            Assert.Equal(new[] { 1, 2, 3, 4 }, viewModel.Vorgänge.Select(v => v.VorgangId).OrderBy(id => id));
            var vollmacht = viewModel.Vorgänge.Single(v => v.VorgangId == 4);
            Assert.Equal(("Vollmacht Schmidt.txt", (int?)null, new DateTime(2024, 2, 20)), (vollmacht.Name, vollmacht.AuftragId, vollmacht.Datum));

            // A fresh container, so nothing chosen in the first run carries over.
            using var other = Demo.Start();
            var withoutAddresses = Demo.OnAdressen(other, 1);
            withoutAddresses.NextCommand.Execute();
            withoutAddresses.NextCommand.Execute();
            Assert.Equal(new[] { 1, 2, 3 }, withoutAddresses.Vorgänge.Select(v => v.VorgangId).OrderBy(id => id));
        }

        [Fact]
        public void DateienPage_AddsDroppedFilesOnce()
        {
            using var container = Demo.Start();
            var viewModel = Demo.OnAdressen(container, 1);
            // The page is set directly, as adding files needs none of the earlier pages.
            viewModel.CurrentPage = WizardPage.Dateien;
            var folder = Demo.NewFolder();
            // 262144 single-byte characters written as UTF-8 without a byte order mark make a file
            // of 262144 bytes, which is 262144 / 1048576 = 0.25 MB.
            var plan = Demo.WriteFile(folder, "Plan.txt", new string('x', 262144));
            var riss = Demo.WriteFile(folder, "Riss.txt", "Riss");

            // Plan occurs twice in one call and Riss again in a second call; each file is expected
            // once, in the order it was first added.
            viewModel.AddFilesCommand.Execute(new[] { plan, riss, plan });
            viewModel.AddFilesCommand.Execute(new[] { riss });

            Assert.Equal(new[] { "Plan.txt", "Riss.txt" }, viewModel.Dateien.Select(d => d.Name));
            Assert.Equal((".txt", 0.25f), (viewModel.Dateien[0].Extension, viewModel.Dateien[0].SizeInMb));
        }

        [Fact]
        public void SummaryPage_ListsAuftragAddressesFlurstückeDocumentsAndFiles()
        {
            using var container = Demo.Start();
            var viewModel = Demo.OnAdressen(container, 1);
            var müller = viewModel.Adressen.Single(a => a.AdresseId == 2);
            müller.Selected = true;
            müller.IsKostenträger = true;
            // Each Next moves one page: from Adressen to Flurstücke, Vorgänge, Dateien, then the
            // summary page.
            viewModel.NextCommand.Execute();
            viewModel.AuftragGemarkungen.First().Selected = true;
            viewModel.NextCommand.Execute();
            viewModel.Vorgänge.Single(v => v.VorgangId == 1).Selected = true;
            viewModel.NextCommand.Execute();
            viewModel.AddFilesCommand.Execute(new[] { Demo.WriteFile(Demo.NewFolder(), "Riss.txt", "Riss") });
            viewModel.NextCommand.Execute();

            Assert.Equal(WizardPage.EvteRio, viewModel.CurrentPage);
            // Müller's line lists Kostenträger from the mark first, then the functions from his
            // address types. Auftragsart shows the mapped name Teilung, not GEObüro's
            // Teilungsvermessung. Sections are separated by a blank line, with CRLF line ends and
            // tab-and-bullet items.
            Assert.Equal(
                "Auftrag:\r\n\t• Nummer: 2024-001\r\n\t• Vermessungsstelle: Vermessungsbüro Muster GmbH\r\n\t• Auftragsart: Teilung" +
                "\r\n\t• Lage: Dortmund, Hauptstraße 1\r\n\t• Zulassungsnummer: ÖbVI-1234" +
                "\r\n\r\nAdressen:\r\n\t• Müller, Hans (Kostenträger, Eigentümer, Antragssteller)" +
                "\r\n\r\nFlurstücke:\r\n\t• Dortmund (1234)" +
                "\r\n\r\nDokumente:\r\n\t• Messprotokoll.txt" +
                "\r\n\r\nDateien:\r\n\t• Riss.txt",
                viewModel.Zusammenfassung);
        }

        [Fact]
        public void Export_WritesTheChosenDataKeysAddressesAndFiles()
        {
            using var container = Demo.Start();
            var viewModel = Demo.OnAdressen(container, 1);
            foreach (var adresse in viewModel.Adressen.Where(a => a.AdresseId == 2 || a.AdresseId == 4))
                adresse.Selected = true;
            viewModel.Adressen.Single(a => a.AdresseId == 4).FürFortführungsMitteilung = true;
            viewModel.NextCommand.Execute();
            viewModel.AuftragGemarkungen.First().Selected = true;
            viewModel.NextCommand.Execute();
            viewModel.Vorgänge.Single(v => v.VorgangId == 2).Selected = true;
            viewModel.NextCommand.Execute();
            var folder = Demo.NewFolder();
            viewModel.AddFilesCommand.Execute(new[] { Demo.WriteFile(folder, "Riss.txt", "Riss") });
            var auftrag = viewModel.Aufträge.Single(a => a.Selected);
            var exporter = container.Resolve<IExportToBELSATECController>();
            // GetInitialFileName gives only a file name, here Zulassungsnummer, underscore and
            // Auftrag number with the .belsatec extension, which the test joins to its own folder.
            var filePath = Path.Combine(folder, exporter.GetInitialFileName(auftrag));

            exporter.Export(auftrag, viewModel.AuftragGemarkungen.Where(g => g.Selected), viewModel.Adressen.Where(a => a.Selected),
                viewModel.Vorgänge.Where(v => v.Selected), viewModel.Dateien, filePath);

            Assert.Equal("ÖbVI-1234_2024-001.belsatec", Path.GetFileName(filePath));
            var data = BELSATECData.Laden(filePath);
            // With address 4 marked for Fortführungsmitteilung, the file is expected to say the
            // Vermessungsstelle asks for one.
            Assert.Equal(("2024-001", "Teilung", "Vermessungsbüro Muster GmbH", "ÖbVI-1234", true),
                (data.Auftragsnummer, data.Auftragsart.Bezeichnung, data.Vermessungsstelle.Bezeichnung, data.Vermessungsstelle.Zulassungsnummer, data.VermessungssstelleFordertFFM));
            // One Gemarkung row with Flurstücke 12/4 and 13 gives two keys; the key layout is
            // traced in ExportRuleTests.
            Assert.Equal(new[] { "051234001000120004__", "05123400100013______" }, data.Flurstuecke.Select(f => f.ALKISKennzeichen));
            var müller = data.Adressen.Single(a => a.NatuerlichePerson1.Nachname == "Müller");
            // Natuerlich_2, because the address carries a second person, Erika.
            Assert.Equal((eAdressTyp.Natuerlich_2, "Herrn", "Dr.", "Frau", "Erika"), (müller.AdressTyp, müller.NatuerlichePerson1.Anrede, müller.NatuerlichePerson1.AkademischerTitel, müller.NatuerlichePerson2.Anrede, müller.NatuerlichePerson2.Vorname));
            Assert.Equal(("0231 123456", "0171 9876543", "0231 123457", "hans.mueller@example.org", "erika.mueller@example.org", "www.mueller.example.org"),
                (müller.Telefon1, müller.Telefon2, müller.Fax, müller.EmailAdresse1, müller.EmailAdresse2, müller.Homepage));
            // No Kostenträger here, since Müller is not marked as one in this test; only the
            // functions from his address types remain.
            Assert.Equal(new[] { eBELSATECAdresseFunktion.Eigentümer, eBELSATECAdresseFunktion.Antragssteller }, müller.Funktionen.ToArray());
            var notar = data.Adressen.Single(a => a.AdressTyp == eAdressTyp.Juristisch);
            Assert.Equal(("Notariat Weber & Partner", "Grundbuchsachen", "Klaus Weber"), (notar.JuristischePerson.Bezeichnung, notar.JuristischePerson.Abteilung, notar.JuristischePerson.Ansprechpartner));
            // The mark comes first (Fortführungsmitteilung), then the function from the address
            // type (Notar).
            Assert.Equal(new[] { eBELSATECAdresseFunktion.Fortführungsmitteilung, eBELSATECAdresseFunktion.Notar }, notar.Funktionen.ToArray());
            using var zip = new ZipArchive(new MemoryStream(data.ZIPDatei));
            // The ZIP holds the chosen Vorgang's document and the added file, named as in the
            // source; sorting makes the entry order irrelevant.
            Assert.Equal(new[] { "Anschreiben Eigentümer.txt", "Riss.txt" }, zip.Entries.Select(e => e.FullName).OrderBy(n => n));
        }
    }
}
