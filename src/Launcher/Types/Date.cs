/*
 * Wraps an optional DateTime as a comparable date that parses from and prints as yyyyMMdd, with a
 * slash-separated form for spreadsheet cells; a missing value prints as null.
 */
using System;

namespace Launcher.Types
{
    internal class Date(DateTime? value) : IComparable<Date>
    {
        private readonly DateTime? _value = value;

        public String ToExcelValue()
        {
            return _value?.ToString("yyyy/MM/dd");
        }

        /// <summary>
        /// A missing value sorts before any present one, and two missing values compare as equal.
        /// </summary>
        public int CompareTo(Date other)
        {
            if (_value == null && other._value == null) return 0;
            if (other._value == null) return 1;
            if (_value == null) return -1;
            return _value.Value.CompareTo(other._value.Value);
        }

        public override string ToString()
        {
            return _value?.ToString("yyyyMMdd");
        }

        public static Date Parse(string value)
        {
            return new Date(DateTime.ParseExact(value, "yyyyMMdd", null));
        }
    }
}
