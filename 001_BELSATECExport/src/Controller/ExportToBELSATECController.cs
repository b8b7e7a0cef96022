/*
 * Builds a BELSATEC export file for one Auftrag and then raises Exported with the target path.
 * Export fills a BELSATECData object in a fixed order: header fields first, then one Flurstück per
 * ALKIS-Kennzeichen, then one entry per address with its contact data and functions, and finally a
 * ZIP blob. The ZIP holds the attached files plus copies of the selected Vorgang documents, which
 * are saved into a shared temp folder and deleted again after zipping. After saving, debug mode
 * also writes an XML dump of the data object.
 */
using GEOSOFT.GEORG.Creator;
using EvteRio.Contracts;
using EvteRio.Data;
using EvteRio.IO;
using EvteRio.Model;
using VELVORA.Core.IO;
using VELVORA.GEObüro.Contracts.Dokumente;
using VELVORA.GEObüro.Dokumente.Forms.Behaviors;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using File = System.IO.File;

namespace EvteRio.Controller
{
    class ExportToBELSATECController : IExportToBELSATECController
    {
        /// <summary>
        /// Relative name, so the debug log lands in the process's current working directory and
        /// each export replaces the previous one.
        /// </summary>
        const string debugFileName = "BELSATEC-Export-Log.xml";

        readonly IAuftragController auftragController;
        readonly IAdressController adressController;
        readonly IDokumentenManagement dokumentenManagement;
        readonly Parameter parameter;
        readonly ZusammenfassungGenerator zusammenfassungGenerator;
        readonly AlkisKennzeichenBuilder alkisKennzeichenBuilder;
        readonly AuftragManager auftragManager;
        readonly BelsatecManager belsatecManager;
        /// <summary>
        /// Passed through to BELSATECData.Speichern when the export file is written.
        /// </summary>
        readonly string geoBüroVersion;

        public ExportToBELSATECController(IAuftragController auftragController, IAdressController adressController, IDokumentenManagement dokumentenManagement, Parameter parameter, ZusammenfassungGenerator zusammenfassungGenerator, AlkisKennzeichenBuilder alkisKennzeichenBuilder, AuftragManager auftragManager, AdressRepository adressRepository, BelsatecManager belsatecManager, string geoBüroVersion)
        {
            this.auftragController = auftragController;
            this.adressController = adressController;
            this.dokumentenManagement = dokumentenManagement;
            this.parameter = parameter;
            this.zusammenfassungGenerator = zusammenfassungGenerator;
            this.alkisKennzeichenBuilder = alkisKennzeichenBuilder;
            this.auftragManager = auftragManager;
            this.belsatecManager = belsatecManager;
            this.geoBüroVersion = geoBüroVersion;
        }

        /// <summary>
        /// Raised at the end of Export, after the file has been saved and any debug log written;
        /// FilePath is the target file path.
        /// </summary>
        public event EventHandler<FileEventArgs> Exported;

