// Stand-in for the maker's framework VELVORA.Core: data rows, queries and repositories.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.Linq;
using VELVORA.Core.Contracts.Data;

namespace VELVORA.Core.Contracts.Data
{
    public interface IDataRow
    {
        DataRow Row { get; }
    }

    public interface ISelectQuery
    {
        string Select { get; }
        string TableSelect { get; }
        IEnumerable<object> Parameters { get; }
    }

    public interface IDbConnector
    {
        DbDataAdapter CreateDataAdapter(string sql);
        T ExecuteScalar<T>(string sql);
        int ExecuteNonQuery(string sql);
    }
}

namespace VELVORA.Core.Data
{
    public class DataRowItem : IDataRow, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public DataRow Row { get; }

        public DataRowItem(DataRow row)
        {
            Row = row;
        }

        public T GetValue<T>(string column) => (T)ConvertValue(Row[column], typeof(T));

        public void SetValue(string column, object value)
        {
            Row[column] = value == null ? DBNull.Value : ConvertValue(value, Row.Table.Columns[column].DataType);
        }

        public static object ConvertValue(object value, Type targetType)
        {
            var type = Nullable.GetUnderlyingType(targetType) ?? targetType;
            if (value == null || value is DBNull)
                return type.IsValueType && type == targetType ? Activator.CreateInstance(type) : null;
            if (type.IsInstanceOfType(value))
                return value;
            if (type == typeof(DateTime) && value is string text)
                return DateTime.Parse(text, CultureInfo.InvariantCulture);
            return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }

        public void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    public class DataRowItemRepository<TItem, TInterface>
        where TItem : DataRowItem, TInterface
    {
        protected readonly IDbConnector connector;
        private readonly ISelectQuery query;

        public DataTable DataTable { get; private set; }

        public DataRowItemRepository(IDbConnector connector, ISelectQuery query)
        {
            this.connector = connector;
            this.query = query;
        }

        public void Load()
        {
            var dataTable = new DataTable();
            using (var adapter = connector.CreateDataAdapter(query.Select))
                adapter.Fill(dataTable);
            DataTable = dataTable;
            OnLoaded();
        }

        protected virtual void OnLoaded()
        {
        }

        public BindingList<TInterface> GetItems()
        {
            var items = DataTable.Rows.Cast<DataRow>().Select(row => (TInterface)Activator.CreateInstance(typeof(TItem), row));
            return new BindingList<TInterface>(items.ToList());
        }
    }
}
