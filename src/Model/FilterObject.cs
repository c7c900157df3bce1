using System;

namespace winreg.Model
{
    public sealed class FilterObject
    {
        /// <summary>
        /// Path of the property the filter compares, resolved by name.
        /// </summary>
        public string PropertyPath { get; set; } = "";      // napr. "stateShort"
        public FilterOperacia Op { get; set; } = FilterOperacia.Equals;
        /// <summary>
        /// Value is used by single-value operators, Min and Max only by Between.
        /// </summary>
        public object? Value { get; set; }            // string, double, int, DateTime, bool...
        public object? Min { get; set; }              // pre Between
        public object? Max { get; set; }              // pre Between
    }
}
