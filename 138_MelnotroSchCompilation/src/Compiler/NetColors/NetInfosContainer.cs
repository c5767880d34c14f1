/*
 * Owns the current NetInfos and replaces it on each change with a copy whose version is one
 * higher, which is what NetColorsCacheUpdater compares. It also caches the export list built from
 * the map and drops it on every change.
 */
using System;
using System.Collections.Generic;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Data.Project;

namespace Melnotro.Sch.Compilation.Compiler.NetColors
{
    public class NetInfosContainer
    {
        /// <summary>
        /// Returned for nets without a color. Setting a net to this value removes the net instead
        /// of storing it.
        /// </summary>
        private const uint UndefinedNetColor = 0x20000000;

        private NetInfos netInfos = new NetInfos(0);
        private IReadOnlyList<string> netInfosToExport;

        public void Init(IReadOnlyDictionary<string, uint> netInfosMap)
        {
            // The given map is taken as is, comparer included, and the version goes up by one, for
            // example from 3 to 4.
            netInfos = new NetInfos(netInfos.Version + 1, netInfosMap);
            netInfosToExport = null;
        }

        public NetInfos GetNetInfos()
        {
            return netInfos;
        }

        public uint GetNetColorByName(string netName)
        {
            if (netInfos.TryGetNetColor(netName, out var netColor))
            {
                return netColor;
            }

            return UndefinedNetColor;
        }

        public void SetNetColorByName(string netName, uint netColor)
        {
            // The map is copied rather than edited, so a NetInfos handed out earlier keeps its
            // contents. The cast requires the current map to be a Dictionary<string, uint>.
            var netInfosMap = new Dictionary<string, uint>((Dictionary<string, uint>)netInfos.Map, StringComparer.OrdinalIgnoreCase);

            if (netColor != UndefinedNetColor)
            {
                netInfosMap[netName] = netColor;
            }
            else
            {
                netInfosMap.Remove(netName);
            }
            netInfos = new NetInfos(netInfos.Version + 1, netInfosMap);
            netInfosToExport = null;
        }

        public void ClearAllNetColors()
        {
            netInfos = new NetInfos(netInfos.Version + 1);
            netInfosToExport = null;
        }

        public int GetNetInfosToExportCount()
        {
            return GetOrCreateNetInfosToExport().Count;
        }

        public string GetNetInfoToExport(int index)
        {
            return GetOrCreateNetInfosToExport()[index];
        }

        private IReadOnlyList<string> GetOrCreateNetInfosToExport()
        {
            // The list is built on first request and reused until the next change resets it to
            // null.
            return netInfosToExport ??= Data.Project.Project.PrjPcbContent.GetNetInfosToExport(netInfos.Map);
        }
    }
}
