/*
 * Event data holding a suggested directory and file name, a settable result path and a Cancel
 * flag.
 */
namespace EvteRio.Model
{
    using System;

    public class SaveFileEventArgs : EventArgs
    {
        public string InitialDirectory { get; set; }

        public string InitialFileName { get; set; }

        public string FilePath { get; set; }

        public bool Cancel { get; set; }
    }
}
