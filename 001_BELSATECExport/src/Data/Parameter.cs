/*
 * Exposes export settings from a NameValueCollection as typed properties, each read from the key
 * that equals the property's own name, plus a user id fixed at construction. Every read goes back
 * to the collection, so later changes to it show through, and a missing key gives null for the
 * string properties.
 */
using System.Collections.Specialized;

namespace EvteRio.Data
{
    public class Parameter
    {
        private readonly NameValueCollection settings;

        public Parameter(NameValueCollection settings, int? userId)
        {
            this.settings = settings;
            UserId = userId;
        }

        public int? UserId { get; }

        /// <summary>
        /// Only a value that bool.TryParse reads as true, such as "True" or "true", turns debug
        /// mode on; a missing, empty or unparseable value gives false.
        /// </summary>
        public bool DebugMode => bool.TryParse(settings[nameof(DebugMode)], out var debugMode) && debugMode;

        public string GemarkungsschlüsselPräfix => settings[nameof(GemarkungsschlüsselPräfix)];

        public string AuftragsartKurznameTeilung => settings[nameof(AuftragsartKurznameTeilung)];

        public string AuftragsartKurznameGebäudeeinmessung => settings[nameof(AuftragsartKurznameGebäudeeinmessung)];

        public string AuftragsartKurznameGrenzvermessung => settings[nameof(AuftragsartKurznameGrenzvermessung)];

        public string AuftragsartKurznameLanggestreckteAnlage => settings[nameof(AuftragsartKurznameLanggestreckteAnlage)];

        public string StandardZulassungsnummer => settings[nameof(StandardZulassungsnummer)];

        public string VorgangsartKurznameFFM => settings[nameof(VorgangsartKurznameFFM)];

        public string ZusätzlichesMitarbeiterfeldZulassungsnummer => settings[nameof(ZusätzlichesMitarbeiterfeldZulassungsnummer)];

        public string AdresstypNameEigentümer => settings[nameof(AdresstypNameEigentümer)];

        public string AdresstypNameNotar => settings[nameof(AdresstypNameNotar)];

        public string AdresstypNameSonstigeBeteiligter => settings[nameof(AdresstypNameSonstigeBeteiligter)];

        public string AdresstypNameAntragssteller => settings[nameof(AdresstypNameAntragssteller)];
    }
}
