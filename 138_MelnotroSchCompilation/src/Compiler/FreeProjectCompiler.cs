using System;
using System.Collections.Generic;

using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Compilation.Adapters;
using Melnotro.Sch.Compilation.AdaptersUtils;
using Melnotro.Sch.Compilation.Interfaces;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.ProjectUtils;

using NLog;

namespace Melnotro.Sch.Compilation.Compiler
{
    /// <summary>
    /// Special <see cref="ICompiler"/> implementation (i.e. strategy for <see cref="CompilerAdapter"/>) meant to discharge responsibilities of
    /// obsolete <c>FreeDocumentsManager</c> class.
    /// </summary>
    public class FreeProjectCompiler : ICompiler
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
        private readonly ProjectData projectData;
        private readonly FreeProjectContainer projectContainer;

        /// <summary>
        /// projectData is kept as given. Each compilation request copies it before reading
        /// schematics.
        /// </summary>
        public FreeProjectCompiler(ProjectData projectData, FreeProjectContainer projectContainer)
        {
            this.projectData = projectData;
            this.projectContainer = projectContainer;
        }

        /// <inheritdoc />
        public void RequestCompilation(string info)
        {
            Logger.Info("(V{0}) Compilation requested (Free documents): {1}", projectData.Version, info);

            // All three maps ignore case, which matches the lookups in FreeProjectContainer. They
            // start empty, so a project with no schematics publishes three empty maps.
            Dictionary<string, Lazy<DocumentLogicalAdapter>> freeDocsPathMap =
                new Dictionary<string, Lazy<DocumentLogicalAdapter>>(StringComparer.OrdinalIgnoreCase);
            Dictionary<string, Lazy<DocumentLogicalAdapter>> freeDocsNamesMap =
                new Dictionary<string, Lazy<DocumentLogicalAdapter>>(StringComparer.OrdinalIgnoreCase);
            Dictionary<string, Lazy<DocumentLogicalAdapter>> freeDocsUniqueIdsMap =
                new Dictionary<string, Lazy<DocumentLogicalAdapter>>(StringComparer.OrdinalIgnoreCase);

            // Important note: we strictly use projectDataCopy instead of projectData here since apparently (see also OnExecute in Unload.cs) 
            // it looks like unload is sometimes incorrect (!). Since it resets projectData (DataModel wrapper) causing problems,
            // the above implementation should probably do until the mentioned unload issue gets properly resolved
            ProjectData projectDataCopy = ProjectUtils.CreateProjectCopy(projectData, new ProjectCopyOptions());
            foreach (SchematicData schematicData in projectDataCopy.Schematics.Values)
            {
                // lazy evaluation to prevent problems
                Lazy<DocumentLogicalAdapter> lazyAdapter = new Lazy<DocumentLogicalAdapter>(() => UDMUtils.CreateFreeDocumentLogicalAdapter(schematicData, projectDataCopy, projectContainer));

                string schematicFilePath = schematicData.GetFilePath();
                // Add throws ArgumentException on a repeated path, and the comparer is
                // case-insensitive, so two schematics whose paths differ only in letter case make
                // the whole compilation fail.
                freeDocsPathMap.Add(schematicFilePath, lazyAdapter); // filepath
                string schematicFileName = PathHelper.GetFileName(schematicFilePath);
                // When file names collide, the first schematic in Schematics.Values order keeps
                // the name, and any later one with the same name can only be found by path or
                // unique id.
                if (!freeDocsNamesMap.ContainsKey(schematicFileName))
                {
                    freeDocsNamesMap.Add(schematicFileName, lazyAdapter);
                }
                string documentUid = schematicData.GetUniqueId();
                // The same first-wins rule applies to unique ids. A later schematic with a
                // repeated id stays reachable by path and file name only.
                if (!freeDocsUniqueIdsMap.ContainsKey(documentUid))
                {
                    freeDocsUniqueIdsMap.Add(documentUid, lazyAdapter);
                }
            }

            // update documents maps
            projectContainer.UpdateDocumentsMap(freeDocsPathMap, freeDocsNamesMap, freeDocsUniqueIdsMap);
        }
    }
}
