/*
 * Builds a plain-text summary of an export from an order, its addresses, its Gemarkungen (headed
 * "Flurstücke"), its documents and its files. GetZusammenfassung joins five sections in that fixed
 * order. The order section always appears; every later section starts with a blank line and a
 * heading, and it is left out when its input is empty. The address labels come from
 * belsatecManager, and the order type and approval number from auftragManager. Lines are separated
 * with CRLF, and each item is a tab-indented bullet.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EvteRio.Contracts;

namespace EvteRio.Data
{
    internal class ZusammenfassungGenerator
    {
        private readonly IAuftragController auftragController;
        private readonly IAdressController adressController;
        private readonly IAuftragGemarkungController auftragGemarkungController;
        private readonly IVorgangController vorgangController;
        private readonly IFileController fileController;
        private readonly BelsatecManager belsatecManager;
        private readonly AuftragManager auftragManager;

        public ZusammenfassungGenerator(
            IAuftragController auftragController,
            IAdressController adressController,
            IAuftragGemarkungController auftragGemarkungController,
            IVorgangController vorgangController,
            IFileController fileController,
            BelsatecManager belsatecManager,
            AuftragManager auftragManager)
        {
            this.auftragController = auftragController;
            this.adressController = adressController;
            this.auftragGemarkungController = auftragGemarkungController;
            this.vorgangController = vorgangController;
            this.fileController = fileController;
            this.belsatecManager = belsatecManager;
            this.auftragManager = auftragManager;
        }

        /// <summary>
        /// The sections are joined with no separator because each non-empty later section brings
        /// its own leading "\r\n\r\n".
        /// </summary>
        public string GetZusammenfassung(
            IAuftrag auftrag,
            IEnumerable<IAdresse> adressen,
            IEnumerable<IAuftragGemarkung> gemarkungen,
            IEnumerable<IVorgang> vorgänge,
            IEnumerable<IFile> dateien)
            => string.Join(string.Empty, new[]
            {
                GetAuftragZusammenfassung(auftrag),
                GetAdressZusammenfassung(auftrag, adressen),
                GetFlurstückZusammenfassung(gemarkungen),
                GetDokumentZusammenfassung(vorgänge),
                GetDateienZusammenfassung(dateien)
            });

        /// <summary>
        /// Produces the heading "Auftrag:" followed by five bullet lines; the order type and
        /// approval number are formatted by auftragManager rather than taken as they are.
        /// </summary>
        private string GetAuftragZusammenfassung(IAuftrag auftrag)
        {
            var auftragsart = auftragManager.GetAuftragsart(auftrag.AuftragsartKurzname, auftrag.Auftragsart);
            var zulassungsnummer = auftragManager.GetZulassungsnummer(auftrag.Zulassungsnummer);

            return
                "Auftrag:" +
                "\r\n\t• Nummer: " + auftrag.Name +
                "\r\n\t• Vermessungsstelle: " + auftrag.Firma +
                "\r\n\t• Auftragsart: " + auftragsart +
                "\r\n\t• Lage: " + auftrag.Lage +
                "\r\n\t• Zulassungsnummer: " + zulassungsnummer;
        }

        /// <summary>
        /// The texts are built before the emptiness check, and Any enumerates adressen a second
        /// time; an empty list gives no section at all.
        /// </summary>
        private string GetAdressZusammenfassung(IAuftrag auftrag, IEnumerable<IAdresse> adressen)
        {
            var adressTexte = GetAdressTexte(adressen, auftrag.AuftragId);

            if (adressen.Any())
                return CreateText("Adressen", adressTexte);
            else
                return string.Empty;
        }

        private IEnumerable<string> GetAdressTexte(IEnumerable<IAdresse> adressen, int auftragId)
        {
            var adressTexte = new List<string>();

            foreach (var adresse in adressen)
            {
                // Falls eine Adresse fehlerhaft ist, soll ein Fehler vermieden werden.
                // Daher wird die erste Abfrage in ein Try-catch-Block geschachtelt, 
                // bei dem ausgelöste Fehler ignoriert werden.

                var funktionstext = string.Empty;
                var adressername = string.Empty;

                // If looking up the functions throws, the exception is swallowed. Because the name
                // is assigned only after the functions succeed, the entry then becomes " ()", with
                // both parts empty.
                try
                {
                    var funktionstexte = belsatecManager
                        .GetFunktionenFrom(adresse, auftragId)
                        .Select(a => GetFunktionstextFrom(a));

                    funktionstext = string.Join(", ", funktionstexte);
                    adressername = adresse.Name;
                }
                catch { }

                // For example, an address named N that has the functions Eigentümer and Notar
                // gives "N (Eigentümer, Notar)".
                adressTexte.Add(adressername + " (" + funktionstext + ")");
            }

            return adressTexte;
        }

        /// <summary>
        /// Maps each function value to its display label. Any other value throws
        /// ArgumentOutOfRangeException, which the catch in GetAdressTexte absorbs.
        /// </summary>
        private string GetFunktionstextFrom(GEOSOFT.GEORG.Creator.eBELSATECAdresseFunktion funktion)
        {
            switch (funktion)
            {
                case GEOSOFT.GEORG.Creator.eBELSATECAdresseFunktion.Antragssteller:
                    return "Antragssteller";
                case GEOSOFT.GEORG.Creator.eBELSATECAdresseFunktion.Eigentümer:
                    return "Eigentümer";
                case GEOSOFT.GEORG.Creator.eBELSATECAdresseFunktion.Fortführungsmitteilung:
                    return "Fortführungsmitteilung";
                case GEOSOFT.GEORG.Creator.eBELSATECAdresseFunktion.Kostenträger:
                    return "Kostenträger";
                case GEOSOFT.GEORG.Creator.eBELSATECAdresseFunktion.Notar:
                    return "Notar";
                case GEOSOFT.GEORG.Creator.eBELSATECAdresseFunktion.ohne:
                    return "ohne Funktion";
                case GEOSOFT.GEORG.Creator.eBELSATECAdresseFunktion.SonstigeBeteiligter:
                    return "sonstiger Beteiligter";
                default:
                    throw new ArgumentOutOfRangeException(nameof(funktion));
            }
        }

        private string GetFlurstückZusammenfassung(IEnumerable<IAuftragGemarkung> gemarkungen)
        {
            // A null or empty sequence gives no section; Count() walks the whole sequence just to
            // test for emptiness.
            if (gemarkungen is null || gemarkungen.Count() <= 0)
                return string.Empty;
            else
                return CreateFlurstücksText(gemarkungen);
        }

        private string CreateFlurstücksText(IEnumerable<IAuftragGemarkung> gemarkungen)
        {
            // Lists the names of the Gemarkungen, although the heading reads "Flurstücke".
            var gemarkungTexte = gemarkungen.Select(a => a.Name);
            return CreateText("Flurstücke", gemarkungTexte);
        }

        private string GetDokumentZusammenfassung(IEnumerable<IVorgang> vorgänge)
        {
            if (vorgänge is null || vorgänge.Count() <= 0)
                return string.Empty;
            else
                return CreateVorgangsText(vorgänge);
        }

        private string CreateVorgangsText(IEnumerable<IVorgang> vorgänge)
        {
            var vorgangsTexte = vorgänge.Select(v => v.Name);
            return CreateText("Dokumente", vorgangsTexte);
        }

        private string GetDateienZusammenfassung(IEnumerable<IFile> dateien)
        {
            if (dateien is null || dateien.Count() <= 0)
                return string.Empty;
            else
                return CreateDateienText(dateien);
        }

        private string CreateDateienText(IEnumerable<IFile> dateien)
        {
            var datei = dateien.Select(d => d.Name);
            return CreateText("Dateien", datei);
        }

        /// <summary>
        /// With the title "Dateien" and the names a.pdf and b.pdf, the result is
        /// "\r\n\r\nDateien:\r\n\t• a.pdf\r\n\t• b.pdf".
        /// </summary>
        private string CreateText(string titel, IEnumerable<string> text)
        {
            var adressText = string.Join("\r\n\t• ", text);
            return "\r\n\r\n" + titel + ":\r\n\t• " + adressText;
        }
    }
}