        public string GetInitialFileName(IAuftrag selectedAuftrag)
        {
            // For example, a Zulassungsnummer of "123" and an Auftrag named "A-7" give
            // "123_A-7.belsatec".
            return GetZulassungsnummer(selectedAuftrag) + "_" + selectedAuftrag.Name + ".belsatec";
        }
        /// <summary>
        /// Any exception from the generator is caught, and its message is returned in place of the
        /// summary text, so callers always receive a string.
        /// </summary>
        public string GetZusammenfassung(IAuftrag auftrag, IEnumerable<IAdresse> adressen, IEnumerable<IAuftragGemarkung> gemarkungen, IEnumerable<IVorgang> vorgänge, IEnumerable<IFile> dateien)
        {
            try
            {
                return zusammenfassungGenerator.GetZusammenfassung(auftrag, adressen, gemarkungen, vorgänge, dateien);
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }
        string GetZulassungsnummer(IAuftrag selectedAuftrag)
        {
            return auftragManager.GetZulassungsnummer(selectedAuftrag?.Zulassungsnummer);
        }
        /// <summary>
        /// The steps must run in this order, because each Add method appends to the data object
        /// before Speichern serializes it. Exceptions from these steps propagate, in which case
        /// Exported is not raised.
        /// </summary>
        public void Export(IAuftrag selectedAuftrag, IEnumerable<IAuftragGemarkung> selectedAuftragGemarkungen, IEnumerable<IAdresse> distinctAdressen, IEnumerable<IVorgang> selectedVorgänge, IList<IFile> dateien, string filePath)
        {
            var data = new BELSATECData {
                VermessungssstelleFordertFFM = auftragController.GetVermessungsstelleFordertFFM(selectedAuftrag.AuftragId),

                Vermessungsstelle = { Bezeichnung = selectedAuftrag.Firma ?? string.Empty, Zulassungsnummer = GetZulassungsnummer(selectedAuftrag) },

                Auftragsart = { Bezeichnung = auftragManager.GetAuftragsart(selectedAuftrag.AuftragsartKurzname, selectedAuftrag.Auftragsart) ?? string.Empty },
                Auftragsnummer = selectedAuftrag.Name,
                Lagebezeichnung = selectedAuftrag.Lage ?? string.Empty
            };

            AddFlurstückeToBELSATECData(selectedAuftragGemarkungen, data);
            AddAdressenToBELSATECData(distinctAdressen, selectedAuftrag, data);
            AddFilesToBELSATECData(selectedVorgänge, dateien, filePath, data);

            // BELSATEC-Datei speichern
            data.Speichern(filePath, geoBüroVersion);

            if (parameter.DebugMode)
            {
                WriteXmlLogFile(data);
            }

            OnExported(filePath);
        }
        void WriteXmlLogFile(BELSATECData data)
        {
            var serializer = new XmlSerializer(data.GetType());

            using (StringWriter textWriter = new StringWriter())
            {
                serializer.Serialize(textWriter, data);

                if (File.Exists(debugFileName))
                {
                    File.Delete(debugFileName);
                }

                File.WriteAllText(debugFileName, textWriter.ToString());
            }
        }
        /// <summary>
        /// When the builder returns null for a Gemarkung, a single Flurstück with an empty
        /// Kennzeichen is still added for it.
        /// </summary>
        void AddFlurstückeToBELSATECData(IEnumerable<IAuftragGemarkung> selectedAuftragGemarkungen, BELSATECData data)
        {
            foreach (var gemarkung in selectedAuftragGemarkungen)
            {
                IEnumerable<string> alkisKennzeichen = alkisKennzeichenBuilder.GetKennzeichen(gemarkung) ?? new string[1] { string.Empty };
                foreach (var kennzeichen in alkisKennzeichen)
                {
                    AddBelsatecFlurstückToList(data, kennzeichen);
                }
            }
        }
        void AddBelsatecFlurstückToList(BELSATECData data, string alkisKennzeichen)
        {
            // Every exported Flurstück gets the status Bestand; no other status is set here.
            var belsatecFlurstück = new BELSATECFlurstueck {
                ALKISKennzeichen = alkisKennzeichen,
                Status = eFlurstueckStatus.Bestand
            };

            data.Flurstuecke.Add(belsatecFlurstück);
        }
        void AddAdressenToBELSATECData(IEnumerable<IAdresse> distinctAdressen, IAuftrag selectedAuftrag, BELSATECData data)
        {
            foreach (IAdresse adresse in distinctAdressen)
            {
                var belsatecAdresse = CreateBelsatecAdresse(adresse, selectedAuftrag);
                data.Adressen.Add(belsatecAdresse);
            }
        }
        /// <summary>
        /// Collects the attached file paths and the saved Vorgang document copies into one list,
        /// drops null or whitespace paths, and fills ZIPDatei only when at least one path remains,
        /// otherwise ZIPDatei is left untouched. The document copies are deleted at the end even
        /// when no ZIP was built, but only if no earlier step threw.
        /// </summary>
        void AddFilesToBELSATECData(IEnumerable<IVorgang> selectedVorgänge, IList<IFile> dateien, string filePath, BELSATECData data)
        {
            var tempPath = GetTempPath();
            var files = GetFileListFromAnhang(dateien);
            var tempFiles = GetTempFilePathsFromVorgängeOrNull(selectedVorgänge, tempPath);

            if (tempFiles != null)
            {
                files.AddRange(tempFiles);
            }

            files.RemoveAll(string.IsNullOrWhiteSpace);

            if (ExistFilesForExport(files))
            {
                data.ZIPDatei = GetZipData(tempPath, files);
            }

            // This must run after GetZipData, because the ZIP is built from these very copies.
            DeleteCopyOfVorgangDokumente(tempFiles);
        }
        bool ExistFilesForExport(List<string> files)
        {
            return files.Count > 0;
        }
        /// <summary>
        /// The bytes are read into memory before the archive file is deleted, so no ZIP remains on
        /// disk afterwards.
        /// </summary>
        byte[] GetZipData(string tempPath, IEnumerable<string> files)
        {
            // ZIP-Archiv aus den Anhangs-Dateien erstellen
            var zipFilePath = CreateZipFile(tempPath, files.ToArray());

            byte[] zip = File.ReadAllBytes(zipFilePath);

            DeleteZipFile(zipFilePath);

            return zip;
        }
        void DeleteZipFile(string zipFilePath)
        {
            File.Delete(zipFilePath);
        }
        /// <summary>
        /// A null list means no documents were copied. The read-only attribute is cleared before
        /// deleting, and any failure per file is ignored, so one undeletable copy does not stop the
        /// others or the export.
        /// </summary>
        void DeleteCopyOfVorgangDokumente(IEnumerable<string> tempFiles)
        {
            if (tempFiles == null)
            {
                return;
            }

            foreach (var file in tempFiles)
            {
                try
                {
                    File.SetAttributes(file, FileAttributes.Normal);
                    File.Delete(file);
                }
                catch
                { }
            }
        }
        List<string> GetFileListFromAnhang(IList<IFile> dateien)
        {
            return dateien.Select(f => f.Path).ToList();
        }
        string GetTempPath()
        {
            // Every export uses the same fixed subfolder of the system temp directory;
            // CreateDirectory does nothing if the folder already exists.
            var tempPath = Path.Combine(Path.GetTempPath(), "Belsatec-Export");
            Directory.CreateDirectory(tempPath);
            return tempPath;
        }
        void OnExported(string filePath)
        {
            var e = new FileEventArgs {
                FilePath = filePath
            };

            Exported?.Invoke(this, e);
        }
        string CreateZipFile(string filePath, string[] files)
        {
            // filePath is the temp folder itself, so DirectoryName is its parent. For example,
            // "C:\Temp\Belsatec-Export" puts the archive at "C:\Temp\BELSATECInput.zip".
            string path = Path.Combine(new FileInfo(filePath).DirectoryName, "BELSATECInput.zip");

            // Removing an existing archive first keeps files from an earlier export out of this
            // one.
            if (File.Exists(path))
            {
                File.Delete(path);
            }

            // With an empty list no archive is created, but the path is still returned; the only
            // caller checks for files first.
            if (files.Length > 0)
            {
                using (var zip = new Zip(path))
                {
                    zip.AddFiles(files, false);
                }
            }

            return path;
        }
        /// <summary>
        /// Returns null both for a null Vorgang list and for an empty one, and the caller treats
        /// null as "no document copies". Otherwise the documents are saved into targetPath under
        /// the given note, and the resulting paths are returned.
        /// </summary>
        IEnumerable<string> GetTempFilePathsFromVorgängeOrNull(IEnumerable<IVorgang> selectedVorgänge, string targetPath)
        {
            if (selectedVorgänge == null)
            {
                return null;
            }

            var docIds = selectedVorgänge.Select(v => v.DokumentId).ToArray();
            if (docIds.Length == 0)
            {
                return null;
            }

            var behavior = new DokumentSpeichernUnter(dokumentenManagement, null);
            return behavior.SaveAs(docIds, targetPath, "Die Datei wird als Teil einer BELSATEC-Datei übertragen.");
        }
        BELSATECAdresse CreateBelsatecAdresse(IAdresse adresse, IAuftrag selectedAuftrag)
        {
            var belsatecAdresse = new BELSATECAdresse();
            // Nachname2 picks Natuerlich or Natuerlich_2, but a non-empty Firma overrides both.
            // For example, Nachname2 "Roth" with Firma "X" yields Juristisch.
            belsatecAdresse.AdressTyp = string.IsNullOrEmpty(adresse.Nachname2) ? eAdressTyp.Natuerlich : eAdressTyp.Natuerlich_2;

            if (!string.IsNullOrEmpty(adresse.Firma))
            {
                belsatecAdresse.AdressTyp = eAdressTyp.Juristisch;
            }

            #region NatürlichePerson

            belsatecAdresse.NatuerlichePerson1.Anrede = adresse.Anrede1 ?? string.Empty;
            belsatecAdresse.NatuerlichePerson1.Vorname = adresse.Vorname1 ?? string.Empty;
            belsatecAdresse.NatuerlichePerson1.Nachname = adresse.Nachname1 ?? string.Empty;
            belsatecAdresse.NatuerlichePerson1.AkademischerTitel = adresse.AkademischerTitel1 ?? string.Empty;
            belsatecAdresse.NatuerlichePerson1.Adelstitel = adresse.Adelstitel1 ?? string.Empty;

            belsatecAdresse.NatuerlichePerson2.Anrede = adresse.Anrede2 ?? string.Empty;
            belsatecAdresse.NatuerlichePerson2.Vorname = adresse.Vorname2 ?? string.Empty;
            belsatecAdresse.NatuerlichePerson2.Nachname = adresse.Nachname2 ?? string.Empty;
            belsatecAdresse.NatuerlichePerson2.AkademischerTitel = adresse.AkademischerTitel2 ?? string.Empty;
            belsatecAdresse.NatuerlichePerson2.Adelstitel = adresse.Adelstitel2 ?? string.Empty;
            #endregion

            #region JuristischePerson
            belsatecAdresse.JuristischePerson.Bezeichnung = adresse.Firma ?? string.Empty;
            belsatecAdresse.JuristischePerson.Abteilung = adresse.Abteilung ?? string.Empty;
            // String concatenation treats null as empty, so Vorname1 "Anna" with a null Nachname1
            // gives "Anna " and never null.
            belsatecAdresse.JuristischePerson.Ansprechpartner = adresse.Vorname1 + " " + adresse.Nachname1;
            #endregion

            #region Anschrift
            belsatecAdresse.Straße = adresse.Straße ?? string.Empty;
            belsatecAdresse.Hausnummer = adresse.Hausnummer ?? string.Empty;
            belsatecAdresse.Postleitzahl = adresse.Postleitzahl;
            belsatecAdresse.Ort = adresse.Ort ?? string.Empty;

            var kommunikationsDaten = this.adressController.GetKommunikationsdaten(adresse.AdresseId);
            // At most four phone numbers, one fax number, three e-mail addresses and one web page
            // are taken in list order. Further entries are dropped, and missing slots become empty
            // strings.
            belsatecAdresse.Telefon1 = kommunikationsDaten.Telefonnummern.ElementAtOrDefault(0) ?? string.Empty;
            belsatecAdresse.Telefon2 = kommunikationsDaten.Telefonnummern.ElementAtOrDefault(1) ?? string.Empty;
            belsatecAdresse.Telefon3 = kommunikationsDaten.Telefonnummern.ElementAtOrDefault(2) ?? string.Empty;
            belsatecAdresse.Telefon4 = kommunikationsDaten.Telefonnummern.ElementAtOrDefault(3) ?? string.Empty;
            belsatecAdresse.Fax = kommunikationsDaten.FaxNummern.ElementAtOrDefault(0) ?? string.Empty;
            belsatecAdresse.EmailAdresse1 = kommunikationsDaten.EMails.ElementAtOrDefault(0) ?? string.Empty;
            belsatecAdresse.EmailAdresse2 = kommunikationsDaten.EMails.ElementAtOrDefault(1) ?? string.Empty;
            belsatecAdresse.EmailAdresse3 = kommunikationsDaten.EMails.ElementAtOrDefault(2) ?? string.Empty;
            belsatecAdresse.Homepage = kommunikationsDaten.Webseiten.ElementAtOrDefault(0) ?? string.Empty;
            #endregion

            #region Funktionen
            eBELSATECAdresseFunktion[] funktionen = belsatecManager.GetFunktionenFrom(adresse, selectedAuftrag.AuftragId);
            belsatecAdresse.Funktionen.AddRange(funktionen);
            #endregion
            return belsatecAdresse;
        }
    }
}
