using System;

namespace Melnotro.BOM.SupplyChain
{
    /// <summary>
    /// A part source as the user ranked it among the favorite suppliers: whether it is used and its
    /// one-based position in the whole list. Equal when all three are.
    /// </summary>
    public sealed class PartSourceSelection : IEquatable<PartSourceSelection>
    {
        public PartSourceSelection(PartSourceInfo partSource, bool enabled, int priorityIndex)
        {
            PartSource = partSource;
            Enabled = enabled;
            PriorityIndex = priorityIndex;
        }

        public PartSourceInfo PartSource { get; }

        public bool Enabled { get; }

        public int PriorityIndex { get; }

        public bool Equals(PartSourceSelection other) =>
            other != null && Enabled == other.Enabled && PriorityIndex == other.PriorityIndex
            && (ReferenceEquals(PartSource, other.PartSource) || (PartSource != null && PartSource.IsSameAs(other.PartSource)));

        public override bool Equals(object obj) => Equals(obj as PartSourceSelection);

        public override int GetHashCode() => ((PartSource?.Guid?.ToUpperInvariant().GetHashCode() ?? 0) * 397) ^ (PriorityIndex * 2 + (Enabled ? 1 : 0));
    }
}
