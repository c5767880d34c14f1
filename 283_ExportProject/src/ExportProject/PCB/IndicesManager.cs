/*
 * Assigns a GUID string to each distinct list of indices. If an element-by-element equal list
 * (same values, same order) is already stored, its existing id is returned and nothing new is
 * added.
 */
using System.Linq;

namespace ExportProject.PCB
{
    public class IndicesManager
    {
        public Dictionary<string, List<int>> IdToIndices { get; }

        public IndicesManager()
        {
            IdToIndices = [];
        }

        public string? AddIfUnique(List<int> indices)
        {
            // Linear scan over all stored lists. When nothing matches, FirstOrDefault yields a
            // default pair whose Key is null, which leads to a new id being made.
            var containsAlreadyId = IdToIndices.FirstOrDefault(cachedIndices => cachedIndices.Value.SequenceEqual(indices)).Key;
            if (containsAlreadyId != null)
            {
                return containsAlreadyId;
            }

            var uniqueId = Guid.NewGuid().ToString();
            // The caller's list is stored by reference. Changing it afterwards changes what later
            // lookups compare against.
            IdToIndices.Add(uniqueId, indices);
            return uniqueId;
        }
    }
}
