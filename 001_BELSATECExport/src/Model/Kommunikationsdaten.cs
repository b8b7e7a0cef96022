/*
 * Mutable holder for contact data, with each kind kept as an array so that it can hold several
 * entries.
 */
namespace EvteRio.Model
{
    using EvteRio.Contracts;

    internal class Kommunikationsdaten : IKommunikationsdaten
    {
        public string[] EMails { get; set; }

        public string[] Telefonnummern { get; set; }

        public string[] Webseiten { get; set; }

        public string[] FaxNummern { get; set; }
    }
}
