// Stand-in for GEOSOFT.GEORG.Creator, the BELSATEC file library: an address of a BELSATEC file.
using System.Collections.Generic;

namespace GEOSOFT.GEORG.Creator
{
    public class BELSATECAdresse
    {
        public eAdressTyp AdressTyp { get; set; }
        public BELSATECNatuerlichePerson NatuerlichePerson1 { get; set; } = new BELSATECNatuerlichePerson();
        public BELSATECNatuerlichePerson NatuerlichePerson2 { get; set; } = new BELSATECNatuerlichePerson();
        public BELSATECJuristischePerson JuristischePerson { get; set; } = new BELSATECJuristischePerson();
        public string Straße { get; set; }
        public string Hausnummer { get; set; }
        public string Postleitzahl { get; set; }
        public string Ort { get; set; }
        public string Telefon1 { get; set; }
        public string Telefon2 { get; set; }
        public string Telefon3 { get; set; }
        public string Telefon4 { get; set; }
        public string Fax { get; set; }
        public string EmailAdresse1 { get; set; }
        public string EmailAdresse2 { get; set; }
        public string EmailAdresse3 { get; set; }
        public string Homepage { get; set; }
        public List<eBELSATECAdresseFunktion> Funktionen { get; set; } = new List<eBELSATECAdresseFunktion>();
    }

    public class BELSATECNatuerlichePerson
    {
        public string Anrede { get; set; }
        public string Vorname { get; set; }
        public string Nachname { get; set; }
        public string AkademischerTitel { get; set; }
        public string Adelstitel { get; set; }
    }

    public class BELSATECJuristischePerson
    {
        public string Bezeichnung { get; set; }
        public string Abteilung { get; set; }
        public string Ansprechpartner { get; set; }
    }

    public enum eAdressTyp
    {
        Natuerlich,
        Natuerlich_2,
        Juristisch,
    }

    public enum eBELSATECAdresseFunktion
    {
        ohne,
        Eigentümer,
        Antragssteller,
        Kostenträger,
        Fortführungsmitteilung,
        Notar,
        SonstigeBeteiligter,
    }
}
