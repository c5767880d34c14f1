/*
 * Gathers static helpers used when building, copying and loading projects, plus a provider that
 * presents one document file as a whole project. The helpers cover copying a project under its
 * reader lock, reading annotation files, classifying a project path, choosing ID generators,
 * locating linked sheets by name, keeping the custom harness definitions map in step with the
 * project's harness files, detecting CrossRef parameters and copying schematics to a new owner.
 * The harness helpers fit together by their inputs: GetCustomHarnessFilesPaths lists paths,
 * IsUpdateOfCustomHarnessDefinitionsMapRequired checks them against the current map, and
 * CreateUpdatedCustomHarnessDefinitionsMap builds the replacement.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.DesignUtils;
using Melnotro.Sch.Core.Interfaces;
using Melnotro.Sch.Core.Model;
using Melnotro.Sch.Core.Model.ConsistencyStrategy;
using Melnotro.Sch.Core.Model.Harness;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Data.Project.Annotation;
using Melnotro.Sch.Data.Project.Interfaces;
using Melnotro.Sch.DataModel.Utils;
using Melnotro.Sch.Interfaces.Design;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Interfaces.Project;
using Melnotro.Sch.Base.Settings;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.DesignUtils;
using Melnotro.Sch.Layer2Base.Interfaces;
using Melnotro.Sch.Layer2Base.Utils;
using Melnotro.Sch.Core.ProjectUtils.DataFile;
using Melnotro.Sch.Layer2Base.Model.ConsistencyStrategy;
using NLog;
using RT_Workspace;

namespace Melnotro.Sch.Core.ProjectUtils
{
    /// <summary>
    /// Presents a single document path as a project's whole document list.
    /// </summary>
    public class ProjectInfoProviderForOneDocument : IProjectInfoProvider
    {
        private readonly string documentFilePath;

        public ProjectInfoProviderForOneDocument(string documentFilePath)
        {
            this.documentFilePath = documentFilePath;
        }

        public List<Melnotro.Sch.Data.Project.Project.DocumentInfo> GetDocumentInfoList()
        {
            // Always returns one entry, whether or not the file exists.
            return new List<Melnotro.Sch.Data.Project.Project.DocumentInfo> { new Melnotro.Sch.Data.Project.Project.DocumentInfo(documentFilePath, false, string.Empty) };
        }

        public List<Melnotro.Sch.Data.Project.Project.DocumentInfo> GetExistingDocumentInfoList()
        {
            // Unlike GetDocumentInfoList, a missing file gives an empty list.
            if (File.Exists(documentFilePath))
            {
                return new List<Melnotro.Sch.Data.Project.Project.DocumentInfo> { new Melnotro.Sch.Data.Project.Project.DocumentInfo(documentFilePath, false, string.Empty) };
            }
            return new List<Melnotro.Sch.Data.Project.Project.DocumentInfo>();
        }
    }

    public static class ProjectUtils
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Returned for every empty input; one instance goes to every caller, so a change made to
        /// it through a cast would show up for all of them.
        /// </summary>
        private static readonly IReadOnlyDictionary<string, CustomHarnessDefinitionsStatic> EmptyCustomHarnessDefinitionsMap = new Dictionary<string, CustomHarnessDefinitionsStatic>(StringComparer.OrdinalIgnoreCase);

        public static ProjectData CreateProjectCopy(ProjectData project, ProjectCopyOptions copyOptions)
        {
            // The reader lock is held while the copy constructor reads the source, and it is taken
            // before the try, so only a successful acquisition is paired with the release in
            // finally.
            project.Synchronization.GetDataAccessReaderLock("ProjectUtils.CreateProjectCopy()");
            try
            {
                return new ProjectData(project, copyOptions);
            }
            finally
            {
                project.Synchronization.ReleaseDataAccessReaderLock();
            }
        }

        public static Annotations ReadAnnotationFileData(string annotationPath)
        {
            // A missing file is not an error: it yields annotations over an empty container.
            if (File.Exists(annotationPath))
            {
                Logger.Info("Loading annotation file {0}", annotationPath);
                return new Annotations(AnnotationReader.Read(annotationPath));
            }
            return new Annotations(new AnnotationDataContainer());
        }

        public static ProjectType GetProjectType(string projectPath)
        {
            ProjectType projectType;
            // Free-documents paths are checked first, so such a path inside the release temporary
            // folder still counts as eFreeDocuments; the temporary-folder test is a
            // case-insensitive prefix match.
            if (projectPath.IsFreeDocumentsProject())
            {
                projectType = ProjectType.eFreeDocuments;
            }
            else if (projectPath.StartsWith(IoCProvider.Resolve<IGlobalSettingsProvider>().GlobalSettings.GetReleaseTemporaryFolderPath(), StringComparison.OrdinalIgnoreCase))
            {
                projectType = ProjectType.eTemporary;
            }
            else
            {
                projectType = ProjectType.eRegular;
            }
            return projectType;
        }

        public static IIdGeneratorsProvider GetIdGeneratorsProvider(SchematicData schematic, IIdGenerator projectIdGenerator, string projectPath)
        {
            // For free-documents projects the schematic's own generator is paired with the
            // project's; when the schematic or its generator is null, a new one with
            // ProjectFilePath "Free Documents" is created. Other projects use the project
            // generator alone as the provider.
            if (projectPath.IsFreeDocumentsProject())
            {
                var schematicIdGenerator = schematic?.IdGenerator ?? new IdGenerator
                {
                    ProjectFilePath = "Free Documents"
                };
                return new IdGeneratorsProvider(schematicIdGenerator, projectIdGenerator);
            }
            return projectIdGenerator;
        }

        public static bool IsOneOfHierarchicalScopes(this TFlattenMode hierarchyModeToCheck)
        {
            // Only these two flatten modes count as hierarchical; every other value returns false.
            return hierarchyModeToCheck == TFlattenMode.eFlatten_Hierarchical_Strict || hierarchyModeToCheck == TFlattenMode.eFlatten_Hierarchical_GlobalPorts;
        }

        /// <summary>
        /// Lazily yields candidate files for a linked sheet name: project-listed device sheets
        /// first with their unique IDs, then files found by scanning the linked-sheet folders with
        /// an empty ID. Because evaluation is lazy, a caller taking only the first result never
        /// scans the folders when a listed device sheet matches.
        /// </summary>
        public static IEnumerable<(string linkedSheetFilePath, string linkedSheetUniqueId)> FindLinkedSheetDetails(
            string linkedSheetName,
            IReadOnlyList<SheetFolderInfo> linkedSheetsFolderInfos,
            IReadOnlyCollection<IDocumentOptions> documentsOptions)
        {
            // Shared across both passes and ignoring case, so a file found among the listed
            // documents is not yielded again by the folder scan.
            var foundLinkedSheetFilePaths = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            foreach (var documentOptions in documentsOptions.Where(documentOptions => documentOptions.IsDeviceSheet))
            {
                var linkedSheetFilePath = documentOptions.DocumentFullPath;
                // Add comes last so that only paths passing every check are recorded; it also
                // drops a second listed document with the same path.
                if (linkedSheetFilePath.GetFileNameWithoutExtension().Equals(linkedSheetName, StringComparison.OrdinalIgnoreCase) &&
                    linkedSheetFilePath.IsValidPath(false) &&
                    File.Exists(linkedSheetFilePath) &&
                    linkedSheetFilePath.IsSchematicDocument() &&
                    linkedSheetsFolderInfos.Any(linkedSheetsFolderInfo => DoesLinkedSheetFileBelongToLinkedSheetsFolder(linkedSheetFilePath, linkedSheetsFolderInfo)) &&
                    foundLinkedSheetFilePaths.Add(linkedSheetFilePath))
                {
                    yield return (linkedSheetFilePath, documentOptions.DocumentUniqueId);
                }
            }
            foreach (var linkedSheetsFolderInfo in linkedSheetsFolderInfos)
            {
                var linkedSheetsPath = linkedSheetsFolderInfo.Path;
                // Folders that do not exist are skipped rather than failing the search.
                if (!Directory.Exists(linkedSheetsPath))
                {
                    continue;
                }
                var options = linkedSheetsFolderInfo.SearchSubFolders ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly;
                // The pattern is the sheet name with any extension, e.g. "Power.*" for Power;
                // non-schematic matches are filtered out below.
                var childFilePaths = FileHelper.GetFilesSafe(linkedSheetsPath, linkedSheetName + ".*", options);
                foreach (var childFilePath in childFilePaths)
                {
                    if (!childFilePath.IsSchematicDocument())
                    {
                        continue;
                    }
                    if (foundLinkedSheetFilePaths.Add(childFilePath))
                    {
                        yield return (childFilePath, string.Empty);
                    }
                }
            }
        }

        /// <summary>
        /// With SearchSubFolders the file only needs to start with the folder path; without it, the
        /// file must sit directly in the folder. E.g. folder C:\Lib and file C:\Lib\Sub\A.SchDoc:
        /// true with subfolders, false without, since C:\Lib\A.SchDoc differs.
        /// </summary>
        private static bool DoesLinkedSheetFileBelongToLinkedSheetsFolder(string linkedSheetFilePath, SheetFolderInfo linkedSheetsFolderInfo)
        {
            if (linkedSheetsFolderInfo.SearchSubFolders)
            {
                return linkedSheetFilePath.StartsWith(linkedSheetsFolderInfo.Path, StringComparison.OrdinalIgnoreCase);
            }
            return linkedSheetFilePath.Equals(Path.Combine(linkedSheetsFolderInfo.Path, PathHelper.GetFileName(linkedSheetFilePath)), StringComparison.OrdinalIgnoreCase);
        }

        public static IReadOnlyDictionary<string, CustomHarnessDefinitionsStatic> CopyCustomHarnessDefinitionsMap(
            IReadOnlyDictionary<string, CustomHarnessDefinitionsStatic> originalCustomHarnessDefinitionsMap,
            bool useOriginalHarnessDefinitions)
        {
            // Every empty input gets the same shared empty map instead of a new dictionary.
            if (originalCustomHarnessDefinitionsMap.Count == 0)
            {
                return EmptyCustomHarnessDefinitionsMap;
            }

            return CopyCustomHarnessDefinitionsMapToEdit(originalCustomHarnessDefinitionsMap, useOriginalHarnessDefinitions);
        }

        public static Dictionary<string, CustomHarnessDefinitionsStatic> CopyCustomHarnessDefinitionsMapToEdit(
            IReadOnlyDictionary<string, CustomHarnessDefinitionsStatic> originalCustomHarnessDefinitionsMap,
            bool useOriginalHarnessDefinitions)
        {
            var customHarnessDefinitionsMap = new Dictionary<string, CustomHarnessDefinitionsStatic>(StringComparer.OrdinalIgnoreCase);
            foreach (var originalCustomHarnessDefinitions in originalCustomHarnessDefinitionsMap)
            {
                // With useOriginalHarnessDefinitions the copy shares the original value instances;
                // otherwise each entry gets a new CustomHarnessDefinitionsStatic built from the
                // original's HarnessDefs. Keys that differ only by case in a case-sensitive source
                // make Add throw, since the copy ignores case.
                customHarnessDefinitionsMap.Add(originalCustomHarnessDefinitions.Key, useOriginalHarnessDefinitions ? originalCustomHarnessDefinitions.Value : new CustomHarnessDefinitionsStatic(originalCustomHarnessDefinitions.Value.HarnessDefs));
            }

            return customHarnessDefinitionsMap;
        }

        /// <summary>
        /// Lazily yields the harness files among the project documents that are not already present
        /// as a schematic. A file is skipped only when the collection holds a schematic under its
        /// file name and that schematic's path without extension equals the harness path without
        /// extension, compared case-sensitively.
        /// </summary>
        public static IEnumerable<string> GetCustomHarnessFilesPaths(IReadOnlyCollection<IDocumentOptions> documentsOptions, ISchematicsCollection schematics)
        {
            var documentsPaths = documentsOptions.Select(documentOptions => documentOptions.DocumentFullPath);
            var harnessFilesPaths = documentsPaths.Where(documentFilePath => documentFilePath.IsHarnessFile());
            foreach (var harnessFilePath in harnessFilesPaths)
            {
                var schematic = schematics.Get(harnessFilePath.GetFileNameWithoutExtension());
                if (schematic == null || !schematic.GetFilePath().GetFullFileNameWithoutExtension().Equals(harnessFilePath.GetFullFileNameWithoutExtension()))
                {
                    yield return harnessFilePath;
                }
            }
        }

        /// <summary>
        /// Reports true as soon as a path is missing from the map, or when the map has more entries
        /// than there are paths, so some entry is stale. E.g. paths [a, b] against {a, b, c}: both
        /// are found, but 2 &lt; 3, so true.
        /// </summary>
        public static bool IsUpdateOfCustomHarnessDefinitionsMapRequired(
            IEnumerable<string> customHarnessFilesPaths,
            IReadOnlyDictionary<string, CustomHarnessDefinitionsStatic> currentCustomHarnessDefinitionsMap)
        {
            var updateRequired = false;
            var processedHarnessFilesPathsCount = 0;
            foreach (var harnessFilePath in customHarnessFilesPaths)
            {
                if (!currentCustomHarnessDefinitionsMap.ContainsKey(harnessFilePath))
                {
                    updateRequired = true;
                    break;
                }
                processedHarnessFilesPathsCount++;
            }

            return updateRequired || processedHarnessFilesPathsCount < currentCustomHarnessDefinitionsMap.Count;
        }

        /// <summary>
        /// Builds the replacement map: definitions already held for a path are reused as the same
        /// instance, new paths get freshly constructed CustomHarnessDefinitions, and paths no
        /// longer listed are dropped. A path listed twice, even differing only by case, makes Add
        /// throw.
        /// </summary>
        public static IReadOnlyDictionary<string, CustomHarnessDefinitionsStatic> CreateUpdatedCustomHarnessDefinitionsMap(
            IEnumerable<string> customHarnessFilesPaths,
            IReadOnlyDictionary<string, CustomHarnessDefinitionsStatic> currentCustomHarnessDefinitionsMap)
        {
            var updatedCustomHarnessDefinitionsMap = new Dictionary<string, CustomHarnessDefinitionsStatic>(StringComparer.OrdinalIgnoreCase);
            foreach (var harnessFilePath in customHarnessFilesPaths)
            {
                if (!currentCustomHarnessDefinitionsMap.TryGetValue(harnessFilePath, out var customHarnessDefinitions))
                {
                    customHarnessDefinitions = new CustomHarnessDefinitions(harnessFilePath);
                }
                updatedCustomHarnessDefinitionsMap.Add(harnessFilePath, customHarnessDefinitions);
            }
            return updatedCustomHarnessDefinitionsMap;
        }

        public static bool IsCrossRefAddedToProject(ProjectData project)
        {
            // Checks ports, then cross-sheet connectors, then sheet entries, stopping at the first
            // parameter named CrossRef in any case; each check logs which kind matched, and only
            // the negative outcome is logged here.
            if (IsPortCrossRefAddedToProject(project) || IsCrossSheetCrossRefAddedToProject(project) || IsSheetEntryCrossRefAddedToProject(project))
            {
                return true;
            }
            Logger.Trace("IsCrossRefAddedToProject: projectFullPath: {0} = FALSE", project.ProjectFilePath);
            return false;
        }

        private static bool IsPortCrossRefAddedToProject(ProjectData project)
        {
            foreach (var port in project.GetObjectsByType<Port>())
            {
                foreach (var schDataParameter in port.SchData.GetObjects<ISchDataParameter>())
                {
                    if (string.Equals(schDataParameter.GetName(), "CrossRef", StringComparison.OrdinalIgnoreCase))
                    {
                        Logger.Trace("IsCrossRefAddedToProject: projectFullPath: {0} = TRUE Ports", project.ProjectFilePath);
                        return true;
                    }
                }
            }
            return false;
        }

        private static bool IsCrossSheetCrossRefAddedToProject(ProjectData project)
        {
            foreach (var port in project.GetObjectsByType<CrossSheetConnector>())
            {
                foreach (var schDataParameter in port.SchData.GetObjects<ISchDataParameter>())
                {
                    if (string.Equals(schDataParameter.GetName(), "CrossRef", StringComparison.OrdinalIgnoreCase))
                    {
                        Logger.Trace("IsCrossRefAddedToProject: projectFullPath: {0} = TRUE CrossSheetConnectors", project.ProjectFilePath);
                        return true;
                    }
                }
            }
            return false;
        }

        private static bool IsSheetEntryCrossRefAddedToProject(ProjectData project)
        {
            // Sheet entries are reached through their sheet symbols rather than queried by type.
            foreach (SheetSymbol sheetSymbol in project.GetObjectsByType<SheetSymbol>())
            {
                foreach (var sheetEntry in sheetSymbol.GetSheetEntries())
                {
                    foreach (var schDataParameter in sheetEntry.SchData.GetObjects<ISchDataParameter>())
                    {
                        if (string.Equals(schDataParameter.GetName(), "CrossRef", StringComparison.OrdinalIgnoreCase))
                        {
                            Logger.Trace("IsCrossRefAddedToProject: projectFullPath: {0} = TRUE SheetEntries", project.ProjectFilePath);
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        public static T CopySchematic<T>(ProjectData newSchematicOwner, T schematic, ProjectCopyOptions copyOptions) where T : SchematicData
        {
            T result;
            // A deserialized schematic is copied shallowly and attached to the new owner directly;
            // any other state gets a deep copy.
            if (schematic.State == SchematicDataState.eDeserialized)
            {
                result = schematic.CreateShallowCopy(newSchematicOwner) as T;
            }
            else
            {
                result = schematic.CreateDeepCopy() as T;
                // The cast yields null when the copy is not a T, and null is then returned
                // untouched.
                if (result != null)
                {
                    if (copyOptions.RemoveGraphicalParts)
                    {
                        // Graphical parts are stripped before the copy is given its new owner.
                        SchematicStateProcessor.RemoveGraphicalPartsProcess(result);
                    }
                    result.SetOwner(newSchematicOwner);
                }
            }
            return result;
        }

        public static IReadOnlyDictionary<Layer2Id, string> GetSchematicIdToFilePath(this ProjectData project)
        {
            var schematicIdToFilePathMap = new Dictionary<Layer2Id, string>();
            foreach (var schematic in project.Schematics.Values)
            {
                // Add throws if two schematics share an Id.
                schematicIdToFilePathMap.Add(schematic.Id, schematic.GetFilePath());
            }
            return schematicIdToFilePathMap;
        }
    }
}
