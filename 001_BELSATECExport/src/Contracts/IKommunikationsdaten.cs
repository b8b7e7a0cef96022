/*
 * Holds the contact data of one address as string arrays, one per kind.
 */
namespace EvteRio.Contracts
{
    public interface IKommunikationsdaten
    {
        string[] EMails { get; }
        string[] Telefonnummern { get; }
        string[] Webseiten { get; }
        string[] FaxNummern { get; }
    }
}
