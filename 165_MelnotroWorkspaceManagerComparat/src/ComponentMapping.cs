using System.Collections.Generic;
using Rt_SystemDesign;

namespace Melnotro.WorkspaceManager.Comparators
{
    /// <summary>
    /// Provides a mapping between System Design component IDs and their corresponding information.
    /// </summary>
    /// <remarks>
    /// Whenever we encounter a System Design component (lot 1 or lot 2), we add an entry to this dictionary.
    /// Before adding, we check if we already have mapping information for other components within the same
    /// System Design. If so, we merge our component with it.
    /// This adds the component ID to the existing list of harness IDs and maintains the partner component (if any).
    /// </remarks>
    public class ComponentMapping
    {
        /// <summary>
        /// Represents the mapping information.
        /// </summary>
        /// <param name="SystemDesignDefinitionId">The ID of the corresponding System Design circuit definition.</param>
        /// <param name="SystemDesignComponentId">The ID of the System Design component on the other side (lot 1 or lot 2).</param>
        /// <param name="TerminationType">Specifies whether this harness has two ends (Bidirectional) or one end (External terminal).</param>
        /// <param name="IsFirst">Indicates whether the harness begins on this side or not.</param>
        /// <param name="HarnessUniqueIds">The list of component IDs on this side that belong to the System Design.</param>
        /// <param name="CombinedDesignator">Combination of component designators on this side (used for harnesses with multiple endpoints).</param>
        public record MappingInfo(
            int SystemDesignDefinitionId,
            string SystemDesignComponentId,
            TerminationType TerminationType,
            bool IsFirst,
            IEnumerable<string> HarnessUniqueIds,
            string CombinedDesignator);

        /// <summary>
        /// Retrieves the mapping corresponding to the provided value.
        /// </summary>
        public MappingInfo this[int definitionId] => mappingsByDefinitionId[definitionId];

        /// <summary>
        /// Retrieves the mapping corresponding to the provided value.
        /// </summary>
        public MappingInfo this[string componentId] => mappingsByComponentId[componentId];

        /// <summary>
        /// Attempts to retrieve the mapping corresponding to the provided value.
        /// </summary>
        public bool TryGetValue(int definitionId, out MappingInfo mappingInfo) =>
            mappingsByDefinitionId.TryGetValue(definitionId, out mappingInfo);

        /// <summary>
        /// Attempts to retrieve the mapping corresponding to the provided value.
        /// </summary>
        public bool TryGetValue(string componentId, out MappingInfo mappingInfo) =>
            mappingsByComponentId.TryGetValue(componentId, out mappingInfo);

        /// <summary>
        /// Adds the provided mapping.
        /// </summary>
        public void Add(int definitionId, string componentId, MappingInfo mappingInfo)
        {
            // The indexer assignment overwrites existing keys instead of throwing. A repeated
            // definition or component ID therefore replaces the earlier mapping, and both
            // dictionaries end up pointing to the same record.
            mappingsByDefinitionId[definitionId] = mappingInfo;
            mappingsByComponentId[componentId] = mappingInfo;
        }

        /// <summary>
        /// The two dictionaries are only kept in step through Add. The indexers throw
        /// KeyNotFoundException for an unknown key. Use TryGetValue when the key may be absent.
        /// </summary>
        private Dictionary<int, MappingInfo> mappingsByDefinitionId = new();
        private Dictionary<string, MappingInfo> mappingsByComponentId = new();
    }
}
