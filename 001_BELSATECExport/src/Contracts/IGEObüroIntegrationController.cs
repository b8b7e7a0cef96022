/*
 * Internal contract to add an entry to ExterneProgramme and to check whether that integration
 * exists.
 */
namespace EvteRio.Contracts
{
    internal interface IGEObüroIntegrationController
    {
        void AddToExterneProgramme();
        bool IsIntegrated();
    }
}
