using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.BOM;

namespace Melnotro.ActiveBOM.Options
{
    /// <summary>
    /// A visible column: the parameter it shows and its width (null: the default width). Two infos
    /// are equal when they name the same parameter (ignoring case) with the same width.
    /// </summary>
    public sealed class GridColumnInfo : IGridColumnInfo, IEquatable<IGridColumnInfo>
    {
        public GridColumnInfo(string columnParameterName, int? width)
        {
            ColumnParameterName = columnParameterName;
            Width = width;
        }

        public string ColumnParameterName { get; }

        public int? Width { get; }

        public bool Equals(IGridColumnInfo other) =>
            other != null && string.Equals(ColumnParameterName, other.ColumnParameterName, StringComparison.OrdinalIgnoreCase) && Width == other.Width;

        public override bool Equals(object obj) => Equals(obj as IGridColumnInfo);

        public override int GetHashCode() => (ColumnParameterName?.ToUpperInvariant().GetHashCode() ?? 0) ^ (Width ?? -1);
    }

    public static class GridColumnInfoExtensions
    {
        /// <summary>
        /// The columns as name=width pairs, in order; a column without a width gets an empty value.
        /// </summary>
        public static ParameterList ToParameters(this IEnumerable<IGridColumnInfo> columns)
        {
            var parameters = new ParameterList();
            foreach (var column in columns)
                parameters.Add(column.ColumnParameterName, column.Width);
            return parameters;
        }

        /// <summary>
        /// The columns read back from name=width pairs; an empty or unreadable width is none.
        /// </summary>
        public static List<IGridColumnInfo> ToColumns(this IParameterList parameters) =>
            parameters.Select(p => (IGridColumnInfo)new GridColumnInfo(p.Key, int.TryParse(p.Value, out var width) ? width : (int?)null)).ToList();

        /// <summary>
        /// The columns as the BOM's visible order (name and width, -1 for a column without a width).
        /// </summary>
        public static IEnumerable<Tuple<string, int>> ToVisibleOrder(this IEnumerable<IGridColumnInfo> columns) =>
            columns.Select(column => Tuple.Create(column.ColumnParameterName, column.Width ?? -1)).ToList();

        /// <summary>
        /// The columns as name and width options (noWidth for a column without a width).
        /// </summary>
        public static IEnumerable<Tuple<string, int>> ToOptions(this IEnumerable<IGridColumnInfo> columns, int noWidth) =>
            columns.Select(column => Tuple.Create(column.ColumnParameterName, column.Width ?? noWidth)).ToList();

        /// <summary>The columns of a text of name=width entries (an empty width, no stored width) split at the delimiter.</summary>
        public static List<IGridColumnInfo> ToColumns(this string columns, char delimiter) =>
            ParameterList.FromString(columns, delimiter, true).ToColumns();

        /// <summary>The columns of a visible order (name and width; -1, no stored width).</summary>
        public static List<IGridColumnInfo> ToColumns(this IEnumerable<Tuple<string, int>> visibleOrder) =>
            visibleOrder.Select(entry => (IGridColumnInfo)new GridColumnInfo(entry.Item1, entry.Item2 < 0 ? null : entry.Item2)).ToList();
    }
}
