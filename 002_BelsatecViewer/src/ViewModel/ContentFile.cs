/*
 * Holds one contained file's bytes plus the name, extension and size text derived from its path;
 * the parameterless constructor leaves everything null.
 */
using System.IO;
using VELVORA.Core;

namespace BelsatecViewer
{
	public class ContentFile
	{
		public ContentFile()
		{
		}

		public ContentFile(string fullName, byte[] content)
		{
			FullName = fullName;
			Name = Path.GetFileName(fullName);
			Extension = Path.GetExtension(fullName);
			Size = ByteUnit.ToString(content.LongLength);
			Content = content;
		}

		public string FullName { get; set; }
		public string Name { get; set; }
		public string Extension { get; set; }
		public string Size { get; set; }
		public string FileName => FullName;
		public byte[] Content { get; }
	}
}
