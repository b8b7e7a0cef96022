/*
 * Exposes one Auftrag row of a data table as an IAuftrag, and reads each value from its column
 * when the property is read. Selected writes back into the row's "Auswahl" column and raises a
 * notification only when the value changes.
 */
namespace EvteRio.Model
{
    using EvteRio.Contracts;
    using EvteRio.Data;
    using VELVORA.Core.Data;

    internal class Auftrag : DataRowItem, IAuftrag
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

        public int AuftragId => GetValue<int>("ID");

        public string Name => GetValue<string>(nameof(Name));

        public string Auftragsart => GetValue<string>(nameof(Auftragsart));

        public string AuftragsartKurzname => GetValue<string>(nameof(this.AuftragsartKurzname));

        public string Firma => GetValue<string>(nameof(Firma));

        /// <summary>
        /// The column is looked up by a name held in AuftragRepository. If the row's table lacks
        /// that column, the property returns null instead of reading a column that does not exist.
        /// </summary>
        public string Zulassungsnummer => Row.Table.Columns.Contains(AuftragRepository.ZusätzlichesMitarbeiterfeldZulassungsnummer)
                                              ? GetValue<string>(
                                                  AuftragRepository.ZusätzlichesMitarbeiterfeldZulassungsnummer)
                                              : null;

        public string Lage => GetValue<string>(nameof(Lage));

        public Auftrag(
            System.Data.DataRow row)
            : base(row)
        {
        }
    }
}
