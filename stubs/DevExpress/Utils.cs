// Stand-in for the DevExpress WinForms suite (commercial, not served by any registry): shared options and helpers.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace DevExpress.Utils
{
    public enum DefaultBoolean
    {
        True,
        False,
        Default,
    }

    public enum WordWrap
    {
        Default,
        Wrap,
        NoWrap,
    }

    public class FormatInfo
    {
        public string FormatString { get; set; }
        public IFormatProvider Format { get; set; }

        public string GetDisplayText(object value)
        {
            if (value == null || string.IsNullOrEmpty(FormatString))
                return Convert.ToString(value, Format ?? CultureInfo.CurrentCulture);
            var format = FormatString.Contains("{0") ? FormatString : "{0:" + FormatString + "}";
            return string.Format(Format ?? CultureInfo.CurrentCulture, format, value);
        }
    }

    public class AppearanceObject
    {
        public AppearanceOptions Options { get; } = new AppearanceOptions();
        public TextOptions TextOptions { get; } = new TextOptions();
        public int FontSizeDelta { get; set; }
    }

    public class AppearanceOptions
    {
        public bool UseTextOptions { get; set; }
    }

    public class TextOptions
    {
        public WordWrap WordWrap { get; set; }
    }
}

namespace DevExpress.Utils.Extensions
{
    public static class EnumerableExtensions
    {
        public static void ForEach<T>(this IEnumerable<T> items, Action<T> action)
        {
            foreach (var item in items)
                action(item);
        }
    }
}

namespace DevExpress.Data
{
    public enum ColumnSortOrder
    {
        None,
        Ascending,
        Descending,
    }
}
