// Stand-in for the FastWpfGrid library (see the README's stand-ins table).
using System;

namespace FastWpfGrid
{
    /// <summary>A place in the grid: a cell (row and column), a row or column header, or the grid header.</summary>
    public interface IFastGridCellAddress
    {
        int? Row { get; }

        int? Column { get; }

        bool IsGridHeader { get; }
    }

    /// <summary>A cell address; equal when it names the same place.</summary>
    public class FastGridCellAddress : IFastGridCellAddress, IEquatable<FastGridCellAddress>
    {
        public FastGridCellAddress(int? row, int? column, bool isGridHeader = false)
        {
            Row = row;
            Column = column;
            IsGridHeader = isGridHeader;
        }

        public int? Row { get; }

        public int? Column { get; }

        public bool IsGridHeader { get; }

        public bool Equals(FastGridCellAddress other) =>
            other != null && Row == other.Row && Column == other.Column && IsGridHeader == other.IsGridHeader;

        public override bool Equals(object obj) => Equals(obj as FastGridCellAddress);

        public override int GetHashCode() => ((Row ?? -1) * 397) ^ (Column ?? -1) ^ (IsGridHeader ? 1 << 30 : 0);
    }
}
