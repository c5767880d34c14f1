/*
 * Reads the lines of a project file and turns its sections into option objects: project-wide
 * settings, per-document options, device sheet folders, parameters, variants with their
 * variations, the ERC connection matrix, net colors and unique ID mappings. A factory builds the
 * content and runs the base Parse. After that, each getter scans FileLines again on its own and
 * changes none of this class's fields. Section-aware collectors track the current bracketed header
 * through GetCurrentState, while others match fixed line patterns at fixed offsets after a header.
 * GetNetInfosToExport writes net colors in the same form that TryGetNetInfo reads back.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Melnotro.Sch.Base.Project;
using Melnotro.Sch.Base.Settings;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Layer2Base.Validation;
using RT_ClientServerInterface;
using RT_Library;
using RT_Workspace;

namespace Melnotro.Sch.Data.Project.Project
{
    /// <summary>
    /// Instances come only from Create, because the constructor is private. All parsing works on
    /// the FileLines handed to the base class.
    /// </summary>
    public class PrjPcbContent : PrjContentBase
    {
        /// <summary>
        /// Logs variations and variant parameters that are skipped because their lines are
        /// malformed.
        /// </summary>
        private static readonly NLog.Logger Logger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Used only as the base for the relative path when a duplicate document unique ID has to
        /// be regenerated.
        /// </summary>
        private string projectFilePath;
        /// <summary>
        /// Evaluated each time CollectManagedSheetFolders runs rather than at creation, so the
        /// folder reflects the delegate's answer at that moment.
        /// </summary>
        private Func<string> managedSheetsPath;

        private PrjPcbContent(string[] fileLines) : base(fileLines)
        {
        }

        /// <summary>
        /// The initializer assigns the project path, the document path resolver and the managed
        /// sheets delegate before Parse runs, so they are already in place during parsing. Callers
        /// receive the content only after Parse returns.
        /// </summary>
        public static PrjPcbContent Create(string[] fileLines, string projectFilePath, Func<string, string> fullDocumentPath, Func<string> managedSheetsPath)
        {
            var projectContent = new PrjPcbContent(fileLines)
            {
                projectFilePath = projectFilePath,
                FullDocumentPath = fullDocumentPath,
                managedSheetsPath = managedSheetsPath,
            };
            projectContent.Parse();

            return projectContent;
        }

        /// <summary>
        /// Produces one export line per net, sorted by name with invariant culture rules and
        /// ignoring case, so the output order does not depend on the current culture.
        /// </summary>
        public static List<string> GetNetInfosToExport(IReadOnlyDictionary<string, uint> netInfos)
        {
            List<string> exportData = new List<string>();
            foreach (string netName in netInfos.Keys.OrderBy(netName => netName, StringComparer.InvariantCultureIgnoreCase))
            {
                uint netColor = netInfos[netName];
                // A color with no string form is written as a dollar sign plus eight uppercase hex
                // digits. For example, 0x00FF00 gives $0000FF00, the same form TryGetNetInfo
                // parses back.
                if (!netColor.TryGetColorString(out string netColorStr))
                {
                    netColorStr = $"${netColor:X8}";
                }

                // Fields are joined with '|' in NetName, NetColor order, which is exactly the
                // two-field layout TryGetNetInfo requires.
                exportData.Add($"NetName={netName}|NetColor={netColorStr}");
            }

            return exportData;
        }

        /// <summary>
        /// Assembles the full project options from key values and from every collector below. Each
        /// argument has a default that applies when the key is missing or its value can't be
        /// converted.
        /// </summary>
        public ProjectOptions GetProjectOptions()
        {
            var crossRefSheetStyle = (TCrossRefSheetStyle)ConvertToInt(GetIntValue("CrossRefSheetStyle"), (int)TCrossRefSheetStyle.Mixed);
            var crossRefLocationStyle = (TCrossRefLocationStyle)ConvertToInt(GetIntValue("CrossRefLocationStyle"), (int)TCrossRefLocationStyle.LineNumber);
            // CrossRefFollowFromMainSettings defaults to true, so unless the file sets it to false
            // the two cross-reference styles read above are replaced with the global settings'
            // values.
            if (ConvertToBool(GetIntValue("CrossRefFollowFromMainSettings"), true))
            {
                var globalSettings = IoCProvider.Resolve<IGlobalSettingsProvider>().GlobalSettings;
                crossRefSheetStyle = globalSettings.GetCrossRefSheetStyle();
                crossRefLocationStyle = globalSettings.GetCrossRefLocationStyle();
            }

            // The argument order must match the ProjectOptions constructor exactly. Many
            // neighbouring arguments share a type, so a swap would still compile. The empty
            // case-insensitive dictionary is passed as is and is not filled from the file.
            return new ProjectOptions(
                GetStringValue("ManagedProjectGUID"), GetStringValue("VaultGUID"),
                ConvertToBool(GetIntValue("AllowPortNetNames"), false), ConvertToBool(GetIntValue("AllowSheetEntryNetNames"), true),
                ConvertToBool(GetIntValue("NetlistSinglePinNets"), false), ConvertToBool(GetIntValue("AppendSheetNumberToLocalNets"), false), 
                ConvertToBool(GetIntValue("NameNetsHierarchically"), false), ConvertToBool(GetIntValue("PowerPortNamesTakePriority"), false),
                ConvertToBool(GetIntValue("AutoSheetNumbering"), false), ConvertToBool(GetIntValue("NewIndexingOfSheetSymbols"), false),
                (TFlattenMode)ConvertToInt(GetIntValue("HierarchyMode"), (int)TFlattenMode.CompileAll),
                (TChannelRoomNamingStyle)ConvertToInt(GetIntValue("ChannelRoomNamingStyle"), (int)TChannelRoomNamingStyle.OnlyChildSheetName),
                GetStringValue("ChannelRoomLevelSeperator"), GetStringValue("ChannelDesignatorFormatString"),
                ConvertToBool(GetIntValue("ReportSuppressedErrorsInMessages"), false), CollectProjectClassGenOptions(),
                CollectDocumentsOptions(), CollectLibraryUpdateOptions(), GetErrorReportingOptions(), GetERCConnectionMatrixOptions(), 
                ConvertToBool(GetIntValue("PinSwapBy_Netlabel"), false), ConvertToBool(GetIntValue("PinSwapBy_Pin"), false),
                CollectDeviceSheetsFolders(), CollectManagedSheetFolders(), CollectParameters(), new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase),
                crossRefSheetStyle, crossRefLocationStyle, (TCrossRefPorts)ConvertToInt(GetIntValue("CrossRefPorts"), (int)TCrossRefPorts.Hierarchical),
                ConvertToBool(GetIntValue("CrossRefCrossSheets"), true), ConvertToBool(GetIntValue("CrossRefSheetEntries"), false),
                CollectDiffPairSuffixes(), (TSortOrder)ConvertToInt(GetIntValue("SortOrder"), (int)TSortOrder.Default),
                (TSortLocation)ConvertToInt(GetIntValue("SortLocation"), (int)TSortLocation.Left), (TPackageCompletion)ConvertToInt(GetIntValue("PackageCompletion"), (int)TPackageCompletion.CompleteExternal),
                (TReplaceSubparts)ConvertToInt(GetIntValue("ReplaceSubparts"), (int)TReplaceSubparts.eReplaceSubparts_Off), CollectAnnotationMatchParameters(), CollectXNetsGenOptions(),
                ConvertToInt(GetIntValue("AutoCrossReferences"), -1), GetStringValue("PhysicalNamingFormat"), (TSortOrder)ConvertToInt(GetIntValue("GlobalIndexSortOrder"), (int)TSortOrder.Default),
                (TSortLocation)ConvertToInt(GetIntValue("GlobalIndexSortLocation"), (int)TSortLocation.Left));
        }

        /// <summary>
        /// Class generation flags: bus and manual net classes default to enabled, and the rest
        /// default to disabled.
        /// </summary>
        private ProjectClassGenOptions CollectProjectClassGenOptions()
        {
            return new ProjectClassGenOptions(
                ConvertToBool(GetIntValue("CompClassManualEnabled"), false),
                ConvertToBool(GetIntValue("CompClassManualRoomEnabled"), false),
                ConvertToBool(GetIntValue("NetClassAutoBusEnabled"), true),
                ConvertToBool(GetIntValue("NetClassAutoCompEnabled"), false),
                ConvertToBool(GetIntValue("NetClassAutoNamedHarnessEnabled"), false),
                ConvertToBool(GetIntValue("NetClassManualEnabled"), true),
                ConvertToBool(GetIntValue("NetClassSeparateForBusSections"), false));
        }

        /// <summary>
        /// Reads library update records from the library updates section. Each record is six
        /// consecutive lines whose keys start with ComponentLibIdentifierKind,
        /// ComponentLibraryIdentifier, ComponentDesignItemID, ComponentSymbolReference,
        /// ComponentUpdate and ComponentIsDeviceSheet, in that order. A record with any line out of
        /// place or a non-integer flag is skipped entirely.
        /// </summary>
        private LibraryUpdateOptions CollectLibraryUpdateOptions()
        {
            var libraryUpdateOptions = new LibraryUpdateOptions();

            // Starting in the variants state means lines before the first header are never taken
            // as library updates.
            var currentState = ProjectFileState.ProjectVariants;

            // Stopping five lines short keeps FileLines[i + 5] in range, so a header or record
            // start within the last five lines is not examined.
            for(int i = 0; i < FileLines.Length - (5); i++)
            {
                string line = FileLines[i];
                if (line.StartsWith("[", StringComparison.OrdinalIgnoreCase))
                {
                    currentState = GetCurrentState(line);
                    continue;
                }

                // Keys are matched by prefix, so a key with any text after the expected name still
                // matches.
                if (currentState == ProjectFileState.LibraryUpdates && TryGetValueByKeyPrefix(line, "ComponentLibIdentifierKind", out var str))
                {
                    var libIdentifierKind = Base.EdpUtils.RtLibraryExt.LibIdentifierKindFromString(str);

                    if (TryGetValueByKeyPrefix(FileLines[i + 1], "ComponentLibraryIdentifier", out str))
                    {
                        var libIdentifier = str;
                        if (TryGetValueByKeyPrefix(FileLines[i + 2], "ComponentDesignItemID", out str))
                        {
                            var designItemId = str;
                            if (TryGetValueByKeyPrefix(FileLines[i + 3], "ComponentSymbolReference", out str))
                            {
                                var symbolReference = str;
                                if (TryGetValueByKeyPrefix(FileLines[i + 4], "ComponentUpdate", out str))
                                {
                                    if (int.TryParse(str, out int tempNullableInt))
                                    {
                                        // ComponentUpdate must parse as an integer; any other text
                                        // drops the whole record rather than defaulting the flag.
                                        var componentUpdate = ConvertToBool(tempNullableInt);

                                        if (TryGetValueByKeyPrefix(FileLines[i + 5], "ComponentIsDeviceSheet", out str))
                                        {
                                            if (int.TryParse(str, out tempNullableInt))
                                            {
                                                var componentIsDeviceSheet = ConvertToBool(tempNullableInt);
                                                var libraryIdentifier = new FullLibraryIdentifier(libIdentifierKind, libIdentifier);

                                                var libraryUpdateOption = new LibraryUpdateOption(
                                                    libraryIdentifier, designItemId, symbolReference, componentUpdate, componentIsDeviceSheet);
                                                libraryUpdateOptions.AddLibraryUpdateOption(libraryUpdateOption);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return libraryUpdateOptions;
        }


        /// <summary>
        /// ProjectFileStates ends with a bare "[", so a header of any other section is the
        /// project's section.
        /// </summary>
        private ProjectFileState GetCurrentState(string line)
        {
            // Returns the state of the first entry whose prefix the line starts with, ignoring
            // case, so the entry order decides between overlapping prefixes.
            return ProjectFileStates.First(state => line.StartsWith(state.Item1, StringComparison.OrdinalIgnoreCase)).Item2;
        }

        /// <summary>
        /// Builds one DocumentOptions per document section. A document is committed when the next
        /// bracketed header is reached, or at the end of the file. Entries are keyed by full path
        /// ignoring case, and a later section with the same path replaces an earlier one.
        /// </summary>
        public DocumentsOptions CollectDocumentsOptions()
        {
            // Case-insensitive keys mean two sections whose paths differ only in case collapse
            // into one entry.
            var documentCollection = new Dictionary<string, DocumentOptions>(StringComparer.OrdinalIgnoreCase);
            // Lines before the first header count as the variants state, which this method skips.
            var currentState = ProjectFileState.ProjectVariants;
            // This set is shared across all sections in one call, so the first schematic document
            // to claim a unique ID keeps it and later ones are renumbered.
            HashSet<string> schematicDocsUniqueIds = new HashSet<string>();

            DocumentOptions documentOptions = null;
            
            foreach(string line in FileLines)
            {
                if (line.StartsWith("[", StringComparison.OrdinalIgnoreCase))
                {
                    // Committing on each header relies on document sections never being nested. A
                    // section without a DocumentPath leaves the path empty and is dropped here.
                    if (documentOptions != null && documentOptions.DocumentFullPath.Length != 0)
                    {
                        EnsureDocumentUniqueIdUniqueness(documentOptions, schematicDocsUniqueIds);

                        documentCollection[documentOptions.DocumentFullPath] = documentOptions;
                        documentOptions = null;
                    }

                    currentState = GetCurrentState(line);
                    continue;
                }

                if (currentState == ProjectFileState.ProjectVariants || !TryParseLine(line, out string keyStr, out string valueStr))
                {
                    continue;
                }

                // Keys in any other section are ignored. The same DocumentOptions keeps collecting
                // values until a header or the end of the file commits it.
                if (currentState == ProjectFileState.Documents || currentState == ProjectFileState.DeviceSheets)
                {
                    if (documentOptions == null)
                    {
                        documentOptions = new DocumentOptions()
                        {
                            IsDeviceSheet = currentState == ProjectFileState.DeviceSheets,
                        };
                    }

                    switch (keyStr)
                    {
                        case "DocumentPath":
                            documentOptions.DocumentFullPath = FullDocumentPath(valueStr);
                            break;

                        case "ClassGenCCAutoEnabled":
                            // Flags like this one are true for any value other than "0".
                            documentOptions.CompClassAutoEnabled = !valueStr.Equals("0", StringComparison.OrdinalIgnoreCase);
                            break;

                        case "ClassGenCCAutoRoomEnabled":
                            documentOptions.CompClassAutoRoomEnabled = !valueStr.Equals("0", StringComparison.OrdinalIgnoreCase);
                            break;

                        case "ClassGenNCAutoScope":
                            documentOptions.NetClassAutoScope = DocumentOptions.NetClassScopeFromString(valueStr);
                            break;

                        case "GenerateClassCluster":
                            documentOptions.GenerateClassCluster = !valueStr.Equals("0", StringComparison.OrdinalIgnoreCase);
                            break;

                        case "DocumentUniqueId":
                            documentOptions.DocumentUniqueId = valueStr;
                            break;

                        case "AnnotationEnabled":
                            documentOptions.AnnotationEnabled = !valueStr.Equals("0", StringComparison.OrdinalIgnoreCase);
                            break;

                        case "AnnotateStartValue":
                            // A non-numeric start value falls back to 1, and a non-numeric
                            // AnnotateOrder below falls back to -1.
                            documentOptions.AnnotateStartValue = int.TryParse(valueStr, out int tempStartNum) ? tempStartNum : 1;
                            break;

                        case "AnnotationIndexControlEnabled":
                            documentOptions.AnnotationIndexControlEnabled = !valueStr.Equals("0", StringComparison.OrdinalIgnoreCase);
                            break;

                        case "AnnotateSuffix":
                            documentOptions.AnnotateSuffix = valueStr ?? string.Empty;
                            break;

                        case "AnnotateOrder":
                            documentOptions.AnnotateOrder = int.TryParse(valueStr, out int tempOrderNum) ? tempOrderNum : -1;
                            break;
                            
                        case "AnnotateScope":
                            documentOptions.AnnotateScope = DocumentOptions.AnnotationScopeFromString(valueStr);
                            break;
                    }
                }
            }

            if (documentOptions != null && documentOptions.DocumentFullPath.Length != 0)
            {
                EnsureDocumentUniqueIdUniqueness(documentOptions, schematicDocsUniqueIds);
                documentCollection[documentOptions.DocumentFullPath] = documentOptions;
            }

            return new DocumentsOptions(documentCollection);
        }

        /// <summary>
        /// Renumbers a schematic document whose non-empty unique ID was already taken in this pass.
        /// The new ID is derived from the document's path relative to the project file, then
        /// advanced with GetNextUniqueId until the set accepts it, so it can't collide with any ID
        /// seen so far. Documents that aren't supported schematic types, or that have no ID, keep
        /// their ID as read.
        /// </summary>
        private void EnsureDocumentUniqueIdUniqueness(DocumentOptions documentOptions, HashSet<string> schematicDocsUniqueIds)
        {
            if (documentOptions.DocumentUniqueId.Length > 0 && documentOptions.DocumentFullPath.IsSupportedSchDocument() &&
                !schematicDocsUniqueIds.Add(documentOptions.DocumentUniqueId))
            {
                var regenerateUniqueId = PathHelper.GetRelativeFilePath(documentOptions.DocumentFullPath, projectFilePath).GenerateUniqueId();

                while (!schematicDocsUniqueIds.Add(regenerateUniqueId))
                {
                    regenerateUniqueId = regenerateUniqueId.GetNextUniqueId();
                }

                documentOptions.DocumentUniqueId = regenerateUniqueId;
            }
        }
        
        /// <summary>
        /// Builds the device sheet folder list from Path and IncludeSubFolders pairs in the device
        /// sheet folders section. A Path line sets the pending folder, and the next
        /// IncludeSubFolders line with an integer value commits that folder with its flag.
        /// </summary>
        public List<SheetFolderInfo> CollectDeviceSheetsFolders()
        {
            var hashSetFolders = new HashSet<string>();
            var deviceSheetsFolders = new List<SheetFolderInfo>();

            string folderValueStr = String.Empty;

            var currentState = ProjectFileState.ProjectVariants;
            foreach (string line in FileLines)
            {
                if (line.StartsWith("[", StringComparison.OrdinalIgnoreCase))
                {
                    currentState = GetCurrentState(line);
                    continue;
                }

                if (currentState != ProjectFileState.DeviceSheetsFolders || !TryParseLine(line, out string keyStr, out string valueStr))
                {
                    continue;
                }

                if (keyStr.Equals("Path", StringComparison.OrdinalIgnoreCase))
                {
                    string nextFolderPathValueStr = valueStr;

                    // Check filesystem first
                    if (Directory.Exists(nextFolderPathValueStr))
                    {
                        folderValueStr = nextFolderPathValueStr;
                        continue;
                    }
                    else
                    {
                        // A path not found as written is resolved through FullDocumentPath, the
                        // same resolver used for DocumentPath entries.
                        string fullPathFolderValueStr = FullDocumentPath(nextFolderPathValueStr);
                        if (Directory.Exists(fullPathFolderValueStr))
                        {
                            folderValueStr = fullPathFolderValueStr;
                            continue;
                        }
                        else
                        {
                            // Clearing the folder turns the following IncludeSubFolders line into
                            // a no-op, so folders that don't exist never reach the list.
                            folderValueStr = string.Empty;
                            continue;
                        }
                    }
                }
                else if (keyStr.Equals("IncludeSubFolders", StringComparison.OrdinalIgnoreCase) &&
                         int.TryParse(valueStr, out int tempNullableValue) && 
                         folderValueStr.Length > 0 && 
                         hashSetFolders.Add(folderValueStr))
                {
                    // The hashSetFolders.Add call in the condition lets each folder string in only
                    // once, and a repeat keeps the flag from its first entry.
                    deviceSheetsFolders.Add(new SheetFolderInfo(folderValueStr, ConvertToBool(tempNullableValue)));
                }
            }

            return deviceSheetsFolders;
        }

        /// <summary>
        /// Always returns exactly one folder, taken from the delegate, with subfolders included.
        /// </summary>
        public List<SheetFolderInfo> CollectManagedSheetFolders()
        {
            return new List<SheetFolderInfo>() 
            { 
                new SheetFolderInfo(managedSheetsPath(), true)
            };
        }
        
        /// <summary>
        /// Collects project-level parameters: a [Parameter header without an underscore, followed
        /// directly by Name= and Value= lines. Headers with an underscore belong to variants and
        /// are read by CollectVariationsAndParameters.
        /// </summary>
        private Dictionary<string, string> CollectParameters()
        {
            var resultCollection = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            // Stopping two lines short keeps i + 2 in range.
            for (int i = 0; i < FileLines.Length - 2; i++)
            {
                string line = FileLines[i];
                if (line.StartsWith("[Parameter", StringComparison.OrdinalIgnoreCase)
                && !line.Contains("_", StringComparison.OrdinalIgnoreCase)
                && FileLines[i + 1].StartsWith("Name=", StringComparison.OrdinalIgnoreCase)
                && FileLines[i + 2].StartsWith("Value=", StringComparison.OrdinalIgnoreCase))
                {
                    string paramName = FileLines[i + 1].Substring("Name=".Length);
                    string paramValue = FileLines[i + 2].Substring("Value=".Length);
                    // A value of "*" is stored as empty. A repeated name, matched ignoring case,
                    // overwrites the earlier value.
                    resultCollection[paramName] = paramValue.Equals("*", StringComparison.OrdinalIgnoreCase) ? string.Empty : paramValue;
                }
            }

            return resultCollection;
        }

        /// <summary>
        /// Reads each [DiffPairSuffix header followed directly by Positive= and Negative= lines.
        /// Pairs keep file order, and duplicates are all kept.
        /// </summary>
        private List<DifferentialPairSuffix> CollectDiffPairSuffixes()
        {
            var resultCollection = new List<DifferentialPairSuffix>();
            for (int i = 0; i < FileLines.Length - 2; i++)
            {
                string line = FileLines[i];
                if (line.StartsWith("[DiffPairSuffix", StringComparison.OrdinalIgnoreCase)
                    && FileLines[i + 1].StartsWith("Positive=", StringComparison.OrdinalIgnoreCase)
                    && FileLines[i + 2].StartsWith("Negative=", StringComparison.OrdinalIgnoreCase))
                {
                    string positiveSuffix = FileLines[i + 1].Substring("Positive=".Length);
                    string negativeSuffix = FileLines[i + 2].Substring("Negative=".Length);
                    resultCollection.Add(new DifferentialPairSuffix(positiveSuffix, negativeSuffix));
                }
            }
                
            return resultCollection;
        }

        /// <summary>
        /// Returns the CurrentVariant value and each variant's data. A [ProjectVariant header must
        /// be followed either by UniqueID= then Description=, or by Description= alone, in which
        /// case an uppercase GUID is generated. Any other layout skips the header without logging.
        /// </summary>
        public (string, List<ProjectVariantData>) GetProjectVariants()
        {
            var resultCollection = new List<ProjectVariantData>();
            // The ordinal counts only variants actually collected, so a skipped header leaves no
            // gap.
            var prvRunningOrdinal = 0;

            var currentVariantDescr = string.Empty;

            for (int i = 0; i < FileLines.Length - (2); i++)
            {
                string line = FileLines[i];
                // Any CurrentVariant= line in the scanned range sets this, and a later one
                // replaces an earlier one.
                if (line.StartsWith("CurrentVariant=", StringComparison.OrdinalIgnoreCase))
                {
                    currentVariantDescr = line.Substring("CurrentVariant=".Length);
                    continue;
                }
                else if (!(line.StartsWith("[ProjectVariant", StringComparison.OrdinalIgnoreCase)))
                {
                    continue;
                }

                int prvAttributesRunningOrd;
                string prvUniqueId, prvDescr;
                if (FileLines[i + 1].StartsWith("UniqueID=", StringComparison.OrdinalIgnoreCase))
                {
                    if (!(FileLines[i + 2].StartsWith("Description=", StringComparison.OrdinalIgnoreCase)))
                    {
                        continue;
                    }

                    prvUniqueId = FileLines[i + 1].Substring("UniqueID=".Length);

                    prvDescr = FileLines[i + 2].Substring("Description=".Length);
                    // The offset points at the first line after the attribute lines. It is 3 here
                    // because the header, UniqueID and Description lines come first.
                    prvAttributesRunningOrd = 3;
                }
                else
                {
                    if (!(FileLines[i + 1].StartsWith("Description=", StringComparison.OrdinalIgnoreCase)))
                    {
                        continue;
                    }

                    // A fresh GUID is made on each call, so a variant without a UniqueID line gets
                    // a different ID every time the variants are read.
                    prvUniqueId = Guid.NewGuid().ToString().ToUpper();

                    prvDescr = FileLines[i + 1].Substring("Description=".Length);
                    prvAttributesRunningOrd = 2;
                }

                var overwritePcbFootprint = true;
                #region Backward compatibility

                // Looks for OverwritePCBFootprint on either of the two lines after the attributes.
                // When it is found at j, the offset grows by j + 1 so the variation scan starts
                // past it. For example, a header at index 10 with UniqueID and Description gives
                // offset 3; a key at index 14 is j = 1, the offset becomes 5, and scanning begins
                // at 15.
                for (int j = 0; j < 2; j++)
                {
                    int overwritePcbFpRunningOrd = i + prvAttributesRunningOrd + j;
                    // The bounds check is needed because i + offset + j can pass the end of the
                    // file, unlike the fixed-offset reads above.
                    if (overwritePcbFpRunningOrd < FileLines.Length &&
                   TryParseLine(FileLines[overwritePcbFpRunningOrd], out var overwritePcbFpKey, out var overwritePcbFpVal) &&
                   overwritePcbFpKey.EqualsIgnoreCase("OverwritePCBFootprint") &&
                   int.TryParse(overwritePcbFpVal, out int tempOverwritePcbFp))
                    {
                        overwritePcbFootprint = ConvertToBool(tempOverwritePcbFp, true);
                        prvAttributesRunningOrd += j + 1;

                        break;
                    }
                }
                #endregion

                var projectVariantData = new ProjectVariantData(prvUniqueId, prvDescr, prvRunningOrdinal, overwritePcbFootprint);
                prvRunningOrdinal++;

                // Variations are read starting right after the attributes and the optional
                // footprint line. The variant is built first because its OverwritePcbFootprint
                // flag is read while parsing alternate links.
                CollectVariationsAndParameters(i + prvAttributesRunningOrd, projectVariantData);
                resultCollection.Add(projectVariantData);
            }
            
            return (currentVariantDescr, resultCollection);
        }

        /// <summary>
        /// Loads the file's error levels through the options' SetErrorLevel, then applies
        /// overrides. The override must come last so that it wins.
        /// </summary>
        public Layer2Base.Validation.ErrorReportingOptions GetErrorReportingOptions()
        {
            var options = new Layer2Base.Validation.ErrorReportingOptions();

            SetErrorLevels(options.SetErrorLevel);
            UpdateErrorReportingOptionsIfRequired(options);

            return options;
        }

        private void UpdateErrorReportingOptionsIfRequired(Layer2Base.Validation.ErrorReportingOptions options)
        {
            // AdiWarning is forced to info level, whatever the file says.
            options.SetErrorLevel(TErrorKind.AdiWarning, TErrorLevel.eLevelInfo);
        }

        /// <summary>
        /// Reads a variant's variations and variant-scoped parameters from idx onwards. The scan
        /// stops at the first bracketed header that isn't an underscore [Parameter header, so those
        /// parameter sections stay part of the variant. Other lines, such as ParamVariation
        /// entries, are passed over here and read by CollectVariationParameters.
        /// </summary>
        private void CollectVariationsAndParameters(int idx, ProjectVariantData projectVariant)
        {
            for (; idx < FileLines.Length; idx++)
            {
                string line = FileLines[idx];

                if (line.StartsWith("Variation", StringComparison.OrdinalIgnoreCase) &&
                       Char.IsDigit(line["Variation".Length]))
                {
                    // A variation line is split on '|'. The first four fields must be Designator,
                    // UniqueId, Kind and AlternatePart, and any further fields carry the alternate
                    // library link.
                    var variationDataArr = line.Split('|');
                    if (variationDataArr.Length >= 4 &&
                        variationDataArr[0].Contains("Designator=", StringComparison.OrdinalIgnoreCase) &&
                        variationDataArr[1].StartsWith("UniqueId=", StringComparison.OrdinalIgnoreCase) &&
                        variationDataArr[2].StartsWith("Kind=", StringComparison.OrdinalIgnoreCase) &&
                        variationDataArr[3].StartsWith("AlternatePart=", StringComparison.OrdinalIgnoreCase))
                    {
                        // Designator is found with Contains because the field begins with the
                        // line's own key. For example, "Variation1=Designator=R1" yields R1.
                        var designator = variationDataArr[0].Substring(variationDataArr[0].IndexOf("Designator=", StringComparison.OrdinalIgnoreCase)
                            + "Designator=".Length);

                        var variationUniqueId = variationDataArr[1].Substring("UniqueId=".Length);
                        // A blank unique ID drops the variation with a logged error, and its
                        // parameters are not read.
                        if (!string.IsNullOrWhiteSpace(variationUniqueId))
                        {
                            var variationKind = ConvertToVariationKind(variationDataArr[2].Substring("Kind=".Length));
                            // The alternate part and link are read only for the alternate kind;
                            // other kinds get an empty part and a null link.
                            var alternatePart = variationKind == TVariationKind.eVariation_Alternate ? variationDataArr[3].Substring("AlternatePart=".Length) : string.Empty;

                            var alternateLinkData = variationKind == TVariationKind.eVariation_Alternate ?
                                GetVariationAlternateLibraryLink(variationDataArr, 4, projectVariant) : null;

                            // If Alternate LibLink is invalid, the kind of the Variation should be changed to NotFitted
                            if (alternateLinkData is not null && !alternateLinkData.IsValid())
                            {
                                variationKind = TVariationKind.eVariation_NotFitted;
                            }

                            var variationData = new VariationData(designator, variationUniqueId, variationKind, alternatePart, alternateLinkData);
                            // Parameters are collected from the next line onward, before the
                            // variation is added to the variant.
                            CollectVariationParameters(idx + 1, variationData);
                            projectVariant.AddVariation(variationData);
                        }
                        else
                        {
                            Logger.Error("Variation {0} ignored as it can't be created without a valid UniqueId.", designator);
                        }
                    }
                    else
                    {
                        Logger.Error(@"Project file contains a broken definition of ""{0}"" ProjectVariant's Variation.", projectVariant.Description);
                    }
                }
                else if (line.StartsWith("[Parameter", StringComparison.OrdinalIgnoreCase) && line.Contains("_", StringComparison.OrdinalIgnoreCase))
                {
                    // The bounds check keeps idx + 2 in range, since this loop runs to the end of
                    // the file.
                    if (idx < FileLines.Length - 2 &&
                        FileLines[idx + 1].StartsWith("Name=", StringComparison.OrdinalIgnoreCase) &&
                        FileLines[idx + 2].StartsWith("Value=", StringComparison.OrdinalIgnoreCase))
                    {
                        var parameterName = FileLines[idx + 1].Substring("Name=".Length);
                        var parameterValue = FileLines[idx + 2].Substring("Value=".Length);

                        projectVariant.AddParameter(parameterName, parameterValue);
                    }
                    else
                    {
                        Logger.Error(@"Project file contains a broken definition of ""{0}"" ProjectVariant's Parameter.", projectVariant.Description);
                    }
                }
                else if (line.StartsWith("[", StringComparison.OrdinalIgnoreCase))
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Builds an alternate library link from the fields from idx onward that look like
        /// AltLibLink_Key=Value. The key is the text between the prefix and the first '=', and the
        /// value is everything after it, so "AltLibLink_Footprint=A=B" gives key Footprint and
        /// value A=B. Unknown keys are ignored, and a repeated key keeps its last value.
        /// </summary>
        private AlternateLibraryLink GetVariationAlternateLibraryLink(string[] data, int idx, ProjectVariantData projectVariant)
        {
            // These defaults stay when a key is absent; the identifier kind defaults to SchLib.
            var libIdentifierKind = TLibIdentifierKind.SchLib;
            string libraryIdentifier = string.Empty;

            string symbolReference = string.Empty;
            string designItemId = string.Empty;
            bool useLibraryName = false;
            string sourceLibraryName = string.Empty;
            bool useDatabaseTable = false;
            string databaseTable = string.Empty;

            string vaultGuid = string.Empty;
            string itemGuid = string.Empty;
            string revisionGuid = string.Empty;

            string footprint = string.Empty;
            bool sameFootprint = false;

            for (; idx < data.Length; idx++)
            {
                string currLink = data[idx];
                if (!(currLink.StartsWith("AltLibLink_", StringComparison.OrdinalIgnoreCase) && currLink.Contains("=", StringComparison.OrdinalIgnoreCase)))
                {
                    continue;
                }

                var linkKey = currLink.Substring("AltLibLink_".Length, currLink.IndexOf("=", StringComparison.OrdinalIgnoreCase) - "AltLibLink_".Length);
                var linkValue = currLink.Substring(currLink.IndexOf("=", StringComparison.OrdinalIgnoreCase) + 1);

                switch (linkKey)
                {
                    case "LibIdentifierKind":
                        libIdentifierKind = Base.EdpUtils.RtLibraryExt.LibIdentifierKindFromString(linkValue);
                        continue;

                    case "LibraryIdentifier":
                        libraryIdentifier = linkValue;
                        continue;

                    case "SymbolReference":
                        symbolReference = linkValue;
                        continue;

                    case "DesignItemID":
                        designItemId = linkValue;
                        continue;

                    case "UseLibraryName":
                        useLibraryName = ConvertToBool(linkValue);
                        continue;

                    case "SourceLibraryName":
                        sourceLibraryName = linkValue;
                        continue;

                    case "UseDBTableName":
                        useDatabaseTable = ConvertToBool(linkValue);
                        continue;

                    case "DatabaseTableName":
                        databaseTable = linkValue;
                        continue;

                    case "VaultGUID":
                        vaultGuid = linkValue;
                        continue;

                    case "ItemGUID":
                        itemGuid = linkValue;
                        continue;

                    case "RevisionGUID":
                        revisionGuid = linkValue;
                        continue;

                    case "Footprint":
                        footprint = linkValue;
                        continue;

                    case "IsSameFootprint":
                        // The same footprint is also assumed when the variant doesn't overwrite
                        // PCB footprints, even if the field's own value is 0.
                        sameFootprint = ConvertToBool(linkValue) || projectVariant.OverwritePcbFootprint == false;
                        continue;
                    
                    default:                        
                        continue;
                }
            }

            return new AlternateLibraryLink(libIdentifierKind, 
                libraryIdentifier, 
                symbolReference, designItemId, useLibraryName, sourceLibraryName, 
                useDatabaseTable, databaseTable,
                vaultGuid, itemGuid, revisionGuid, 
                footprint, sameFootprint);
        }


        /// <summary>
        /// Reads ParamVariation lines for one variation. A line counts only when it starts with
        /// ParamVariation and a digit and the line after it ends with the variation's designator,
        /// compared ignoring case. The scan stops at the next line starting with Variation, or one
        /// line before the end so that idx + 1 stays in range.
        /// </summary>
        private void CollectVariationParameters(int idx, VariationData variation)
        {
            for (; idx < FileLines.Length - (1); idx++)
            {
                string line = FileLines[idx];

                if (line.StartsWith("ParamVariation", StringComparison.OrdinalIgnoreCase) &&
                    Char.IsDigit(line["ParamVariation".Length]) &&
                    FileLines[idx + 1].EndsWith(variation.Designator, StringComparison.OrdinalIgnoreCase))
                {
                    var paramVariationArr = line.Split('|');
                    // Field 0 carries the line's own key before ParameterName=, hence Contains. A
                    // line failing these checks is skipped without logging.
                    if (paramVariationArr.Length >= 2 &&
                        paramVariationArr[0].Contains("ParameterName=", StringComparison.OrdinalIgnoreCase) &&
                        paramVariationArr[1].StartsWith("VariantValue=", StringComparison.OrdinalIgnoreCase))
                    { 
                        var parameterName = paramVariationArr[0].Substring(paramVariationArr[0].IndexOf("ParameterName=", StringComparison.OrdinalIgnoreCase) 
                            + "ParameterName=".Length);

                        var parameterValue = paramVariationArr[1].Substring("VariantValue=".Length);

                        variation.AddParameter(parameterName, parameterValue);
                    }
                }
                else if (line.StartsWith("Variation", StringComparison.OrdinalIgnoreCase))
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Reads the first [ERC Connection Matrix] section, whose rows are the consecutive lines
        /// starting with L right after the header. Rows are ordered by the number after L, not by
        /// file position, before ParseFromStrings gets them; for example, L2 then L1 in the file
        /// are passed as L1, L2. Without the section, the matrix is returned as constructed.
        /// </summary>
        private ERCConnectionMatrix GetERCConnectionMatrixOptions()
        {
            var options = new ERCConnectionMatrix();
            
            var lineDic = new Dictionary<int, string>();
            for (int i = 0; i < FileLines.Length - (2); i++)
            {
                string line = FileLines[i];

                if (!line.StartsWith("[ERC Connection Matrix]", StringComparison.OrdinalIgnoreCase))
                {
                    continue;
                }

                // Skips the header so that the row loop starts at the first row.
                i++;
                // Any line starting with 'L' ends up in the int.Parse call, which throws when the
                // text between 'L' and '=' is not a number or when there is no '='. Adding a
                // duplicate row number also throws. Rows running to the last line end the loop at
                // the end of the file.
                while (i < FileLines.Length && FileLines[i].StartsWith("L", StringComparison.OrdinalIgnoreCase))
                {
                    string lineKey = FileLines[i];
                    int equalsIndex = lineKey.IndexOf("=", StringComparison.OrdinalIgnoreCase);
                    int index = int.Parse(lineKey.Substring(1, equalsIndex - 1));
                    lineDic.Add(index, lineKey.Substring(equalsIndex + 1));

                    i++;
                }

                options.ParseFromStrings(lineDic.OrderBy(c => c.Key).Select(c => c.Value).ToList());

                // Only the first matching section is used.
                break;
            }

            return options;
        }

        /// <summary>
        /// Reads net colors from the first line equal to [NetInfos], ignoring case. Records must be
        /// numbered from 1 in file order: the k-th line after the header must start with Netk=, and
        /// the first line that doesn't ends the section. For example, a header at index 40 means
        /// index 41 must start with Net1= and index 42 with Net2=.
        /// </summary>
        public Dictionary<string, uint> GetNetInfos()
        {
            Dictionary<string, uint> result = new Dictionary<string, uint>(StringComparer.OrdinalIgnoreCase);

            int sectionBegin = -1;
            for (int i = 0; i < FileLines.Length; i++)
            {
                if (FileLines[i].Equals("[NetInfos]", StringComparison.OrdinalIgnoreCase))
                {
                    sectionBegin = i;
                    break;
                }
            }

            if (sectionBegin != -1)
            {
                for (int i = sectionBegin + 1; i < FileLines.Length; i++)
                {
                    string sectionData = FileLines[i];

                    string sectionRecordPrefix = $"Net{i - sectionBegin}=";
                    if (!sectionData.StartsWith(sectionRecordPrefix, StringComparison.OrdinalIgnoreCase))
                    {
                        break;
                    }

                    // A malformed record is skipped but doesn't end the scan. A repeated name,
                    // compared ignoring case, keeps the last color.
                    if (TryGetNetInfo(sectionData.Substring(sectionRecordPrefix.Length), out string sectionRecordNetName, out uint sectionRecordNetColor))
                    {
                        result[sectionRecordNetName] = sectionRecordNetColor;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Accepts exactly two '|' fields, NetName then NetColor, both non-empty. A color starting
        /// with '$' is parsed as hex, so $000000FF gives 255; any other text goes to TryGetColor.
        /// This is the format GetNetInfosToExport writes.
        /// </summary>
        private bool TryGetNetInfo(string sectionRecord, out string sectionRecordNetName, out uint sectionRecordNetColor)
        {
            var sectionRecordParameters = sectionRecord.Split('|');
            if (sectionRecordParameters.Length == 2 &&
                TryGetSectionRecordParameterValue(sectionRecordParameters[0], "NetName", out sectionRecordNetName) &&
                TryGetSectionRecordParameterValue(sectionRecordParameters[1], "NetColor", out string sectionRecordNetColorStr))
            {
                bool valid;
                // Indexing [0] is in range because TryGetSectionRecordParameterValue rejects empty
                // values.
                if (sectionRecordNetColorStr[0] == '$')
                {
                    valid = uint.TryParse(sectionRecordNetColorStr.Substring(1), NumberStyles.HexNumber, NumberFormatInfo.CurrentInfo, out sectionRecordNetColor);
                }
                else
                {
                    valid = sectionRecordNetColorStr.TryGetColor(out sectionRecordNetColor);
                }

                return valid;
            }

            sectionRecordNetName = string.Empty;
            sectionRecordNetColor = 0;
            return false;
        }

        /// <summary>
        /// Reads mappings from handles to unique IDs with the same numbering rule as GetNetInfos,
        /// using Mappingk= prefixes. Unlike net names, keys compare with the default case-sensitive
        /// comparer, and the first mapping for a handle wins.
        /// </summary>
        public Dictionary<string, string> GetUniqueIdsMappings()
        {
            Dictionary<string, string> result = new Dictionary<string, string>();

            int sectionBegin = -1;
            for (int i = 0; i < FileLines.Length; i++)
            {
                if (FileLines[i].Equals("[UniqueIdsMappings]", StringComparison.OrdinalIgnoreCase))
                {
                    sectionBegin = i;
                    break;
                }
            }

            if (sectionBegin != -1)
            {
                for (int i = sectionBegin + 1; i < FileLines.Length; i++)
                {
                    string sectionData = FileLines[i];

                    string sectionRecordPrefix = $"Mapping{i - sectionBegin}=";
                    if (!sectionData.StartsWith(sectionRecordPrefix, StringComparison.OrdinalIgnoreCase))
                    {
                        break;
                    }

                    if (TryGetUniqueIdMapping(sectionData.Substring(sectionRecordPrefix.Length), out string sectionRecordSchHandle, out string sectionRecordUniqueIdMapping) &&
                        !result.ContainsKey(sectionRecordSchHandle))
                    {
                        result.Add(sectionRecordSchHandle, sectionRecordUniqueIdMapping);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Uses the same two-field rule as TryGetNetInfo: SchHandle then UniqueIdMapping, both
        /// non-empty.
        /// </summary>
        private bool TryGetUniqueIdMapping(string sectionRecord, out string sectionRecordSchHandle, out string sectionRecordUniqueIdMapping)
        {
            var sectionRecordParameters = sectionRecord.Split('|');
            if (sectionRecordParameters.Length == 2 && 
                TryGetSectionRecordParameterValue(sectionRecordParameters[0], "SchHandle", out sectionRecordSchHandle) && 
                TryGetSectionRecordParameterValue(sectionRecordParameters[1], "UniqueIdMapping", out sectionRecordUniqueIdMapping))
            {
                return true;
            }

            sectionRecordSchHandle = string.Empty;
            sectionRecordUniqueIdMapping = string.Empty;
            return false;
        }

        /// <summary>
        /// Succeeds only when the text parses, the key equals the expected one ignoring case, and
        /// the value is non-empty.
        /// </summary>
        private bool TryGetSectionRecordParameterValue(string sectionRecordParameter, string expectedSectionRecordParameterKey, out string sectionRecordParameterValue)
        {
            return TryParseLine(sectionRecordParameter, out var sectionRecordParameterKey, out sectionRecordParameterValue) &&
                   sectionRecordParameterKey.Equals(expectedSectionRecordParameterKey, StringComparison.OrdinalIgnoreCase) &&
                   sectionRecordParameterValue.Length != 0;
        }

        /// <summary>
        /// Matches a key by prefix, ignoring case. On failure the value is reset to empty, so
        /// callers never see a partial result.
        /// </summary>
        private bool TryGetValueByKeyPrefix(string line, string keyPrefix, out string value)
        {
            if (TryParseLine(line, out var key, out value))
            {
                if (key.StartsWith(keyPrefix, StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }
            }

            value = string.Empty;
            return false;
        }

        /// <summary>
        /// Pairs each MatchParameter line with an immediately following MatchStrictly line,
        /// anywhere in the file. The name is the text between the first and second '='. Strict
        /// matching holds for any value except "0".
        /// </summary>
        private IReadOnlyList<(string tupleName, bool tupleStrictlyMatchParameter)> CollectAnnotationMatchParameters()
        {
            var tupleMatchParameterList = new List<(string tupleName, bool tupleStrictlyMatchParameter)>();
            for (int i = 0; i < FileLines.Length - 1; i++)
            {
                if (FileLines[i].StartsWith("MatchParameter", StringComparison.OrdinalIgnoreCase) &&
                    FileLines[i + 1].StartsWith("MatchStrictly", StringComparison.OrdinalIgnoreCase))
                {
                    var parameterName = FileLines[i].Split('=')[1];
                    var strictlyMatchParameter = !String.Equals(FileLines[i + 1].Split('=')[1], "0", StringComparison.OrdinalIgnoreCase);

                    tupleMatchParameterList.Add((parameterName, strictlyMatchParameter));
                }
            }

            return tupleMatchParameterList;
        }

        /// <summary>
        /// Splits each prefix list on commas, trims the entries and drops empty ones, so " A, B,,"
        /// gives A and B. When GetStringValue returns null, the defaults from XNetsGenDefaults are
        /// used instead.
        /// </summary>
        private XNetsGenOptions CollectXNetsGenOptions()
        {
            string xNetsSourceDestinationPrefixes = GetStringValue("XNetsSourceDestinationPrefixes");
            string xNetsDiscretesPrefixes = GetStringValue("XNetsDiscretesPrefixes");

            return new XNetsGenOptions(xNetsSourceDestinationPrefixes?
                .Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(xNetsSourceDestinationPrefix => xNetsSourceDestinationPrefix.Trim())
                .ToList() ?? XNetsGenDefaults.XNetsSourceDestinationPrefixes,
            xNetsDiscretesPrefixes?
                .Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(xNetsDiscretePrefix => xNetsDiscretePrefix.Trim())
                .ToList() ?? XNetsGenDefaults.XNetsDiscretesPrefixes
                );
        }
    }
}
