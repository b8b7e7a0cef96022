/*
 * Exposes one row that links an Auftrag to a Gemarkung as an IAuftragGemarkung, and reads values
 * from columns when accessed. Columns whose names start with '#' hold ids of related records.
 * Selected is written back to the row's "Auswahl" column.
 */
namespace EvteRio.Model
{
    using EvteRio.Contracts;
    using VELVORA.Core.Data;

    internal class AuftragGemarkung : DataRowItem, IAuftragGemarkung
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

        public int Id => GetValue<int>("ID");

        public int AuftragId => GetValue<int>("#Auftrag");

        public int GemarkungId => GetValue<int>("#Gemarkung");

        public string Flur => GetValue<string>(nameof(Flur));

        public string Flurstück => GetValue<string>(nameof(Flurstück));

        /// <summary>
        /// The Adresse and Flurstücksinfo ids may be null, whereas the Auftrag and Gemarkung ids
        /// are read as non-nullable ints.
        /// </summary>
        public int? AdresseId => GetValue<int?>("#Adresse");

        public int? FlurstücksinfoId => GetValue<int?>("#Flurstücksinfo");

        public string Name => GetValue<string>(nameof(Name));

        public string Gemarkungsschlüssel => GetValue<string>(nameof(this.Gemarkungsschlüssel));

        public AuftragGemarkung(
            System.Data.DataRow row)
            : base(row)
        {
        }
    }
}
