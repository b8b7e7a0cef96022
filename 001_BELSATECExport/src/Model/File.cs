/*
 * Plain mutable holder for a file's name, path, extension and size in megabytes.
 */
namespace EvteRio.Model
{
    using EvteRio.Contracts;

    internal class File : IFile
    {
        public string Name { get; set; }

        public string Path { get; set; }

        public float SizeInMb { get; set; }

        public string Extension { get; set; }
    }
}
