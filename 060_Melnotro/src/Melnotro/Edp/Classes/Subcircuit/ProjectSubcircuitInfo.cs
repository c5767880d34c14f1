using System.Collections.Generic;
using System.Linq;
using RT_CommonInterfaces;

namespace Melnotro.Edp.Classes.Subcircuit
{
    /// <summary>
    /// A subcircuit taken from a server project's design: the extracted documents' base path, the
    /// depth they reach and the subcircuit's id at each depth. A placeholder names the project only,
    /// until its subcircuits are extracted.
    /// </summary>
    public class ProjectSubcircuitInfo : IProjectSubcircuitInfo
    {
        private readonly IReadOnlyList<(int depth, string id)> subcircuitIds;

        private ProjectSubcircuitInfo(string name, string projectGuid, string filePath, string description, int maxDepth,
            IEnumerable<(int, string)> subcircuitIds)
        {
            Name = name;
            ProjectGuid = projectGuid;
            FilePath = filePath;
            Description = description;
            MaxDepth = maxDepth;
            this.subcircuitIds = (subcircuitIds ?? Enumerable.Empty<(int, string)>()).ToList();
        }

        public string Name { get; }
        public string ProjectGuid { get; }
        public string FilePath { get; }
        public string Description { get; }
        public int MaxDepth { get; }

        public static ProjectSubcircuitInfo Create(string name, string projectGuid, string filePath, string description, int maxDepth,
            IEnumerable<(int, string)> subcircuitIds = null)
            => new ProjectSubcircuitInfo(name, projectGuid, filePath, description, maxDepth, subcircuitIds);

        public static ProjectSubcircuitInfo CreatePlaceholder(string projectGuid, string description)
            => new ProjectSubcircuitInfo(description, projectGuid, string.Empty, description, 0, null);

        public string GetName() => Name;

        public string GetDescription() => Description;

        public string GetProjectGUID() => ProjectGuid;

        public string GetFilePath() => FilePath;

        public int GetMaxDepth() => MaxDepth;

        /// <summary>
        /// The id at a depth beyond the extracted ones is the deepest id (the content stops there).
        /// </summary>
        public string GetSubcircuitId(int depth)
            => subcircuitIds.Where(s => s.depth <= depth).OrderByDescending(s => s.depth).Select(s => s.id).FirstOrDefault() ?? string.Empty;
    }
}
