/*
 * Maps document file paths to their positions in a project, with a fresh Guid identifying each
 * instance. This class never changes the map after construction; renaming produces a new instance,
 * so a changed Id signals a changed order.
 */
using System;
using System.Collections.Generic;

namespace Melnotro.Sch.Core.ProjectUtils
{
    public class ProjectDocumentsOrder
    {
        private readonly IReadOnlyDictionary<string, int> positionsMap;

        public Guid Id { get; }

        public ProjectDocumentsOrder(IReadOnlyDictionary<string, int> positionsMap)
        {
            Id = Guid.NewGuid();
            this.positionsMap = positionsMap;
        }

        public static ProjectDocumentsOrder CreateEmpty()
        {
            return new ProjectDocumentsOrder(new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase));
        }

        public bool TryGetPositionByFilePath(string documentFilePath, out int documentPosition)
        {
            // Case sensitivity follows the comparer of the dictionary passed in; CreateEmpty and
            // renamed copies ignore case.
            return positionsMap.TryGetValue(documentFilePath, out documentPosition);
        }

        public ProjectDocumentsOrder RenameProjectDocument(string projectDocumentOldFilePath, string projectDocumentNewFilePath)
        {
            // An unknown old path returns this same instance and Id. Otherwise every entry is
            // copied, e.g. {a.SchDoc:0, b.SchDoc:1} renamed from a.SchDoc to c.SchDoc gives
            // {c.SchDoc:0, b.SchDoc:1} under a new Id.
            if (!positionsMap.ContainsKey(projectDocumentOldFilePath))
            {
                return this;
            }
            var positions = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
            foreach (var position in positionsMap)
            {
                if (position.Key.Equals(projectDocumentOldFilePath, StringComparison.OrdinalIgnoreCase))
                {
                    positions[projectDocumentNewFilePath] = position.Value;
                }
                else
                {
                    positions[position.Key] = position.Value;
                }
            }
            return new ProjectDocumentsOrder(positions);
        }
    }
}
