/*
 * Holds a start directory, a Cancel flag and a list for chosen paths; the list is created up front
 * and cannot be replaced.
 */
namespace EvteRio.Model
{
    using System.Collections.Generic;

    public class SelectFilesEventArgs
    {
        public string InitialDirectory { get; set; }

        public List<string> FilePaths { get; } = new List<string>();

        public bool Cancel { get; set; }
    }
}
