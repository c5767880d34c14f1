/*
 * Extracts subcircuits from schematics through extractors created by the dynamic compilator. Each
 * subcircuit is written as a series of sheet files, one per depth level. Extract handles one
 * document and one design item, names files with the cache path builder, and returns the
 * successful results. ExtractFromProject walks every schematic extractor of a project and writes
 * into one folder per component id using the package path builder. In both cases
 * CreateSubcircuitDocuments does the work: it makes the graph uniform, then adds objects to a
 * single sheet depth by depth. As a result, the file saved for depth d holds every object of depth
 * d or less.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Melnotro.Sch.Core.Subcircuit.Project.Utils;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Interfaces.Compilation;
using Melnotro.Sch.Interfaces.Design;
using Melnotro.Sch.Interfaces.Objects;
using RT_SchDataModel;
using SCHInterfaces;
using Rt_Schematic;
using Melnotro.Sch.DataModel.EngineObjects;
using Melnotro.Sch.DataModel.Objects;

namespace Melnotro.Sch.Core.Subcircuit.Project
{
    class SubcircuitExtractor : ISubcircuitExtractor
    {
        /// <summary>
        /// Passed unchanged as the depth limit to both extractor calls.
        /// </summary>
        private const int MaxExtractDepth = -1;
        private ISchSaveLoadUtils saveLoadUtils;

        /// <summary>
        /// Resolved once through the schematic utilities and reused for every save.
        /// </summary>
        private ISchSaveLoadUtils SaveLoadUtils
        {
            get
            {
                if (saveLoadUtils == null)
                {
                    var schematicUtils = IoCProvider.Resolve<ISchematicUtils>();
                    saveLoadUtils = schematicUtils.SaveLoadUtils();
                }

                return saveLoadUtils;
            }
        }

        public IList<ExtractedDocumentInfo> Extract(string path, string designItemId)
        {
            var documentsList = new List<ExtractedDocumentInfo>();

            // Returns null, not an empty list, when the compilator, the extractor or its result is
            // missing.
            var extractor = IoCProvider.Resolve<ISchDynamicCompilatorExt>()?.CreateSchematicExtractor(path);
            var subcircuits = extractor?.ExtractObjectListsFromSchematics(designItemId, MaxExtractDepth);
            if (subcircuits == null)
            {
                return null;
            }

            // Path.Combine with an empty second part returns the first, so a null designItemId
            // puts the files directly in the document's directory.
            var schRootFolder = Path.Combine(PathHelper.AddPathSeparator(PathHelper.GetDirectoryName(path)), designItemId ?? "");
            Directory.CreateDirectory(schRootFolder);

            var docNumber = 1;
            var docPathHandler = new SubcircuitDocumentCachePathBuilder();
            foreach (var subcircuit in subcircuits)
            {
                // Documents land in schRootFolder, the designItemId folder created above.
                var extractedDocumentPath = schRootFolder;

                // Given path Board.SchDoc, the first subcircuit gets "1.Board.SchDoc". The
                // numbered prefix also supplies the '.' that the cache path builder splits on.
                var extractedDocumentFilePath = Path.Combine(extractedDocumentPath,
                    $"{docNumber++}.{PathHelper.GetFileName(path)}");
                var info = CreateSubcircuitDocuments(subcircuit.Item1, docPathHandler, extractedDocumentFilePath);
                // A failed save returns an empty path with MaxDepth 0; such results are skipped.
                bool emptyDocumentInfo = string.IsNullOrEmpty(info.DocumentBasePath) || info.MaxDepth < 1;
                if (!emptyDocumentInfo)
                {
                    documentsList.Add(info);
                }
            }

            return documentsList;
        }

        /// <summary>
        /// Returns false only when no extractor collection is available. It returns true even if no
        /// extractor produced subcircuits.
        /// </summary>
        public bool ExtractFromProject(string projectPath, string outputPath)
        {
            var extractors = IoCProvider.Resolve<ISchDynamicCompilatorExt>()?.CreateSchematicExtractors(projectPath);

            if (extractors == null)
            {
                return false;
            }

            foreach (var extractor in extractors)
            {
                var subcircuits = extractor?.ExtractAllObjectListsFromSchematics(MaxExtractDepth);
                if (subcircuits != null)
                {
                    ExtractAll(subcircuits, outputPath);
                }
            }

            return true;
        }

        /// <summary>
        /// The depth in each tuple and the document info returned for each subcircuit are not used
        /// here.
        /// </summary>
        private void ExtractAll(IEnumerable<(ISubcircuitRepresentation subcircuit, int depth)> itemsLists, string outputPath)
        {
            var docPathHandler = new SubcircuitDocumentPackagePathBuilder();

            foreach (var itemsList in itemsLists)
            {
                var folderPath = Path.Combine(outputPath, itemsList.subcircuit.ComponentId);
                Directory.CreateDirectory(folderPath);   
                // The folder is passed as the path template, and the package builder creates a
                // subfolder per subcircuit id inside it.
                CreateSubcircuitDocuments(itemsList.subcircuit, docPathHandler, folderPath);
            }
        }

        private ExtractedDocumentInfo CreateSubcircuitDocuments(ISubcircuitRepresentation subcircuit,
            ISubcircuitDocumentPathBuilder pathHandler, string newPathTemplate)
        {
            // One sheet accumulates objects across all depth groups and is never cleared between
            // saves.
            var sheet = SchSheet.Create(new SchDataSheet(null, TObjectId.eSheet));
            var tempDataStorages = new List<(int depth, string cloneTag)>();
            var uniformSubcircuit = subcircuit.CreateUniform();

            IOrderedEnumerable<IGrouping<int, (ISchDataGraphicalObject item, int depth)>> dataObjects =
                uniformSubcircuit.GetDataObjects().GroupBy(item => item.depth).OrderBy(g => g.Key);
            int depth = 0;
            bool isSaveSucceed = false;
            foreach (IGrouping<int, (ISchDataGraphicalObject item, int depth)> dataGroup in dataObjects)
            {
                depth = dataGroup.Key;
                foreach (var item in dataGroup)
                {
                    // A replica of the item's owning container is registered, not the item. Items
                    // whose owner is not an IBasicContainer are skipped.
                    if (item.item.GetOwner() is IBasicContainer container)
                    {
                        sheet.I_RegisterInDocument(container.I_Replicate_ForgetOriginal());
                    }
                }

                // Depth 0 objects are never saved alone; they are included in every later file.
                if (depth >= 1)
                {
                    // The id hashes only the nodes at or below this depth, so it changes as the
                    // depth grows.
                    var uid = uniformSubcircuit.GetDescriptor(depth).SubcircuitId;
                    var fileName = pathHandler.GetSubcircuitFilePath(newPathTemplate, uid, depth);
                    // Once any save succeeds, the flag stays true.
                    isSaveSucceed |= SaveLoadUtils.Save_SheetFile_v50(fileName, TSerializerType.eSerializeBinary, sheet, false, false);
                    // Recorded whether or not this save succeeded.
                    tempDataStorages.Add((depth, uid));
                }
            }

            if (!isSaveSucceed)
            {
                return new ExtractedDocumentInfo(string.Empty, 0, null);
            }

            // Depth now holds the last group key, the deepest level processed.
            return new ExtractedDocumentInfo(newPathTemplate, depth, tempDataStorages);
        }
    }
}
