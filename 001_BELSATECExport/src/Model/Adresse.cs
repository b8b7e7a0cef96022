/*
 * Wraps one address row of a data table as an IAdresse, and the base DataRowItem reads each
 * property from a column whenever it is accessed. Most properties map to a column of the same
 * name, while others use fixed names such as "Auswahl", "ID", "Strasse" or names starting with
 * '#'. Selected is stored back into the row. The IsKostenträger and FürFortführungsMitteilung
 * flags live only in fields of this object. Each setter raises a property-change notification only
 * when the value actually changes.
 */
namespace EvteRio.Model
{
    using System;

    using EvteRio.Contracts;
    using VELVORA.Core.Data;
    using VELVORA.GEObüro.Contracts.Data;

    internal class Adresse : DataRowItem, IAdresse
    {
        /// <summary>
        /// Unlike Selected, these two flags are never written to the underlying row.
        /// </summary>
        private bool isKostenträger;
        private bool fürFortführungsMitteilung;

        public bool Selected
        {
            get => GetValue<bool>("Auswahl");
            set
            {
                if (Selected == value)
                {
                    return;
                }

                SetValue("Auswahl", value);
                OnPropertyChanged(nameof(Selected));
            }
        }

        public int AdresseId => GetValue<int>("ID");

        /// <summary>
        /// Multi-line names are flattened to one line. "A\r\nB" first becomes "A\r, B" when \n is
        /// replaced, and then "A, B" once the leftover \r is removed. A null column yields the
        /// placeholder text.
        /// </summary>
        public string Name => GetValue<string>(nameof(Name))?.Replace("\n", ", ")?.Replace("\r", string.Empty) ?? "<Kein Name vorhanden>";

        public string Firma => GetValue<string>(nameof(Firma));

        public string AkademischerTitel1 => GetValue<string>(nameof(this.AkademischerTitel1));

        public string Adelstitel1 => GetValue<string>(nameof(this.Adelstitel1));

        public string Vorname1 => GetValue<string>(nameof(this.Vorname1));

        public string Nachname1 => GetValue<string>(nameof(this.Nachname1));

        public string AkademischerTitel2 => GetValue<string>(nameof(this.AkademischerTitel2));

        public string Adelstitel2 => GetValue<string>(nameof(this.Adelstitel2));

        public string Vorname2 => GetValue<string>(nameof(this.Vorname2));

        public string Nachname2 => GetValue<string>(nameof(this.Nachname2));

        public string Abteilung => GetValue<string>(nameof(this.Abteilung));

        public string Straße => GetValue<string>("Strasse");

        public string Hausnummer => GetValue<string>(nameof(Hausnummer));

        public string Postleitzahl => GetValue<string>(nameof(Postleitzahl));

        public string Ort => GetValue<string>(nameof(Ort));

        public int? Anrede1Id => GetValue<int?>("#PAnrede");

        /// <summary>
        /// The raw id is cast straight to ANREDE, so an id with no matching enum member still gets
        /// converted.
        /// </summary>
        public string Anrede1 => ConvertAnredeToString((ANREDE?)this.Anrede1Id);

        public int? Anrede2Id => GetValue<int?>("#PAnrede#PAnrede2");

        public string Anrede2 => ConvertAnredeToString((ANREDE?)this.Anrede2Id);

        public bool IsKostenträger
        {
            get => this.isKostenträger;
            set
            {
                // Returning early on an unchanged value keeps bindings from being refreshed
                // needlessly.
                if (this.isKostenträger == value)
                {
                    return;
                }

                this.isKostenträger = value;
                OnPropertyChanged(nameof(IsKostenträger));
            }
        }

        public bool FürFortführungsMitteilung
        {
            get => this.fürFortführungsMitteilung;
            set
            {
                if (this.fürFortführungsMitteilung == value)
                {
                    return;
                }

                this.fürFortführungsMitteilung = value;
                OnPropertyChanged(nameof(FürFortführungsMitteilung));
            }
        }

        private static string ConvertAnredeToString(ANREDE? anrede)
        {
            if (!anrede.HasValue)
            {
                return null;
            }

            // Any value other than Herr, including ids with no matching member, yields "Frau";
            // only a null id yields null.
            return anrede == ANREDE.Herr ? "Herrn" : "Frau";
        }

        public Adresse(
            System.Data.DataRow row)
            : base(row)
        {
        }
    }
}
