/*
 * Event data that carries a single file path to the handler.
 */
namespace EvteRio.Model
{
    using System;

    public class FileEventArgs : EventArgs
    {
        public string FilePath { get; set; }
    }
}
