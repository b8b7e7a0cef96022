/*
 * Reads a zip package that holds a BELSATECData.xml entry, deserializes that entry into Data, and
 * keeps the bytes of each other entry in memory as ContentFiles, which SaveContentFile can later
 * write to disk. The path-based Load opens the file and passes the stream to the private
 * stream-based Load, and it records the path only when that call succeeds. Loading succeeds only
 * when the XML entry is found and deserialized, so IsLoaded and BelsatecFileName both depend on
 * Data.
 */
using GEOSOFT.GEORG.Creator;
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Xml.Serialization;

namespace BelsatecViewer
{
	public class Belsatec
	{
		public bool IsLoaded => Data != null;
		public string BelsatecFilePath { get; private set; }
		public string BelsatecFileName => !IsLoaded ? null : Path.GetFileName(BelsatecFilePath);
		public BELSATECData Data { get; private set; }
		public List<ContentFile> ContentFiles { get; } = new List<ContentFile>();

		public bool Load(string filePath)
		{
			// Clearing Data first means a missing file or a failed read leaves IsLoaded false.
			Data = null;
			if (string.IsNullOrEmpty(filePath) || !File.Exists(filePath))
				return false;
			using (var fileStream = File.OpenRead(filePath))
				if (Load(fileStream))
				{
					BelsatecFilePath = filePath;
					return true;
				}

			return false;
		}

		/// <summary>
		/// Check for file name (witout full path)
		/// </summary>
		/// <param name="filePath">file name (no full path)</param>
		/// <returns>true for valid file name</returns>
		private bool CheckFileName(string filePath)
		{
			// Only a bare name passes: "A.pdf" is accepted, but "docs/a.pdf" fails because
			// Path.GetFileName yields "a.pdf", and the ToLower calls make the comparison
			// case-insensitive.
			return !string.IsNullOrWhiteSpace(filePath) && filePath.ToLower() == Path.GetFileName(filePath).ToLower();
		}

		public string SaveContentFile(string filePath, string savePath = null)
		{
			if (CheckFileName(filePath) && IsLoaded && ContentFiles.Find(file => file.FileName == filePath) is ContentFile file)
			{
				if (string.IsNullOrEmpty(savePath))
					savePath = Path.GetTempPath() + file.FileName; // use system temp folder

				File.WriteAllBytes(savePath, file.Content);
				return File.Exists(savePath) ? savePath : null;
			}
			return null;
		}

		/// <summary>
		/// Load a BELSATEC xml project file (uncompressed) with all contents in this.Data
		/// The aufgabe contents in this.Files[]
		/// </summary>
		/// <returns></returns>
		private bool Load(Stream fileStream)
		{
			try
			{
				// The namespace must match the XML root element's namespace, or deserialization
				// throws and Load returns false.
				var root = new XmlRootAttribute(nameof(BELSATECData))
				{
					Namespace = "http://www.geosoft.no/BELSATEC/1.8/"
				};
				var serializer = new XmlSerializer(typeof(BELSATECData), root);
				using (var archive = new ZipArchive(fileStream, ZipArchiveMode.Read))
				{
					var dataEntry = archive.GetEntry(nameof(BELSATECData) + ".xml");
					if (dataEntry != null)
					{
						using (var dataStream = dataEntry.Open())
							if (serializer.Deserialize(dataStream) is BELSATECData data)
								Data = data;
					}

					ContentFiles.Clear();
					foreach (var entry in archive.Entries)
					{
						// Matching on Name rather than FullName skips an entry with this name in
						// any folder.
						if (nameof(BELSATECData) + ".xml" != entry.Name)
						{
							using (var contentEntry = entry.Open())
							using (var memoryStream = new MemoryStream())
							{
								contentEntry.CopyTo(memoryStream);
								var content = memoryStream.ToArray();
								ContentFiles.Add(new ContentFile(entry.FullName, content));
							}
						}
					}
				}
				return Data != null;
			}
			catch (Exception)
			{
				Data = null;
				return false;
			}
		}
	}

}
