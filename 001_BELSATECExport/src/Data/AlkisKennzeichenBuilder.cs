/*
 * Builds parcel identifiers for one Gemarkung entry of an order, yielding one fixed-layout string
 * per Flurstück found in the entry's free-text Flurstück field. GetKennzeichen normalizes the
 * Gemarkung key and Flur once, splits the text into single parcels, splits each parcel at "/" into
 * Zähler and Nenner, zero-pads each piece and joins them. Missing pieces become underscores rather
 * than zeros. The Parameter supplies the prefix for keys with fewer than five characters.
 */
using EvteRio.Contracts;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace EvteRio.Data
{
    public class AlkisKennzeichenBuilder
    {
        /// <summary>
        /// Fills absent pieces and the two trailing positions of every identifier.
        /// </summary>
        private const char DefaultChar = '_';
        private readonly Parameter parameter;
        public AlkisKennzeichenBuilder(Parameter parameter)
        {
            this.parameter = parameter;
        }

        /// <summary>
        /// Runs as an iterator, so nothing is computed until the result is enumerated. Example:
        /// with Flur "7" and Flurstück "12/3, 14" it yields key+"007"+"00012"+"0003"+"__" and
        /// key+"007"+"00014"+"____"+"__".
        /// </summary>
        public IEnumerable<string> GetKennzeichen(IAuftragGemarkung auftragGemarkung)
        {
            var gemarkungsschlüssel = GetGemarkungsschlüssel(auftragGemarkung);
            var flur = FormatFlur(auftragGemarkung.Flur);
            var flurstücke = GetFlurstücke(auftragGemarkung);
            foreach (var flurstück in flurstücke)
            {
                var alkisKennzeichen = FormatFlurstück(gemarkungsschlüssel, flur, flurstück);
                yield return alkisKennzeichen;
            }
        }

        private IEnumerable<string> GetFlurstücke(IAuftragGemarkung auftragGemarkung)
        {
            var flurstücke = SplitBySonderzeichenOrNull(auftragGemarkung.Flurstück);
            // Because of this fallback every entry yields at least one identifier: null text or
            // text without digits gives one with Zähler "_____" and Nenner "____".
            flurstücke = KorrigiereFlurstückeIfEmpty(flurstücke);
            return flurstücke;
        }

        private IEnumerable<string> KorrigiereFlurstückeIfEmpty(IEnumerable<string> flurstücke)
        {
            if(flurstücke==null || flurstücke.Count() == 0)
                flurstücke = new[] { string.Empty };
            return flurstücke;
        }

        public static IEnumerable<string> SplitBySonderzeichenOrNull(string text)
        {
            if (text == null)
                return null;
            // Every character other than a digit or "/" acts as a separator, so "12/3, 14a" splits
            // into "12/3", "", "14", "" and the blank parts are dropped; null is returned only for
            // null input.
            var splitted = Regex.Split(text, "[^0-9/]");
            return splitted.Where(f=>!string.IsNullOrWhiteSpace(f));
        }

        private string FormatFlurstück(string gemarkungsschlüssel, string flur, string flurstück)
        {
            SplitFlurstück(flurstück, out var zähler, out var nenner);
            var korrigierterZähler = KorrigiereFlurstückszähler(zähler);
            var korrigierterNenner = KorrigiereFlurstücksnenner(nenner);
            // For short inputs the result has 20 characters: 6 for the key, 3 for Flur, 5 for
            // Zähler, 4 for Nenner and 2 underscores; PadLeft never shortens, so longer inputs
            // make it longer.
            var formatiertesFlurstück = $"{gemarkungsschlüssel}{flur}{korrigierterZähler}{korrigierterNenner}{DefaultChar}{DefaultChar}";
            return formatiertesFlurstück;
        }

        private string KorrigiereFlurstücksnenner(string nenner)
        {
            if (nenner.Length<=0)
                return GetDefaultFlurstücksnenner();
            return KorrigiereNennerMitFührendenNullen(nenner);
        }

        private string KorrigiereNennerMitFührendenNullen(string nenner)
        {
            return nenner.PadLeft(4, '0');
        }

        private string GetDefaultFlurstücksnenner()
        {
            return new string(DefaultChar, 4);
        }

        private void SplitFlurstück(string flurstück, out string zähler, out string nenner)
        {
            string[] split = SplitFlurstückByTrenner(flurstück);
            zähler = GetZähler(split);
            nenner = GetNenner(split);
        }

        private string GetNenner(string[] split)
        {
            if (split == null || split.Length <= 1)
                return string.Empty;
            return split[1].Trim();
        }

        private string GetZähler(string[] split)
        {
            if (split == null || split.Length == 0)
                return string.Empty;
            return split[0].Trim();
        }

        private string[] SplitFlurstückByTrenner(string flurstück)
        {
            // RemoveEmptyEntries makes "12/" yield no Nenner and "" yield no parts, so the getters
            // fall back to empty strings; anything after a second "/" is ignored.
            return flurstück?.Split("/".ToCharArray(), System.StringSplitOptions.RemoveEmptyEntries);
        }

        private string KorrigiereFlurstückszähler(string zähler)
        {
            if(zähler.Length>0)
                return KorrigiereZählerMitFührendenNullen(zähler);
            return GetDefaultZähler();
        }

        private string KorrigiereZählerMitFührendenNullen(string zähler)
        {
            return zähler.PadLeft(5, '0');
        }

        private string GetDefaultZähler()
        {
            return new string(DefaultChar, 5);
        }

        private string FormatFlur(string flur)
        {
            // A null Flur becomes "000"; "7" becomes "007".
            return flur?.Trim().PadLeft(3, '0') ?? "000";
        }

        private string GetGemarkungsschlüssel(IAuftragGemarkung auftragGemarkung)
        {
            if(auftragGemarkung.Gemarkungsschlüssel==null)
                return GetDefaultGemarkungsschlüssel();
            var gemarkungsschlüssel = AddFührendeNullenToSchlüssel(auftragGemarkung.Gemarkungsschlüssel);
            // The check uses the unpadded key: "1234" receives the prefix, while "12345" only
            // becomes "012345".
            if (IsGemarkungsschlüsselOhneLänderkennung(auftragGemarkung.Gemarkungsschlüssel))
                gemarkungsschlüssel = AddLänderPräfixToSchlüssel(gemarkungsschlüssel);
            return gemarkungsschlüssel;
        }

        private string GetDefaultGemarkungsschlüssel()
        {
            return new string(DefaultChar, 6);
        }

        private string AddLänderPräfixToSchlüssel(string gemarkungsschlüssel6Stellig)
        {
            // The prefix overwrites as many leading characters of the padded six-character key as
            // it is long; with a two-character prefix, "001234" becomes prefix+"1234".
            var restlicherShlüssel = gemarkungsschlüssel6Stellig.Substring(parameter.GemarkungsschlüsselPräfix.Length);
            return parameter.GemarkungsschlüsselPräfix+restlicherShlüssel;
        }

        private string AddFührendeNullenToSchlüssel(string gemarkungsschlüssel)
        {
            return gemarkungsschlüssel.PadLeft(6, '0');
        }

        private bool IsGemarkungsschlüsselOhneLänderkennung(string schlüssel)
        {
            return schlüssel.Length < 5;
        }
    }
}
