/*
 * Checks of the export's single rules: ALKIS Flurstück keys built from Gemarkung rows, Auftragsart
 * mapping and the Zulassungsnummer fallback, BELSATEC functions from marks and address types,
 * grouped communication data, command-line parsing, the summary text, and how a failure reaches
 * the user. Some tests build the rule objects directly from the app.config settings; the rest
 * resolve them from a container on the demo database.
 */
using System;
using System.Collections.Specialized;
using System.Data;
using System.IO;
using System.Linq;
using Autofac;
using EvteRio;
using EvteRio.Contracts;
using EvteRio.Controller;
using EvteRio.Data;
using EvteRio.IO;
using EvteRio.Model;
using GEOSOFT.GEORG.Creator;
using Xunit;

namespace BELSATEC.Tests
{
    public class ExportRuleTests
    {
        /// <summary>
        /// Builds a one-row table with the three text columns an AuftragGemarkung is made from, so
        /// keys can be tested without the database.
        /// </summary>
        private static AuftragGemarkung Gemarkung(string schlüssel, string flur, string flurstück)
        {
            var table = new DataTable();
            table.Columns.Add("Gemarkungsschlüssel");
            table.Columns.Add("Flur");
            table.Columns.Add("Flurstück");
            return new AuftragGemarkung(table.Rows.Add(schlüssel, flur, flurstück));
        }

        [Fact]
        public void AlkisKennzeichen_PadsEachPartAndFillsMissingOnes()
        {
            // Keys are 20 characters: 6 for the Gemarkung, 3 for the Flur, 5 and 4 for the parts
            // of the Flurstück before and after '/', then two underscores. Example: 1234, Flur 1,
            // 12/4 gives 051234 001 00012 0004 __. The Flurstück 13 has no second part, so those 4
            // places are underscores. A missing Flur gives 000, while a missing Gemarkung or
            // Flurstück gives underscores. The Flur is trimmed, and the six-digit 051235 stays as
            // it is.
            var builder = new AlkisKennzeichenBuilder(new Parameter(Demo.Settings(), 1));

            Assert.Equal(new[] { "051234001000120004__", "05123400100013______" }, builder.GetKennzeichen(Gemarkung("1234", "1", "12/4, 13")));
            Assert.Equal(new[] { "051235012000450012__" }, builder.GetKennzeichen(Gemarkung("051235", " 12 ", "45/12")));
            Assert.Equal(new[] { "05001200000001______" }, builder.GetKennzeichen(Gemarkung("12", null, "1")));
            Assert.Equal(new[] { "______003___________" }, builder.GetKennzeichen(Gemarkung(null, "3", null)));
            // Splitting at comma and space gives 2 and 4; null gives null, not an empty array.
            Assert.Equal(new[] { "2", "4" }, AlkisKennzeichenBuilder.SplitBySonderzeichenOrNull("2, 4"));
            Assert.Null(AlkisKennzeichenBuilder.SplitBySonderzeichenOrNull(null));
        }

        [Fact]
        public void AuftragManager_MapsAuftragsartenAndFallsBackToTheStandardZulassungsnummer()
        {
            // GEB and LGA give the mapped name whatever GEObüro's text says, while for LPB the
            // expected result equals the given text. A blank Zulassungsnummer falls back to
            // ÖbVI-0000, which Auftrag 3 shows in the summary test.
            var manager = new AuftragManager(new Parameter(Demo.Settings(), 1));

            Assert.Equal("Gebäudeeinmessung", manager.GetAuftragsart("GEB", "Gebäudeeinmessung GEObüro"));
            Assert.Equal("langestreckte Anlage", manager.GetAuftragsart("LGA", "Langgestreckte Anlage"));
            Assert.Equal("Lageplan zum Bauantrag", manager.GetAuftragsart("LPB", "Lageplan zum Bauantrag"));
            Assert.Equal("ÖbVI-0000", manager.GetZulassungsnummer(" "));
            Assert.Equal("ÖbVI-1234", manager.GetZulassungsnummer("ÖbVI-1234"));
        }

        [Fact]
        public void BelsatecManager_GivesMarksAndAddressTypesAsFunctionsOnce()
        {
            using var container = Demo.Start();
            var adressen = container.Resolve<IAdressController>().GetAdressenBy(1);
            var manager = container.Resolve<BelsatecManager>();
            var müller = adressen.Single(a => a.AdresseId == 2);
            müller.IsKostenträger = true;

            // Functions from marks come first, then those from address types; an address with
            // neither gives the single value ohne.
            Assert.Equal(new[] { eBELSATECAdresseFunktion.Kostenträger, eBELSATECAdresseFunktion.Eigentümer, eBELSATECAdresseFunktion.Antragssteller }, manager.GetFunktionenFrom(müller, 1));
            Assert.Equal(new[] { eBELSATECAdresseFunktion.ohne }, manager.GetFunktionenFrom(adressen.Single(a => a.AdresseId == 5), 1));
            // The second argument is the Auftrag whose address types count: address 3 is
            // Antragssteller in Auftrag 3.
            Assert.Equal(new[] { eBELSATECAdresseFunktion.Antragssteller }, manager.GetFunktionenFrom(adressen.Single(a => a.AdresseId == 3), 3));
        }

