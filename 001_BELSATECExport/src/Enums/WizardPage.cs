/*
 * Lists the wizard pages in order; None is 0, which makes it the default value.
 */
namespace EvteRio.Enums
{
    public enum WizardPage
    {
        None,
        Start,
        GEObüroIntegration,
        Auftrag,
        Adressen,
        AuftragGemarkungen,
        Vorgänge,
        Dateien,
        EvteRio,
        ProgrammEnde,
    }
}
