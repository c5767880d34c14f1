using System;
using Melnotro.BOM.Catalog;

namespace Melnotro.BOM.SupplyChain
{
    /// <summary>
    /// A part source (a parts database or a supplier service) that supply data can come from.
    /// </summary>
    public sealed class PartSourceInfo
    {
        public PartSourceInfo(string name, string guid, PartSourceType type)
        {
            Name = name;
            Guid = guid;
            Type = type;
        }

        public string Name { get; }
        public string Guid { get; }
        public PartSourceType Type { get; }

        /// <summary>
        /// The same source: same type and guid, whatever its name is now.
        /// </summary>
        public bool IsSameAs(PartSourceInfo other) =>
            other != null && Type == other.Type && string.Equals(Guid, other.Guid, StringComparison.OrdinalIgnoreCase);
    }
}