        [Fact]
        public void Kommunikationsdaten_GroupsBothTelephoneTypesAndSkipsEmptyValues()
        {
            using var container = Demo.Start();
            var adressController = container.Resolve<IAdressController>();

            var müller = adressController.GetKommunikationsdaten(2);
            // Both telephone types go into Telefonnummern, in this order; address 3 has no values
            // at all.
            Assert.Equal(new[] { "0231 123456", "0171 9876543" }, müller.Telefonnummern);
            Assert.Equal(new[] { "0231 123457" }, müller.FaxNummern);
            Assert.Equal(new[] { "hans.mueller@example.org", "erika.mueller@example.org" }, müller.EMails);
            Assert.Equal(new[] { "www.mueller.example.org" }, müller.Webseiten);
            var schmidt = adressController.GetKommunikationsdaten(3);
            Assert.Empty(schmidt.Telefonnummern.Concat(schmidt.FaxNummern).Concat(schmidt.EMails).Concat(schmidt.Webseiten));
        }

        [Fact]
        public void CommandLineParameter_NeedsUdlAndPositiveUserId()
        {
            // The order is UDL, user id, Auftrag id. ExistParameter needs a non-blank UDL and a
            // user id above zero; placeholders such as $userid that are not numbers give null
            // instead of throwing.
            var full = new CommandLineParameter(new[] { "GEObuero.udl", "1", "7" });
            Assert.Equal(("GEObuero.udl", (int?)1, (int?)7, true), (full.UdlFile, full.UserId, full.AuftragId, full.ExistParameter()));
            Assert.False(new CommandLineParameter(new string[0]).ExistParameter());
            Assert.False(new CommandLineParameter(new[] { "GEObuero.udl", "0" }).ExistParameter());
            Assert.False(new CommandLineParameter(new[] { " ", "1" }).ExistParameter());
            var notNumbers = new CommandLineParameter(new[] { "GEObuero.udl", "$userid", "$i" });
            Assert.Equal(((int?)null, (int?)null, false), (notNumbers.UserId, notNumbers.AuftragId, notNumbers.ExistParameter()));
        }

        [Fact]
        public void Zusammenfassung_LeavesOutEmptySectionsAndUsesGEObürosAuftragsartWhenUnmapped()
        {
            using var container = Demo.Start();
            var auftrag = container.Resolve<IAuftragController>().GetAufträge().Single(a => a.AuftragId == 3);

            // Empty address, Flurstück and file lists and null Vorgänge leave out their sections,
            // so the text ends after the Zulassungsnummer without a trailing line break.
            var text = container.Resolve<ZusammenfassungGenerator>().GetZusammenfassung(auftrag, new IAdresse[0], new IAuftragGemarkung[0], null, new IFile[0]);

            Assert.Equal("Auftrag:\r\n\t• Nummer: 2024-002\r\n\t• Vermessungsstelle: Vermessungsbüro Muster GmbH\r\n\t• Auftragsart: Lageplan zum Bauantrag" +
                         "\r\n\t• Lage: Dortmund, Deggingstraße 21\r\n\t• Zulassungsnummer: ÖbVI-0000", text);
        }

        [Fact]
        public void AnErrorOnTheWay_ShowsAsErrorMessage()
        {
            var udl = Demo.CreateDatabase();
            // With the database file gone, UdlDbConnector's constructor throws
            // FileNotFoundException with a German message that starts Die Datenbank.
            System.IO.File.Delete(Path.Combine(Path.GetDirectoryName(udl), "GEObuero.db"));
            using var container = Program.BuildContainer(new[] { udl, "1" }, Demo.Settings());
            var communicator = new RecordingCommunicator();

            var error = Assert.ThrowsAny<Exception>(() => container.Resolve<IGEObüroIntegrationController>().IsIntegrated());
            // Autofac wraps an exception thrown while building a component in
            // DependencyResolutionException, so the inner exception, where there is one, is what
            // gets reported.
            new ExceptionHandler(communicator).HandleException(error.InnerException ?? error);

            // RecordingCommunicator.Error writes title, colon and text, so the expected string is
            // the program's title followed by the exception message, and exactly one message must
            // be recorded.
            Assert.Contains("GEObüro als BELSATEC exportieren: Die Datenbank", Assert.Single(communicator.Messages));
        }
    }
}
