/*
 * Holds a read-only map from object unique IDs to net color values, and lookups go straight to
 * that map.
 */
using System;
using System.Collections.Generic;
using Melnotro.Sch.Interfaces.Compilation;

namespace Melnotro.Sch.Compilation.Compiler.NetColors
{
    public class NetColorsCache : INetColorsCache
    {
        private readonly IReadOnlyDictionary<string, uint> netColors;

        /// <summary>
        /// A new Guid is made per instance, so each rebuilt cache has its own identity even when
        /// the maps are equal.
        /// </summary>
        public Guid Id { get; } = Guid.NewGuid();

        public NetColorsCache(IReadOnlyDictionary<string, uint> netColors)
        {
            this.netColors = netColors;
        }

        public bool TryGetNetColor(string uniqueId, out uint netColor)
        {
            return netColors.TryGetValue(uniqueId, out netColor);
        }
    }
}
