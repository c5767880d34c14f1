/*
 * Reads a workspace project's settings through its interface and turns them into the application's
 * project data model. GetProjectOptions is the main entry: it reads scalar settings from the
 * project, delegates to private collectors for error levels, the ERC matrix, per-document options,
 * class generation options, managed parameters and XNets prefixes, then combines the results with
 * a few values carried over from the previous options. GetProjectVariants and GetAnnotationOptions
 * are separate entry points that build variants with their variations and parameters, and
 * designator and sheet-number annotation records. Project-side objects are often wrapped in
 * ComWrapperExt inside using blocks, so each wrapper is disposed when its block ends, usually once
 * per loop iteration. GetSchServer keeps its result in a static field shared by all callers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Base;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.Base.Layers;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Core.Api.Services;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.ProjectUtils;
using Melnotro.Sch.DataModel;
using Melnotro.Sch.Base.Algorithms.FindText;
using Melnotro.Sch.Base.Settings;
using Melnotro.Sch.Core.Model;
using Melnotro.Sch.Data.Project;
using Melnotro.Sch.Data.Project.Annotation;
using Melnotro.Sch.Data.Project.Interfaces;
using Melnotro.Sch.Interfaces;
using Melnotro.Sch.Interfaces.Validation;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.Services;
using Melnotro.Sch.Layer2Base.Validation;
using NLog;
using Path = System.IO.Path;

namespace Melnotro.Sch.Core.Utils
{
#pragma warning disable CS1591
    /// <summary>
    /// Stateless apart from the logger and the cached server module, so every method can be called
    /// independently and in any order.
    /// </summary>
    public static class ApplicationUtils
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Cache for GetSchServer; it stays null until a lookup returns a non-null module.
        /// </summary>
        private static RT_ClientServerInterface.IServerModule serverModule = null;

        public static void Init()
        {

        }

        /// <summary>
        /// Gets project general options from given project and the project's old value
        /// </summary>
        public static Data.Project.Project.ProjectOptions GetProjectOptions(RT_Workspace.IProject project, Data.Project.Project.ProjectOptions oldProjectOptions)
        {
            // These settings are available on every IProject, so they are read unconditionally,
            // unlike the IProjectProperties block below.
            var allowPortNetNames = project.DM_GetAllowPortNetNames();
            var allowSheetEntryNetNames = project.DM_GetAllowSheetEntryNetNames();
            var appendSheetNumberToLocalNets = project.DM_GetAppendSheetNumberToLocalNets();
            var hierarchyMode = project.DM_HierarchyMode();
            var pinSwapByPin = project.DM_GetPinSwapBy_Pin();
            var pinSwapByNamedLabel = project.DM_GetPinSwapBy_Netlabel();
            var channelRoomNamingStyle = project.DM_ChannelRoomNamingStyle();
            var channelRoomLevelSeparator = project.DM_ChannelRoomLevelSeperator();
            var channelDesignatorFormat = project.DM_ChannelDesignatorFormat();

            // Holds one error level per TErrorKind value, gathered by GetErrorLevels.
            var errorReportingOptions = GetErrorLevels(project);
            var reportSuppressedErrorsInMessages = project.DM_ReportSuppressedErrorsInMessages();

            // Defaults used when the project does not implement IProjectProperties: no ERC matrix
            // (null), all flags false and no auto cross references (0).
            ERCConnectionMatrix newErcConnectionMatrix = null;
            bool netlistSinglePinNets = false, nameNetsHierarchically = false, powerPortNamesTakePriority = false, autoSheetNumbering = false, createObjectsManuallyFlag  = false;
            int autoCrossReferences = 0;
            // Only projects that also expose IProjectProperties provide the ERC matrix, netlist
            // and numbering flags.
            if (project is RT_Workspace.IProjectProperties projectProperties)
            {
                newErcConnectionMatrix = GetErcConnectionMatrix(projectProperties);
                netlistSinglePinNets = projectProperties.DM_GetNetlistSinglePinNets();
                nameNetsHierarchically = projectProperties.DM_GetNameNetsHierarchically();
                powerPortNamesTakePriority = projectProperties.DM_GetPowerPortNamesTakePriority();
                autoSheetNumbering = projectProperties.DM_GetAutoSheetNumbering();
                autoCrossReferences = projectProperties.DM_GetAutoCrossReferences();
                createObjectsManuallyFlag = projectProperties.DM_GetNewIndexingOfSheetSymbols();
            }

            // Per-document annotation and class generation options keyed by full path; empty when
            // the project lacks IProjectProperties.
            var documentsOptions = CollectDocumentsOptions(project);

            var projectClassGenOptions = CollectProjectClassGenOptions(project);

            #region OutputJob
            // Case-insensitive keys, so parameters named "Rev" and "REV" share one entry and the
            // later one in project order wins.
            var managedParameters = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            var crossRefSheetStyle = project.DM_CrossRefSheetStyle();
            var crossLocationStyle = project.DM_CrossRefLocationStyle();
            var crossRefPorts = project.DM_CrossRefPorts();
            var crossRefCrossSheets = project.DM_CrossRefCrossSheets();
            var crossRefSheetEntries = project.DM_CrossRefSheetEntries();
            // The count is read once before the loop, so the loop runs exactly that many times.
            for (int i = 0, count = project.DM_ParameterCount(); i < count; i++)
            {
                using (var parameter = new ComWrapperExt<RT_Workspace.IParameter>(project.DM_Parameters(i), project))
                {
                    // A null parameter is skipped instead of stopping the whole options read.
                    if (parameter.Value is null)
                        continue; //This shouldn't happen but was reported via the crash dumps
                    // A null name or value becomes an empty string, so a nameless parameter is
                    // stored under the empty key and each later nameless one overwrites it.
                    string name = parameter.Value.DM_Name() ?? string.Empty;
                    managedParameters[name] = parameter.Value.DM_Value() ?? string.Empty;
                }
            }
            // This dictionary will have Modified parameters for all objects with project precedence, 
            // we will only be writing parameters to document processing if they aren't part of the explicit list
            var allManagedParameters = CollectManagedParameters(project);

            // Each folder is recorded with its path and whether its subfolders are included.
            var deviceSheetFolders = new List<SheetFolderInfo>();
            for (int i = 0, count = project.DM_DeviceSheetFolderCount(); i < count; i++)
            {
                using (var deviceSheetFolder =
                    new ComWrapperExt<WS_Interfaces.IDeviceSheetFolder>(project.DM_DeviceSheetFolders(i), project))
                {
                    // Null folder entries are skipped, so the list can be shorter than
                    // DM_DeviceSheetFolderCount.
                    if (deviceSheetFolder.Value != null)
                    {
                        deviceSheetFolders.Add(new SheetFolderInfo(deviceSheetFolder.Value.DM_FolderPath(),
                            deviceSheetFolder.Value.DM_IncludeSubFolders()));
                    }
                }
            }

            var diffPairSuffixes = new List<Data.Project.Project.DifferentialPairSuffix>();
            // Unlike the loops above, the count is requested again on every iteration.
            for (int i = 0; i < project.DM_DiffPairSuffixCount(); i++)
            {
                string positive = null;
                string negative = null;
                // Both strings start as null and are passed by ref, so the pair added holds
                // whatever this call leaves in them.
                project.DM_DiffPairSuffixes(i, ref positive, ref negative);
                diffPairSuffixes.Add(new Data.Project.Project.DifferentialPairSuffix(positive, negative));
            }

            var annotateOptions = project.DM_GetAnnotationOptions();
            var sortOrder = annotateOptions.GetSortOrder();
            var sortLocation = annotateOptions.GetSortLocation();
            var packageCompletion = annotateOptions.GetPackageCompletion();
            var replaceSubparts = annotateOptions.GetReplaceSubparts();
            // Each entry pairs a parameter name with its isPhysical flag, in the order the
            // annotation options return them.
            var matchParameters = new List<(string, bool)>();
            for (int i = 0; i < annotateOptions.GetMatchParamsCount(); i++)
            {
                // Only indices for which GetMatchParam returns true are kept, so the list can be
                // shorter than GetMatchParamsCount.
                if (annotateOptions.GetMatchParam(i, out var name, out var isPhysical))
                {
                    matchParameters.Add((name, isPhysical));
                }
            }

            // Prefix lists are parsed from comma-separated strings; see CollectXNetsGenOptions.
            var xNetsGenOptions = CollectXNetsGenOptions(project);

            string physicalNamingFormat = annotateOptions.GetPhysicalNamingFormat();
            var globalIndexSortOrder = annotateOptions.GetGlobalIndexSortOrder();
            var globalIndexSortLocation = annotateOptions.GetGlobalIndexSortLocation();
            #endregion

            // Library update options and sheet folder management are not read from the project;
            // they are carried over from oldProjectOptions, so that argument must not be null. So
            // are the managed project and vault the project file named.
            return new Data.Project.Project.ProjectOptions(oldProjectOptions.ManagedProjectGuid, oldProjectOptions.VaultGuid, allowPortNetNames, allowSheetEntryNetNames, netlistSinglePinNets,
                appendSheetNumberToLocalNets, nameNetsHierarchically, powerPortNamesTakePriority, autoSheetNumbering, createObjectsManuallyFlag,
                hierarchyMode, channelRoomNamingStyle, channelRoomLevelSeparator, channelDesignatorFormat,
                reportSuppressedErrorsInMessages, projectClassGenOptions, documentsOptions, oldProjectOptions.LibraryUpdateOptions,
                errorReportingOptions, newErcConnectionMatrix, pinSwapByNamedLabel, pinSwapByPin,
                deviceSheetFolders, oldProjectOptions.ManageSheetFolders, managedParameters, allManagedParameters,
                crossRefSheetStyle, crossLocationStyle,
                crossRefPorts, crossRefCrossSheets, crossRefSheetEntries, diffPairSuffixes,
                sortOrder, sortLocation, packageCompletion,
                replaceSubparts, matchParameters, xNetsGenOptions, autoCrossReferences, physicalNamingFormat,
                globalIndexSortOrder, globalIndexSortLocation);
        }

        /// <summary>
        /// Fills the matrix for every ordered pair of connection codes, so N codes give N*N
        /// lookups, including a code paired with itself, and (A,B) and (B,A) are read separately.
        /// </summary>
        private static ERCConnectionMatrix GetErcConnectionMatrix(RT_Workspace.IProjectProperties projectProperties)
        {
            var newErcConnectionMatrix = new ERCConnectionMatrix();
            foreach (RT_Workspace.TConnectionCode sourceType in WorkspaceConsts.ConnectionCodeSet)
            {
                foreach (RT_Workspace.TConnectionCode targetType in WorkspaceConsts.ConnectionCodeSet)
                {
                    newErcConnectionMatrix.SetErrorLevel(sourceType, targetType, projectProperties.DM_ErrorLevelsForConnections(sourceType, targetType));
                }
            }
            return newErcConnectionMatrix;
        }

        /// <summary>
        /// Walks every value of the TErrorKind enum and copies the project's level for it into a
        /// new ErrorReportingOptions.
        /// </summary>
        private static ErrorReportingOptions GetErrorLevels(RT_Workspace.IProject project)
        {
            var errorReportingOptions = new ErrorReportingOptions();
            foreach (RT_Workspace.TErrorKind errorKind in Enum.GetValues(typeof(RT_Workspace.TErrorKind)).Cast<RT_Workspace.TErrorKind>())
            {
                errorReportingOptions.SetErrorLevel(errorKind, project.DM_ErrorLevels(errorKind));
            }
            return errorReportingOptions;
        }

        /// <summary>
        /// Lazily looks up the "SCH" server module through the IoC container.
        /// </summary>
        public static RT_ClientServerInterface.IServerModule GetSchServer()
        {
            try
            {
                // ??= stores only a non-null result, so when there is no client or no module the
                // lookup is tried again on the next call.
                return serverModule ??= IoCProvider.ResolveOptional<RT_ClientServerInterface.IClient>()?.GetServerModuleByName("SCH");
            }
            catch (Exception)
            {
                // Any exception during the lookup yields null and leaves the cache unchanged.
                return null;
            }
        }

        /// <summary>
        /// Returns a new list, empty when the project or its variant manager is null.
        /// </summary>
        public static List<ProjectVariant> GetProjectVariants(RT_Workspace.IProject project)
        {
            var variants = new List<ProjectVariant>();
            var variantManager = project?.DM_VariantManager();
            if (variantManager == null)
            {
                return variants;
            }

            var variantCount = variantManager.DM_VariantCount();
            for (var i = 0; i < variantCount; i++)
            {
                // A null variant is skipped, but the loop index is still passed on. If variant 1
                // is null, variant 2 is created with index 2, so the stored index matches the
                // manager's position, not the list position.
                var variant = variantManager.DM_Variant(i);
                if (variant != null)
                {
                    variants.Add(CollectVariationsAndParameters(variant, i));
                }
            }

            return variants;
        }

        /// <summary>
        /// Same pattern as the parameter loop in GetProjectOptions, applied to the managed
        /// parameter list: case-insensitive keys, null values and names become empty strings, and
        /// later duplicates overwrite earlier ones.
        /// </summary>
        public static IReadOnlyDictionary<string, string> CollectManagedParameters(RT_Workspace.IProject project)
        {
            var parameters = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            for (int i = 0, count = project.DM_ManagedParameterCount(); i < count; i++)
            {
                using (var parameter = new ComWrapperExt<RT_Workspace.IParameter>(project.DM_ManagedParameters(i), project))
                {
                    if (parameter.Value is null)
                        continue;

                    string name = parameter.Value.DM_Name() ?? string.Empty;
                    parameters[name] = parameter.Value.DM_Value() ?? string.Empty;
                }
            }
            return parameters;
        }

        /// <summary>
        /// Builds one ProjectVariant from its id, description, index and footprint flag, then adds
        /// its component variations and its own parameters.
        /// </summary>
        private static ProjectVariant CollectVariationsAndParameters(
            RT_Workspace.IProjectVariant variant,
            int variantIdx)
        {
            ProjectVariant projectVariant = new ProjectVariant(variant.DM_UniqueId(), variant.DM_Description(), variantIdx, variant.DM_OverwritePCBFootprint());
            int variationCount = variant.DM_VariationCount();
            for (int i = 0; i < variationCount; i++)
            {
                // Null variations are skipped without logging.
                RT_Workspace.IComponentVariation comp = variant.DM_Variations(i);
                if (comp == null)
                    continue;

                string compPhysDesignator = comp.DM_PhysicalDesignator();
                string variationUniqueId = comp.DM_UniqueId();
                // The unique id is required to create a Variation, so an entry with a null, empty
                // or whitespace id is logged with its designator and dropped.
                if (string.IsNullOrWhiteSpace(variationUniqueId))
                {
                    Logger.Error("Variation {0} ignored as it can't be created without a valid UniqueId.", compPhysDesignator);
                    continue;
                }

                RT_Workspace.TVariationKind variationKind = comp.DM_VariationKind();
                // The alternate part text and library link are read only for AlternatePart
                // variations; other kinds get an empty string and a null link.
                string alternateParts = variationKind == RT_Workspace.TVariationKind.eVariationKind_AlternatePart ? comp.DM_AlternatePart() : string.Empty;
                // A null link, returned when the variation has no alternate library link, is not
                // checked below, so the kind stays AlternatePart in that case.
                Data.Project.Project.AlternateLibraryLink libraryLink = variationKind == RT_Workspace.TVariationKind.eVariationKind_AlternatePart
                                                           ? GetVariationAlternateLibraryLink(comp)
                                                           : null;
                // If the variation kind is AlternatePart, but it doesn't have a proper alternate component library link, change the
                // kind to None
                if (libraryLink != null && !libraryLink.IsValid())
                    variationKind = RT_Workspace.TVariationKind.eVariationKind_None;

                // The variation records the owning variant's Id, so it can be traced back to its
                // ProjectVariant.
                Variation variation = new Variation(compPhysDesignator, variationUniqueId, variationKind, 
                                                    alternateParts, libraryLink, projectVariant.Id);
                // Copies this component variation's parameter overrides into the new Variation
                // before it is added to the variant.
                CollectVariationParameters(comp, variation);

                projectVariant.AddVariation(variation);
            }

            // Collect project variant's parameters
            int paramCount = variant.DM_ParameterCount();
            // Variant-level parameters, as opposed to the per-component overrides collected above.
            for (int i = 0; i < paramCount; i++)
            {
                RT_Workspace.IParameter param = variant.DM_Parameters(i);
                // Null parameters are skipped, and name and value are passed through unchanged,
                // with no empty-string substitution as in the dictionary-based loops.
                if (param != null)
                    projectVariant.AddParameter(param.DM_Name(), param.DM_Value());
            }

            return projectVariant;
        }

        /// <summary>
        /// Copies every field of the variation's alternate library link into the data model type;
        /// returns null when there is no link.
        /// </summary>
        private static Data.Project.Project.AlternateLibraryLink GetVariationAlternateLibraryLink(RT_Workspace.IComponentVariation componentVariation)
        {
            var compLibLink = componentVariation.DM_AlternateLibraryLink();
            if (compLibLink == null)
                return null;

            return new Data.Project.Project.AlternateLibraryLink(compLibLink.DM_LibIdentifierKind(),
                                              compLibLink.DM_LibraryIdentifier(),
                                              compLibLink.DM_SymbolReference(), compLibLink.DM_DesignItemID(),
                                              compLibLink.DM_UseLibraryName(), compLibLink.DM_SourceLibraryName(),
                                              compLibLink.DM_UseDBTableName(), compLibLink.DM_DatabaseTableName(),
                                              compLibLink.DM_VaultGUID(), compLibLink.DM_ItemGUID(),
                                              compLibLink.DM_RevisionGUID(), compLibLink.DM_Footprint(),
                                              compLibLink.DM_IsSameFootprint());
        }
        
        /// <summary>
        /// Adds each parameter override of a component variation as a name and varied value pair.
        /// </summary>
        private static void CollectVariationParameters(RT_Workspace.IComponentVariation componentVariation, 
                                                              Variation variation)
        {
            // The count comes from DM_VariationCount on the component variation, and each item is
            // read as an IParameterVariation.
            int paramCount = componentVariation.DM_VariationCount();
            for (int i = 0; i < paramCount; i++)
            {
                // Null parameter variations are skipped.
                RT_Workspace.IParameterVariation param = componentVariation.DM_Variations(i);
                if (param != null)
                    variation.AddParameter(param.DM_ParameterName(), param.DM_VariedValue());
            }
        }

        #region ProjectUtils

        /// <summary>
        /// Collect the design documents from the project <see cref="RT_Workspace.IProject"/> and their options <see cref="Data.Project.Project.DocumentOptions"/>
        /// </summary>
        private static Data.Project.Project.DocumentsOptions CollectDocumentsOptions(RT_Workspace.IProject project)
        {
            // Local function that captures project so it can fetch per-document class generation
            // options for each document.
            Data.Project.Project.DocumentOptions CreateDocumentOptions(RT_Workspace.IDocument document, 
                                                          string documentFullPath,
                                                          bool isDeviceSheet)
            {
                Data.Project.Project.DocumentOptions documentOptions = new Data.Project.Project.DocumentOptions()
                {
                    DocumentFullPath = documentFullPath,
                    DocumentUniqueId = document.DM_DocumentID(),
                    IsDeviceSheet = isDeviceSheet
                };

                // If a document has no annotation options, its annotation fields keep the
                // DocumentOptions initializer defaults.
                var annoOptions = document.DM_AnnotationOptions();
                if (annoOptions != null)
                {
                    using (new ComWrapperExt<RT_Annotation.IDocumentAnnotationOptions>(annoOptions, document))
                    {
                        documentOptions.AnnotationEnabled = annoOptions.GetAnnotationEnabled();
                        documentOptions.AnnotateStartValue = annoOptions.GetAnnotationStartValue();
                        documentOptions.AnnotationIndexControlEnabled = annoOptions.GetAnnotationIndexControlEnabled();
                        documentOptions.AnnotateSuffix = annoOptions.GetAnnotationSuffix();
                        documentOptions.AnnotateOrder = annoOptions.GetAnnotationOrder();
                        documentOptions.AnnotateScope = annoOptions.GetAnnotationScope();
                    }
                }

                // Looks up class generation options by DocumentFullPath, so the path must be set
                // first, as the initializer above does.
                CollectDocumentClassGenOptions(project, documentOptions);

                return documentOptions;
            }

            // Keyed by full path, ignoring case, so two documents whose paths differ only in case
            // share one entry.
            var documentOptionsMap = new Dictionary<string, Data.Project.Project.DocumentOptions>(StringComparer.OrdinalIgnoreCase);
            // Projects without IProjectProperties produce an empty map.
            if (project is RT_Workspace.IProjectProperties projectProperties)
            {
                // Project documents are added first with IsDeviceSheet false.
                for (int i = 0, count = projectProperties.DM_ProjectDocumentCount(); i < count; i++)
                {
                    using (ComWrapperExt<RT_Workspace.IDocument> document = new ComWrapperExt<RT_Workspace.IDocument>(projectProperties.DM_ProjectDocuments(i), projectProperties))
                    {
                        // A null path becomes the empty key, so unnamed documents collapse into
                        // one entry and the last one wins.
                        string documentFullPath = document.Value.DM_FullPath() ?? string.Empty;
                        documentOptionsMap[documentFullPath] = CreateDocumentOptions(document.Value, documentFullPath, false);
                    }
                }

                // Device sheets are added second, so a device sheet with the same path as a
                // project document overwrites that entry with IsDeviceSheet true.
                for (int i = 0, count = projectProperties.DM_DeviceSheetCount(); i < count; i++)
                {
                    using (ComWrapperExt<RT_Workspace.IDocument> document = new ComWrapperExt<RT_Workspace.IDocument>(projectProperties.DM_DeviceSheets(i), projectProperties))
                    {
                        string documentFullPath = document.Value.DM_FullPath() ?? string.Empty;
                        documentOptionsMap[documentFullPath] = CreateDocumentOptions(document.Value, documentFullPath, true);
                    }
                }
            }

            return new Data.Project.Project.DocumentsOptions(documentOptionsMap);
        }

        /// <summary>
        /// Fills the class generation fields of documentOptions in place; if the project returns no
        /// options for that path, the fields are left unchanged.
        /// </summary>
        private static void CollectDocumentClassGenOptions(RT_Workspace.IProject project, Data.Project.Project.DocumentOptions documentOptions)
        {
            var clsGenOptions = project.DM_DocumentClassGenerationOptions(documentOptions.DocumentFullPath);
            if (clsGenOptions != null)
            {
                using (new ComWrapperExt<RT_Workspace.IDocumentClassGenerationOptions>(clsGenOptions, project))
                {
                    documentOptions.CompClassAutoEnabled = clsGenOptions.GetCompClassAutoEnabled();
                    documentOptions.CompClassAutoRoomEnabled = clsGenOptions.GetCompClassAutoRoomEnabled();
                    documentOptions.NetClassAutoScope = clsGenOptions.GetNetClassAutoScope();
                    documentOptions.GenerateClassCluster = clsGenOptions.GetGenerateClassCluster();
                }
            }
        }

        /// <summary>
        /// Returns default-constructed options when the project has no class generation options
        /// object.
        /// </summary>
        private static Data.Project.Project.ProjectClassGenOptions CollectProjectClassGenOptions(RT_Workspace.IProject project)
        {
            using (var clsGenOptions = new ComWrapperExt<RT_Workspace.IProjectClassGenerationOptions>(project.DM_GetProjectClassGenerationOptions(), project))
            {
                if (clsGenOptions.Value is { } options)
                {
                    return new Data.Project.Project.ProjectClassGenOptions(
                        options.GetCompClassManualEnabled(),
                        options.GetCompClassManualRoomEnabled(),
                        options.GetNetClassAutoBusEnabled(),
                        options.GetNetClassAutoCompEnabled(),
                        options.GetNetClassAutoNamedHarnessEnabled(),
                        options.GetNetClassManualEnabled(),
                        options.GetNetClassSeparateForBusSections());
                }

                return new Data.Project.Project.ProjectClassGenOptions();
            }
        }

        /// <summary>
        /// Retrieves the project annotations from the projectManager, or from the project annotation file, if Annotation Manager is null.
        /// </summary>
        public static Annotations GetAnnotationOptions(RT_Workspace.IProject project, string projectFullPath)
        {
            // The live annotation manager takes precedence; the annotation file is read only when
            // there is no manager.
            var annotationManager = project.DM_GetAnnotationManager();
            if (annotationManager is not null)
            {
                // The wrapper is disposed only after GetAnnotationData has copied every record
                // into plain data objects.
                using (new ComWrapperExt<RT_Workspace.IAnnotationManager>(annotationManager, project))
                {
                    return new Annotations(GetAnnotationData(annotationManager));
                }
            }

            // The file sits next to the project with the extension swapped, so "Demo.prj" becomes
            // "Demo.Annotation".
            var annotationFilePath = Path.ChangeExtension(projectFullPath, ".Annotation");
            return ProjectUtils.ProjectUtils.ReadAnnotationFileData(annotationFilePath);
        }

        /// <summary>
        /// Copies designator records and sheet-number records, in manager order, into one
        /// container.
        /// </summary>
        private static AnnotationDataContainer GetAnnotationData(RT_Workspace.IAnnotationManager annotationManager)
        {
            AnnotationDataContainer annotations = new AnnotationDataContainer();
            var designatorCount = annotationManager.GetDesignatorRecordCount();
            for (int i = 0; i < designatorCount; i++)
            {
                var designator = annotationManager.GetDesignatorRecords(i);
                using (new ComWrapperExt<RT_Workspace.IDesignatorRecord>(designator, annotationManager))
                {
                    // Null strings from the record become empty, so later consumers never see null
                    // text fields.
                    var designatorData = new DesignatorAnnotationData()
                    {
                        LogicalDesignator = designator.GetLogicalDesignator() ?? string.Empty,
                        PhysicalDesignator = designator.GetPhysicalDesignator() ?? string.Empty,
                        HierarchyPathWithPartUniqueIds = designator.GetUniqueID() ?? string.Empty,
                        PhysicalDesignatorLocked = designator.GetPhysicalDesignatorLocked()
                    };
                    annotations.DesignatorAnnotations.Add(designatorData);
                }
            }

            // The same count variable is reused for the sheet-number records.
            designatorCount = annotationManager.GetSheetNumberRecordCount ();
            for (int j = 0; j < designatorCount; j++)
            {
                var sheetNumber = annotationManager.GetSheetNumberRecords (j);
                using (new ComWrapperExt<RT_Workspace.ISheetNumberRecord> (sheetNumber, annotationManager))
                {
                    // Each sheet number is stored with its schematic file name and hierarchy path.
                    var sheetNumberData = new SheetNumberAnnotationData()
                    {
                        SchematicFileName = sheetNumber.GetDocumentName () ?? string.Empty,
                        SheetNumber = sheetNumber.GetSheetNumber () ?? string.Empty,
                        HierarchyPathWithPartUniqueIds = sheetNumber.GetUniqueIDPath () ?? string.Empty
                    };
                    annotations.SheetNumberAnnotations.Add (sheetNumberData);
                }
            }
            return annotations;
        }

        /// <summary>
        /// Parses the two comma-separated XNets prefix settings into lists; non-IProjectProperties
        /// projects get default options.
        /// </summary>
        private static Data.Project.Project.XNetsGenOptions CollectXNetsGenOptions(RT_Workspace.IProject project)
        {
            if (project is not RT_Workspace.IProjectProperties projectProperties)
            {
                return new Data.Project.Project.XNetsGenOptions();
            }

            string xNetsSourceDestinationPrefixes = projectProperties.DM_XNetsSourceDestinationPrefixes();
            string xNetsDiscretesPrefixes = projectProperties.DM_XNetsDiscretesPrefixes();

            // Empty entries are removed before trimming, so whitespace-only entries survive as
            // empty strings. For example, "A, ,B" gives "A", "", "B", while "A,,B" gives "A", "B".
            // A null setting yields an empty list.
            List<string> sourceDestPrefixes = xNetsSourceDestinationPrefixes != null
                ? xNetsSourceDestinationPrefixes.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)
                    .Select(xNetsSourceDestinationPrefix => xNetsSourceDestinationPrefix.Trim()).ToList()
                : new List<string>();
            // Discrete prefixes are parsed with the same split-then-trim rule.
            List<string> discretesPrefixes = xNetsDiscretesPrefixes != null
                ? xNetsDiscretesPrefixes.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)
                    .Select(xNetsDiscretePrefix => xNetsDiscretePrefix.Trim()).ToList()
                : new List<string>();
            
            return new Data.Project.Project.XNetsGenOptions(sourceDestPrefixes, discretesPrefixes);
        }
        #endregion
    }
#pragma warning restore CS1591
}
