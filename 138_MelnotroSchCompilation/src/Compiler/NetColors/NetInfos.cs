/*
 * Pairs a version number with a map from net name to color, and callers hand out a new instance to
 * change it. Consumers compare versions to ignore older snapshots.
 */
using System;
using System.Collections.Generic;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Data.Project;

namespace Melnotro.Sch.Compilation.Compiler.NetColors
{
    public class NetInfos
    {
        public int Version { get; }
        public IReadOnlyDictionary<string, uint> Map { get; }

        /// <summary>
        /// The default map compares names case-insensitively, so "gnd" and "GND" share one entry.
        /// </summary>
        public NetInfos(int version)
            : this(version, new Dictionary<string, uint>(StringComparer.OrdinalIgnoreCase))
        {
        }

        public NetInfos(int version, IReadOnlyDictionary<string, uint> map)
        {
            Version = version;
            Map = map;
        }

        public int Count()
        {
            return Map.Count;
        }

        public bool TryGetNetColor(string netName, out uint netColor)
        {
            return Map.TryGetValue(netName, out netColor);
        }
    }
}
