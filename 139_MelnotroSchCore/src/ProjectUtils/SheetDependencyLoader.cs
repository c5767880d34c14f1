/*
 * Loads linked sheets by name on demand for one project through an injected sheet loader, and
 * remembers each one it loads so the same name is not loaded twice. The name-to-schematic map is
 * created only on the first successful load, so HasLoadedAnyLinkedSheets and
 * GetLinkedSheetsLoadedByLoader report just the sheets this loader brought in.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.ProjectUtils.DataFile;
using Melnotro.Sch.Base.Settings;
using Melnotro.Sch.Data.Project.Interfaces;
using Melnotro.Sch.Layer2Base.Interfaces;
using Melnotro.Sch.Layer2Base.Model.ConsistencyStrategy;
using NLog;

namespace Melnotro.Sch.Core.ProjectUtils
{
    internal class SheetDependencyLoader
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
        private readonly IReadOnlyCollection<IDocumentOptions> documentsOptions;
        private readonly ISheetContentLoader sheetContentLoader;
        private readonly string projectFilePath;
        private Dictionary<string, SchematicData> newlyLoadedLinkedSheets;

        public SheetDependencyLoader(
            ISheetContentLoader sheetContentLoader,
            IReadOnlyCollection<IDocumentOptions> documentsOptions,
            string projectFilePath)
        {
            this.sheetContentLoader = sheetContentLoader;
            this.documentsOptions = documentsOptions;
            this.projectFilePath = projectFilePath;
        }

        public SchematicData LoadLinkedSheetIfRequired(
            string linkedSheetName,
            IReadOnlyList<SheetFolderInfo> linkedSheetsPaths,
            ReuseBlockData reuseBlockData = null
        )
        {
            // A null loader disables loading; a name already loaded returns null rather than the
            // earlier schematic, so callers get each sheet only once.
            if (sheetContentLoader == null || Contains(linkedSheetName))
            {
                return null;
            }

            // Only the first match is used, so a device sheet listed in the project wins over
            // files in the folders; with no match, FirstOrDefault gives the default tuple, whose
            // path is null.
            var linkedSheetDetails = ProjectUtils.FindLinkedSheetDetails(linkedSheetName, linkedSheetsPaths, documentsOptions).FirstOrDefault();
            var linkedSheetFilePath = linkedSheetDetails.linkedSheetFilePath;
            if (linkedSheetFilePath == null)
            {
                return null;
            }

            var documentContent = sheetContentLoader.LoadSheet(
                linkedSheetFilePath,
                linkedSheetDetails.linkedSheetUniqueId,
                GetIdGenerator(),
                reuseBlockData
            );
            // Failed loads are not recorded, so the same name is tried again on a later call; the
            // schematic returned below is whatever the loader produced, loaded or not.
            if (documentContent.Loaded)
            {
                Add(linkedSheetName, documentContent.Schematic);
            }

            Logger.Info("Loading Device/Managed Sheet: {0} ({1})", linkedSheetFilePath, documentContent.Loaded);
            return documentContent.Schematic;
        }

        public bool HasLoadedAnyLinkedSheets()
        {
            return newlyLoadedLinkedSheets != null;
        }

        private bool Contains(string linkedSheetName)
        {
            return newlyLoadedLinkedSheets != null && newlyLoadedLinkedSheets.ContainsKey(linkedSheetName);
        }

        private IIdGenerator GetIdGenerator()
        {
            // Each load gets a new generator, constructed with true and tagged with the project
            // file path.
            return new IdGenerator(true)
            {
                ProjectFilePath = projectFilePath
            };
        }

        private void Add(string linkedSheetName, SchematicData linkedSheetSchematic)
        {
            if (newlyLoadedLinkedSheets == null)
            {
                newlyLoadedLinkedSheets = new Dictionary<string, SchematicData>(StringComparer.OrdinalIgnoreCase);
            }
            newlyLoadedLinkedSheets[linkedSheetName] = linkedSheetSchematic;
        }

        public IEnumerable<SchematicData> GetLinkedSheetsLoadedByLoader()
        {
            return newlyLoadedLinkedSheets?.Values ?? Enumerable.Empty<SchematicData>();
        }
    }
}
