// Stand-in for GEOSOFT.GEORG.Creator, the BELSATEC file library (not served by any registry).
// Written from its callers: a .belsatec file is a ZIP archive holding BELSATECData.xml and the attached files.
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Xml.Serialization;

namespace GEOSOFT.GEORG.Creator
{
    [XmlRoot(nameof(BELSATECData), Namespace = XmlNamespace)]
    public class BELSATECData
    {
        public const string XmlNamespace = "http://www.geosoft.no/BELSATEC/1.8/";
        private const string DataEntryName = nameof(BELSATECData) + ".xml";

        public string Version { get; set; }
        public bool VermessungssstelleFordertFFM { get; set; }
        public BELSATECVermessungsstelle Vermessungsstelle { get; set; } = new BELSATECVermessungsstelle();
        public BELSATECAuftragsart Auftragsart { get; set; } = new BELSATECAuftragsart();
        public string Auftragsnummer { get; set; }
        public string Lagebezeichnung { get; set; }
        public List<BELSATECFlurstueck> Flurstuecke { get; set; } = new List<BELSATECFlurstueck>();
        public List<BELSATECAdresse> Adressen { get; set; } = new List<BELSATECAdresse>();

        [XmlIgnore]
        public byte[] ZIPDatei { get; set; }

        public void Speichern(string filePath, string version)
        {
            Version = version;
            using var archive = new ZipArchive(File.Create(filePath), ZipArchiveMode.Create);
            using (var stream = archive.CreateEntry(DataEntryName).Open())
                new XmlSerializer(typeof(BELSATECData)).Serialize(stream, this);
            if (ZIPDatei == null)
                return;
            using var content = new ZipArchive(new MemoryStream(ZIPDatei), ZipArchiveMode.Read);
            foreach (var entry in content.Entries)
            {
                using var source = entry.Open();
                using var target = archive.CreateEntry(entry.FullName).Open();
                source.CopyTo(target);
            }
        }

        public static BELSATECData Laden(string filePath)
        {
            using var archive = new ZipArchive(File.OpenRead(filePath), ZipArchiveMode.Read);
            var dataEntry = archive.GetEntry(DataEntryName) ?? throw new InvalidDataException($"\"{filePath}\" ist keine BELSATEC-Datei.");
            BELSATECData data;
            using (var stream = dataEntry.Open())
                data = (BELSATECData)new XmlSerializer(typeof(BELSATECData)).Deserialize(stream);
            var contentEntries = archive.Entries.Where(e => e.FullName != DataEntryName).ToList();
            if (contentEntries.Count == 0)
                return data;
            using var memory = new MemoryStream();
            using (var content = new ZipArchive(memory, ZipArchiveMode.Create, true))
                foreach (var entry in contentEntries)
                {
                    using var source = entry.Open();
                    using var target = content.CreateEntry(entry.FullName).Open();
                    source.CopyTo(target);
                }
            data.ZIPDatei = memory.ToArray();
            return data;
        }
    }

    public class BELSATECVermessungsstelle
    {
        public string Bezeichnung { get; set; }
        public string Zulassungsnummer { get; set; }
    }

    public class BELSATECAuftragsart
    {
        public string Bezeichnung { get; set; }
    }

    public class BELSATECFlurstueck
    {
        public string ALKISKennzeichen { get; set; }
        public eFlurstueckStatus Status { get; set; }
    }

    public enum eFlurstueckStatus
    {
        Bestand,
    }
}
