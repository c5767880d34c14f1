/*
 * Answers whether a file path belongs to a project's documents, matching paths case-insensitively.
 * GetOrCreate returns the schematics collection itself when there is no ESD document. Otherwise it
 * returns a set holding every schematic path plus the ESD document's path.
 */
using Melnotro.Sch.Base.Cache;
using Melnotro.Sch.Core.Design.ElectronicsSystemDesign;
using System;
using System.Collections.Generic;

namespace Melnotro.Sch.Core.Design.Project
{
    public class ProjectDocumentsRelation : IProjectDocumentsRelation
    {
        private readonly HashSet<string> collection = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        protected ProjectDocumentsRelation(SchematicsCollection schematics)
        {
            foreach (var schematic in schematics.Values)
            {
                collection.Add(schematic.GetFilePath());
            }
        }

        /// <summary>
        /// Chains to the protected constructor first, so the schematic paths are already in the set
        /// when the ESD path is added.
        /// </summary>
        private ProjectDocumentsRelation(SchematicsCollection schematics, ElectronicsSystemDesignDocumentData esdDocument)
            : this(schematics)
        {
            collection.Add(esdDocument.GetFilePath());
        }

        public static IProjectDocumentsRelation GetOrCreate(SchematicsCollection schematics, ElectronicsSystemDesignDocumentData esdDocument)
        {
            if (esdDocument != null)
                return new ProjectDocumentsRelation(schematics, esdDocument);
            return schematics;
        }

        public bool ContainsByPath(string schematicPath)
        {
            return collection.Contains(schematicPath);
        }
    }
}
