/*
 * Holds project records keyed by id and marks one of them as the root. RootProject returns null
 * when RootProjectId is null, empty or not a key in the dictionary.
 */
using System.Collections.Generic;

namespace Melnotro.Designer.Mechatronic.Contracts
{
    public class MbaProjectMap
    {
        private Dictionary<string, ProjectData> map = new Dictionary<string, ProjectData>();

        /// <summary>
        /// Returns the live dictionary, so callers add and remove entries directly.
        /// </summary>
        public Dictionary<string, ProjectData> Data => map;

        public string RootProjectId { get; set; }

        public ProjectData RootProject => string.IsNullOrEmpty(RootProjectId) || !Data.ContainsKey(RootProjectId) ? null : Data[RootProjectId];
    }

    public class BaseProjectData
    {
        public string ID { get; set; }
        public string Name { get; set; }
    }
}
