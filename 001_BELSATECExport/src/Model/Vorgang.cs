/*
 * Exposes one Vorgang row of a data table as an IVorgang, and reads each value from its column
 * when accessed. Columns whose names start with '#' hold ids of related records. Selected is
 * written back to "Auswahl" and raises a notification only when the value changes.
 */
namespace EvteRio.Model
{
    using System;

    using EvteRio.Contracts;
    using VELVORA.Core.Data;

    internal class Vorgang : DataRowItem, IVorgang
    {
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

        public int VorgangId => GetValue<int>("ID");

        public int VorgangsartId => GetValue<int>("#Vorgangsart");

        /// <summary>
        /// The Auftrag and Adresse links are nullable, while the Vorgangsart and Dokument ids are
        /// read as plain ints.
        /// </summary>
        public int? AuftragId => GetValue<int?>("#Auftrag");

        public int? AdresseId => GetValue<int?>("#Adresse");

        public int DokumentId => GetValue<int>("#Dokument");

        public DateTime Datum => GetValue<DateTime>(nameof(Datum));

        public string Bemerkung => GetValue<string>(nameof(Bemerkung));

        public string Name => GetValue<string>(nameof(Name));

        public Vorgang(
            System.Data.DataRow row)
            : base(row)
        {
        }
    }
}
