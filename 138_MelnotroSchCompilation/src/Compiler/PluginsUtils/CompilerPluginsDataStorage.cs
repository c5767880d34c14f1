/*
 * Collects batches of unique-id mappings, each tagged with a project version and a project file
 * path, and hands them out grouped per project file when a caller asks for all batches up to a
 * given version. A single lock guards the list, so adding and taking may happen from different
 * threads. Taken batches are removed, so each batch is returned once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Core.Model.ConsistencyStrategy;

namespace Melnotro.Sch.Compilation.Compiler.PluginsUtils
{
    public class CompilerPluginsDataStorage
    {
        private readonly object syncObject = new object();
        private readonly List<(int projectVersion, string projectFilePath, IReadOnlyList<UniqueIdMappingInfo> uniqueIdMappings)> uniqueIdMappings
            = new List<(int projectVersion, string projectFilePath, IReadOnlyList<UniqueIdMappingInfo> uniqueIdMappings)>();

        public void AddUniqueIdMappings(IEnumerable<(int projectVersion, string projectFilePath, IReadOnlyList<UniqueIdMappingInfo> uniqueIdMappings)> uniqueIdMappingsToAdd)
        {
            lock (syncObject)
            {
                uniqueIdMappings.AddRange(uniqueIdMappingsToAdd);
            }
        }

        /// <summary>
        /// Walks the list backwards so that RemoveAt does not shift unvisited entries, and prepends
        /// each earlier batch to what was already gathered so that each list keeps insertion order.
        /// Example: [(1,A,m1),(3,A,m2),(2,A,m3)] with max 2 gives A = m1 then m3, and leaves only
        /// (3,A,m2) stored.
        /// </summary>
        public IReadOnlyDictionary<string, IReadOnlyList<UniqueIdMappingInfo>> TakeUniqueIdMappings(int maxProjectVersion)
        {
            lock (syncObject)
            {
                // The shared empty map is returned only when nothing is stored; if entries exist
                // but all are newer than the limit, a new empty map comes back.
                if (uniqueIdMappings.Count == 0)
                {
                    return EmptyUniqueIdMappingsMap;
                }

                // Project file paths are keyed ignoring case, so paths that differ only in letter
                // case merge into one list.
                var uniqueIdMappingsMap = new Dictionary<string, IReadOnlyList<UniqueIdMappingInfo>>(StringComparer.OrdinalIgnoreCase);
                for (var i = uniqueIdMappings.Count - 1; i >= 0; i--)
                {
                    var (projectVersion, projectFilePath, projectUniqueIdMappings) = uniqueIdMappings[i];
                    if (projectVersion <= maxProjectVersion)
                    {
                        if (uniqueIdMappingsMap.TryGetValue(projectFilePath, out var existingProjectUniqueIdMappings))
                        {
                            uniqueIdMappingsMap[projectFilePath] = projectUniqueIdMappings.Concat(existingProjectUniqueIdMappings).ToList();
                        }
                        else
                        {
                            uniqueIdMappingsMap.Add(projectFilePath, projectUniqueIdMappings);
                        }

                        uniqueIdMappings.RemoveAt(i);
                    }
                }

                return uniqueIdMappingsMap;
            }
        }

        private static readonly IReadOnlyDictionary<string, IReadOnlyList<UniqueIdMappingInfo>> EmptyUniqueIdMappingsMap
            = new Dictionary<string, IReadOnlyList<UniqueIdMappingInfo>>(StringComparer.OrdinalIgnoreCase);
    }
}
