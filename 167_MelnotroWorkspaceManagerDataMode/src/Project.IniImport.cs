/*
 * Loads a project's settings from an INI-style options reader and keeps a named mutex lock for
 * each project path. It also pulls device sheets named by sheet symbols in the project structure
 * into the project, adds local version-control conflict files as documents, and writes one
 * document's options to a numbered section. Most reads pass the current property value as the
 * default, so a missing key leaves that setting unchanged; some keys fall back to fixed values
 * instead. Repeated sections go to per-item importers through Import_FromIni_Delegate, which all
 * share one containsError flag. The two delimited-text helpers are a pair: one joins a section's
 * entries into '|'-separated text, and the other splits that text back into keys.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Windows;
using System.Threading;

using Melnotro.Dxp.Classes;
using Melnotro.Edp.Classes;
using Melnotro.Edp.Interfaces;
using Melnotro.Dxp.Interfaces;

using EDMS_UtilitiesInterfaces;

using RT_VcsInterfaces;
using RT_ClientServerInterface;
using RT_Workspace;
using RT_Library;

using Rt_Schematic;

using Melnotro.WorkspaceManager.Core;

namespace Melnotro.WorkspaceManager.DataModel
{
	internal partial class Project : Connective, IVaultFileless, INotificationHandler
	{

        /// <summary>
        /// Reads in a fixed order: configurations, documents and device sheets come first, then
        /// project keys, variants, the remaining repeated sections and check levels. The "Version"
        /// key is checked late. On a mismatch the method returns after the error display, so
        /// comparison options, managed output jobs, the custom column order, CleanUpProjectOptions
        /// and the final containsError handling are all skipped.
        /// </summary>
        public virtual void Import_FromIniFile(IOptionsReader f)
        {
            // With no reader, nothing is imported and every property keeps its current value.
            if ((f == null))
            {
                return;
            }
            PrefsVaultGUID = f.ReadString("Preferences", "PrefsVaultGUID", PrefsVaultGUID);
            PrefsRevisionGUID = f.ReadString("Preferences", "PrefsRevisionGUID", PrefsRevisionGUID);
            bool containsError = false;
            // Each repeated-section import receives the same containsError flag by reference, and
            // the flag is checked once at the very end.
            Import_FromIni_Delegate(
                "Configuration",
                Import_FromFileConfiguration,
                ref containsError, f);
            // PCBConfiguration sections are read only when the configuration class name matches,
            // and they go through the same per-item importer as plain Configuration sections.
            if (DXP.StringUtils.SameText(GetConfigurationClassName(), "PCBConfiguration"))
            {
                Import_FromIni_Delegate(
                    "PCBConfiguration",
                    Import_FromFileConfiguration,
                    ref containsError, f);
            }
            Import_FromIni_Delegate(
                "Document",
                Import_FromFileDocument,
                ref containsError, f);
            Import_FromIni_Delegate(
                "DeviceSheet",
                Import_FromDeviceSheet,
                ref containsError, f);
            // Announces the project's documents to the client once, after all Document and
            // DeviceSheet sections have been loaded.
            DXP.GlobalVars.Client.BroadcastNotification(new DXP.DocumentNotification
                (RT_ClientServerInterface.Consts.cDocumentAddedToProject,
                ServerDocument(), ProjectFullPath()));
            LogicalDocuments.EnableBroadcasting();
            // The fallback is the name of the current default configuration, so a missing key
            // resolves back to that configuration's name.
            fDefaultConfiguration = GetConfigurationByName(
                f.ReadString(PrimaryFileId,
                "DefaultConfiguration", GetDefaultConfigurationName()));
            // BeginIgnoreUpdate is paired with EndIgnoreUpdate in the finally block, so the update
            // suppression ends even if a read throws.
            BeginIgnoreUpdate();
            try
            {
                // OutputPath is used only when the Generic_EDE section has no OutputDir value;
                // otherwise RelativeOutputPath keeps its current value.
                if (!f.ValueExists("Generic_EDE", "OutputDir"))
                {
                    RelativeOutputPath = f.ReadString(
                        PrimaryFileId, "OutputPath", RelativeOutputPath);
                }
                RelativeLogFolderPath = f.ReadString(
                        PrimaryFileId, "LogFolderPath", RelativeLogFolderPath);
            }
            finally
            {
                EndIgnoreUpdate();
            }
            // The current FSM styles are turned into strings so they can serve as read defaults;
            // they are parsed back into enum values further down.
            string _FSM_CodingStyle =
                    FSMCodingStyle.ToString();
            string _FSM_EncodingStyle =
                FSMEncodingStyle.ToString();
            RelativeReleasesFolder = f.ReadString(
                PrimaryFileId, "ReleasesFolder", RelativeReleasesFolder);
            ChannelDesignatorFormat = f.ReadString(
                PrimaryFileId, "ChannelDesignatorFormatString", ChannelDesignatorFormat);
            ChannelRoomLevelSeperator = f.ReadString(
                PrimaryFileId, "ChannelRoomLevelSeperator", ChannelRoomLevelSeperator);
            OpenOutputs = f.ReadBoolean(
                PrimaryFileId, "OpenOutputs", OpenOutputs);
            ArchiveProject = f.ReadBoolean(
                PrimaryFileId, "ArchiveProject", ArchiveProject);
            TimeStampedOutputFolder = f.ReadBoolean(
                PrimaryFileId, "TimestampOutput", TimeStampedOutputFolder);
            SeparateFolderForEachOutput = f.ReadBoolean(
                PrimaryFileId, "SeparateFolders", SeparateFolderForEachOutput);
            TemplateLocationPath = f.ReadString(
                PrimaryFileId, "TemplateLocationPath", TemplateLocationPath);
            PinSwapBy_Netlabel = f.ReadBoolean(
                PrimaryFileId, "PinSwapBy_Netlabel", PinSwapBy_Netlabel);
            PinSwapBy_Pin = f.ReadBoolean(
                PrimaryFileId, "PinSwapBy_Pin", PinSwapBy_Pin);
            AllowPortNetNames = f.ReadBoolean(
                PrimaryFileId, "AllowPortNetNames", AllowPortNetNames);
            AllowSheetEntryNetNames = f.ReadBoolean(
                PrimaryFileId, "AllowSheetEntryNetNames", AllowSheetEntryNetNames);
            AppendSheetNumberToLocalNets = f.ReadBoolean(
                PrimaryFileId, "AppendSheetNumberToLocalNets", AppendSheetNumberToLocalNets);
            NetlistSinglePinNets = f.ReadBoolean(
                PrimaryFileId, "NetlistSinglePinNets", NetlistSinglePinNets);
            UserID = f.ReadString(
                PrimaryFileId, "UserID", UserID);
            DefaultPcbCylelor = f.ReadBoolean(
                PrimaryFileId, "DefaultPcbCylelor", DefaultPcbCylelor);
            DefaultPcbPcad = f.ReadBoolean(
                PrimaryFileId, "DefaultPcbPcad", DefaultPcbPcad);
            ReorderDocumentsOnCompile = f.ReadBoolean(
                PrimaryFileId, "ReorderDocumentsOnCompile", ReorderDocumentsOnCompile);
            NameNetsHierarchically = f.ReadBoolean(
                PrimaryFileId, "NameNetsHierarchically", NameNetsHierarchically);
            PowerPortNamesTakePriority = f.ReadBoolean(
                PrimaryFileId, "PowerPortNamesTakePriority", PowerPortNamesTakePriority);
            // Picks the default for AutoSheetNumbering: when AppendSheetNumberToLocalNets is true,
            // a missing key yields false; otherwise the current value is kept.
            bool _autoSheetNumberingDefault;
            if (AppendSheetNumberToLocalNets)
            {
                _autoSheetNumberingDefault = false;
            }
            else
            {
                _autoSheetNumberingDefault = AutoSheetNumbering;
            }
            AutoSheetNumbering = f.ReadBoolean(PrimaryFileId,
                "AutoSheetNumbering", _autoSheetNumberingDefault);
            // Unlike its neighbours, this key falls back to the fixed value -1 rather than the
            // current value, and NewIndexingOfSheetSymbols falls back to true.
            AutoCrossReferences = f.ReadInteger(
                PrimaryFileId, "AutoCrossReferences", -1);
            NewIndexingOfSheetSymbols = f.ReadBoolean(
                PrimaryFileId, "NewIndexingOfSheetSymbols", true);
            PushECOToAnnotationFile = f.ReadBoolean(
                PrimaryFileId, "PushECOToAnnotationFile", PushECOToAnnotationFile);
            ItemRevisionGUID = f.ReadString(
                PrimaryFileId, "DItemRevisionGUID", ItemRevisionGUID);
            ReportSuppressedErrorsInMessages = f.ReadBoolean(
                PrimaryFileId, "ReportSuppressedErrorsInMessages", ReportSuppressedErrorsInMessages);
            ManagedProjectGUID = f.ReadString(
                PrimaryFileId, "ManagedProjectGUID", ManagedProjectGUID);
            // VaultGUID starts from an empty default. ReleaseVaultGUID is read only when VaultGUID
            // came back empty and that key exists. For example, a file with only ReleaseVaultGUID
            // fills VaultGUID from it.
            this.VaultGUID = f.ReadString(PrimaryFileId, "VaultGUID", "");
            if (string.IsNullOrEmpty(this.VaultGUID) &&
                f.ValueExists(PrimaryFileId, "ReleaseVaultGUID"))
            {
                this.VaultGUID = f.ReadString(PrimaryFileId, "ReleaseVaultGUID", "");
            }
            ReleaseVaultName = f.ReadString(PrimaryFileId, "ReleaseVaultName", "");
            if (string.IsNullOrEmpty(VaultGUID) &&
                !string.IsNullOrEmpty(ManagedProjectGUID)
                )
            {
                // we have a project with a valid ManagedProjectGUID but empty VaultGUID (incomplete info) - fix it
                FixMissingVaultGUID();
            }
            // These keys default to the empty string, so when a key is missing its property is
            // cleared instead of kept.
            ItemGUID = f.ReadString(PrimaryFileId, "ItemGUID", "");
            RevisionGUID = f.ReadString(PrimaryFileId, "RevisionGUID", "");
            VcsMigrated = f.ReadString(PrimaryFileId, "VcsMigrated", "");
            TemplateLink = f.ReadString(PrimaryFileId, "Template", "");
            _FSM_CodingStyle = f.ReadString(
                PrimaryFileId, "FSMCodingStyle", _FSM_CodingStyle);
            _FSM_EncodingStyle = f.ReadString(
                PrimaryFileId, "FSMEncodingStyle", _FSM_EncodingStyle);
            fIncludeDesignInRelease = f.ReadBoolean(
                PrimaryFileId, "IncludeDesignInRelease", fIncludeDesignInRelease);
            // These flags use fixed defaults (true, false, false), so a file without these keys
            // resets them.
            IsEnableConflictNotifications = f.ReadBoolean(PrimaryFileId,
                "IsProjectConflictPreventionWarningsEnabled", true);
            IsVirtualBomDocumentRemoved = f.ReadBoolean(PrimaryFileId,
                "IsVirtualBomDocumentRemoved", false);
            fConstraintManagerFlow = f.ReadBoolean(PrimaryFileId,
               "ConstraintManagerFlow", false);
            if (IsConstraintManagerFlowEnabled)
            {
                // Adds the comparison options for properly handling net class and pin pair assignments
                AddComparisonOptionsForCMRelatedObjects();
            }
            // These settings are read only when the schematic features allow automatic cross
            // references. The sheet and location style defaults come from the schematic
            // preferences.
            if (EDP.GlobalVars.ProductFeatures.GetSchematicFeatures().UseAutomaticCrossReferences())
            {
                CrossRefSheetStyle = (TCrossRefSheetStyle)f.ReadInteger(
                    PrimaryFileId, "CrossRefSheetStyle", (int)SCH.GlobalVars.SchServer.GetState_SchPreferences().Get_CrossRefSheetStyle());
                CrossRefLocationStyle = (TCrossRefLocationStyle)f.ReadInteger(
                    PrimaryFileId, "CrossRefLocationStyle", (int)SCH.GlobalVars.SchServer.GetState_SchPreferences().Get_CrossRefLocationStyle());
                CrossRefPorts = (TCrossRefPorts)f.ReadInteger(
                    PrimaryFileId, "CrossRefPorts", (int)CrossRefPorts);
                CrossRefCrossSheets = f.ReadBoolean(
                    PrimaryFileId, "CrossRefCrossSheets", CrossRefCrossSheets);
                CrossRefSheetEntries = f.ReadBoolean(
                    PrimaryFileId, "CrossRefSheetEntries", CrossRefSheetEntries);
                CrossRefFollowFromMainSettings = f.ReadBoolean(
                    PrimaryFileId, "CrossRefFollowFromMainSettings", CrossRefFollowFromMainSettings);
                // When "Follow From Main Settings" is checked, the project level CrossRef options
                // (like Sheet Style and Location Style) are taken from the schematic preferences
                if (CrossRefFollowFromMainSettings)
                {
                    // When CrossRefFollowFromMainSettings is true, the two style values just read
                    // are overwritten with the schematic preference values.
                    CrossRefSheetStyle = SCH.GlobalVars.SchServer.GetState_SchPreferences().Get_CrossRefSheetStyle();
                    CrossRefLocationStyle = SCH.GlobalVars.SchServer.GetState_SchPreferences().Get_CrossRefLocationStyle();
                }
            }

            // The XNets prefixes are read only when the constraint manager flow is on; otherwise
            // they keep their current values.
            if(IsConstraintManagerFlowEnabled)
            {
                XNetsSourceDestinationPrefixes = f.ReadString(
                    PrimaryFileId, "XNetsSourceDestinationPrefixes", XNetsSourceDestinationPrefixes);
                XNetsDiscretesPrefixes = f.ReadString(
                    PrimaryFileId, "XNetsDiscretesPrefixes", XNetsDiscretesPrefixes);
            }

            SystemDataModelBaselineVersion = f.ReadInteger(
                PrimaryFileId, "SDMBaselineVersion", SystemDataModelBaselineVersion);
            // The variant name is held here and applied only after VariantManager has imported the
            // variants and their descriptions have been made unique.
            string _CurrentVariant = f.ReadString(
                PrimaryFileId, "CurrentVariant", string.Empty);
            // -- Project -> Release...
            string _releaseNamingTemplates;
            // Each release-naming section is flattened into '|'-separated name=value text. A
            // missing section gives an empty string.
            Import_FromIniFile_DelimitedText(f, ProjectReleaseNamingTemplates, out _releaseNamingTemplates);
            ReleaseNamingTemplates = _releaseNamingTemplates;
            string _releaseNamings;
            Import_FromIniFile_DelimitedText(f, ProjectReleaseNamings, out _releaseNamings);
            ReleaseNamings = _releaseNamings;
            Import_FromFileReleaseSettings(f);
            RT_Workspace.TFSMCodingStyle_DropDownList _FSMC_DDL;
            // A style is assigned only when its string parses; an unparsable value leaves the
            // current style in place.
            if (BasicUtils.StringToFSMCodingStyle(_FSM_CodingStyle,
                    out _FSMC_DDL))
            {
                FSMCodingStyle = _FSMC_DDL;
            }
            TFSMEncodingStyle_DropDownList _FSME_DDL;
            if (BasicUtils.StringToFSMEncodingStyle(_FSM_EncodingStyle,
                out _FSME_DDL))
            {
                FSMEncodingStyle = _FSME_DDL;
            }
            // Annotation file handling applies only to projects, parts and MBA embedded documents;
            // any other object kind skips it.
            switch (ObjectKind)
            {
                case TWorkspaceObjectId.eWorkspaceObject_Project:
                case TWorkspaceObjectId.eIdPart:
                case TWorkspaceObjectId.eIdMBAEmbeddedDocument:
                    // Board level automatic annotation conversion option.
                    // Also check whether we already have annotation file added or not
                    // If Not added and annotation exists then need to add that annotation doc as logical doc.
                    // Otherwise the file will remain hidden in the system.
                    string _annotationFile = this.AnnotationManager.GetAnnotationFilePath(ProjectFullPath());
                    // A warning is shown and the project marked modified only when the file
                    // exists, is not yet a logical document, and AddAsLogicalDocument returns
                    // non-null.
                    if (System.IO.File.Exists(_annotationFile) && HasLogicalDocument(_annotationFile) == false)
                    {
                        if (AddAsLogicalDocument(_annotationFile) != null)
                        {
                            DXP.Utils.ShowWarning(System.IO.Path.GetFileName(_annotationFile)
                            + " was found and is being added to the project.\r\nTo change your Board Level Annotation settings, select Tools >> Board Level Annotate...", String.Empty);
                            SetModified();
                        }
                    }
                    break;
            }  // switch
            // The variant manager reads the file by its file name rather than through this reader.
            VariantManager.Import_FromFile(f.GetFileName(),
                EDP.GlobalVars.ProductFeatures.GetPCBFeatures().Pad_PasteMask_OutputForVariants());
            // Generated Documents:
            Import_FromIni_Delegate("GeneratedDocument",
                Import_FromFileGeneratedDocument,
                ref containsError, f);
            Import_FromIni_Delegate("SearchPath",
                Import_FromFileSearchPath,
                ref containsError, f);
            Import_FromIni_Delegate("DeviceSheetFolder",
                Import_FromFileDeviceSheetFolder,
                ref containsError, f);
            Import_FromIni_Delegate("Library",
                Import_FromFileDocument,
                ref containsError, f);
            Import_FromIni_Delegate("Parameter",
                Import_FromFileParameter,
                ref containsError, f);
            Import_FromIni_Delegate("OutputGroup",
                Import_FromFileOutputGroup,
                ref containsError, f);
            Import_FromIni_Delegate("DiffPairSuffix",
                Import_FromFileDiffPairSuffixes,
                ref containsError, f);
            // SmartPDF Options
            Import_FromFileSmartPDF(f);
            SetUniqueProjectVariantDescriptions();
            // Both enums fall back to the fixed value 0, not to their current values.
            HierarchyMode = (TFlattenMode)
                f.ReadInteger(PrimaryFileId, "HierarchyMode", 0);
            ChannelRoomNamingStyle = (TChannelRoomNamingStyle)
                f.ReadInteger(PrimaryFileId, "ChannelRoomNamingStyle", 0);
            if (!(string.IsNullOrEmpty(_CurrentVariant)))
            {
                // The lookup is by description, which SetUniqueProjectVariantDescriptions has just
                // made unique.
                IProjectVariant projectVariant = VariantManager.DM_FindVariantByDescription(_CurrentVariant);
                VariantManager.DM_SetCurrentProjectVariantNoNotification(projectVariant);
            }
            string _PrimaryImplementationDoc = f.ReadString(
                PrimaryFileId, "PrimaryImplementationDocument", string.Empty);
            if (!string.IsNullOrEmpty(_PrimaryImplementationDoc))
            {
                // The stored path is expanded against the project's full path. The document is
                // added only if storage reports it valid.
                string _docPath = Melnotro.Dxp.Classes.VFSAPI.VFS_ExpandRelativePath(
                    ProjectFullPath(), _PrimaryImplementationDoc);
                if (DXP.RtUtils.DocumentIsValidInStorage(_docPath))
                {
                    AddAsLogicalDocument(_docPath);
                }
            }
            // Modification Levels:
            for (TModificationKind k = (TModificationKind)0; k <= TModificationKind.eModification_ChangeHarnessComponent; k++)
            {
                // Keys are 1-based: kind 0 reads "Type1", kind 1 reads "Type2". A missing key
                // yields -1, which leaves the existing level untouched.
                int _modLevel = f.ReadInteger("Modification Levels", "Type" + ((int)k + 1).ToString(), -1);
                if (_modLevel >= 0) ModificationLevels[(int)k] = (Changes.Interfaces.TModificationLevel)_modLevel;
            }
            // Difference Levels:
            for (TDifferenceKind k = (TDifferenceKind)0; k <= TDifferenceKind.eDifference_HarnessComponent; k++)
            {
                // Any value of 0 or more overrides the level. For a missing key, only
                // ComponentFootprint is forced to Off; every other kind keeps its current level.
                int _diffLevel = f.ReadInteger("Difference Levels", "Type" + ((int)k + 1).ToString(), -1);
                if (_diffLevel >= 0)
                {
                    DifferenceLevels[(int)k] = (TDifferenceCheckLevel)_diffLevel;
                }
                else if (k == TDifferenceKind.eDifference_ComponentFootprint)
                {
                    DifferenceLevels[(int)k] = TDifferenceCheckLevel.eDifferenceCheck_Off;
                }
            }
            // ERC Error Levels:
            for (TErrorKind k = (TErrorKind)0; k <= TErrorKind.ekNetNameIsPowerObjectName; k++)
            {
                // Kinds the utility marks as ignored are set to NoReport without consulting the
                // file. The others read their level under the kind's store name and keep their
                // current value when the key is missing.
                if (WorkspaceUtils.ShouldErrorKindBeIgnored(k))
                {
                    ErrorLevels[(int)k] = TErrorLevel.eErrorLevelNoReport;
                }
                else
                {
                    int _erc = f.ReadInteger("Electrical Rules Check", WorkspaceUtils.GetErrorKindEnumNameForStore(k), -1);
                    if (_erc >= 0) ErrorLevels[(int)k] = (TErrorLevel)_erc;
                }
            }
            // PCB Errors/Warnings:
            int _DUID_Error = f.ReadInteger("Electrical Rules Check",
                WorkspaceUtils.GetErrorKindEnumNameForStore(TErrorKind.ekDuplicateUniqueIDs), -1);
            // Duplicate unique IDs have their own export level, read from the ERC section key for
            // that kind. A missing key leaves it unchanged.
            if (_DUID_Error >= 0)
            {
                DuplicateUniqueIDsErrorLevelToExport = (TErrorLevel)_DUID_Error;
            }
            // Electronic Rules Check:
            for (TConnectionCode row = (TConnectionCode)0; row <= TConnectionCode.eCC_UnConnected; row++)
            {
                // Row r is stored under key "L" + (r + 1), one character per column. For example,
                // "L1" = "NWEF..." sets row 0 to NoReport, Warning, Error, Fatal and so on.
                string _section = "L" + ((int)row + 1);
                string _erc = f.ReadString("ERC Connection Matrix", _section, string.Empty);
                if (!(string.IsNullOrEmpty(_erc)))
                {
                    for (TConnectionCode column = (TConnectionCode)0; column <= TConnectionCode.eCC_UnConnected; column++)
                    {
                        // Characters other than N, W, E and F leave that matrix cell unchanged.
                        switch (_erc[(int)column])
                        {
                            case 'N':
                                ErrorLevelsForConnections[(int)row, (int)column]
                                    = TErrorLevel.eErrorLevelNoReport;
                                break;
                            case 'W':
                                ErrorLevelsForConnections[(int)row, (int)column]
                                    = TErrorLevel.eErrorLevelWarning;
                                break;
                            case 'E':
                                ErrorLevelsForConnections[(int)row, (int)column]
                                    = TErrorLevel.eErrorLevelError;
                                break;
                            case 'F':
                                ErrorLevelsForConnections[(int)row, (int)column]
                                    = TErrorLevel.eErrorLevelFatal;
                                break;
                        } // switch
                    }  // for column
                }
            }  // for row
            ProjectAnnotateOptions.Import_FromFile(f);
            ProjectClassGenOptions.Import_FromFile(f);

            Import_FromFileExternalParameters(f);

            LibUpdateOptions.Import_FromFile(f, "LibraryUpdateOptions");
            DatabaseUpdateOptions.Import_FromFile(f, "DatabaseUpdateOptions");
            ToDoManager.Import_FromFile(f, "ToDoManager");

            Import_FromFileUniqueIdsMappings(f);

            // Version control:
            string _fileVersion = f.ReadString(PrimaryFileId, "Version", string.Empty);
            // The version is compared exactly; any other string, including an empty one, shows an
            // error and stops the import here.
            if (!(string.Equals(_fileVersion, FileVersion)))
            {
                DXP.Utils.ShowError("Unrecognized Project File Version:" + _fileVersion, string.Empty);
                return;
            }

            // Comparison Options
            int i = 0;
            // Walks ComparisonOptions0, ComparisonOptions1, and so on until a key is missing. Each
            // stored string is applied to every existing comparison option, so each option
            // receives all strings in order.
            while (f.ValueExists("Comparison Options", "ComparisonOptions" + i.ToString()))
            {
                for (int j = 0; j < fComparisonOptions.Count; j++)
                {
                    Comparators.Interfaces.IComparisonOption _compOptions = GetComparisonOptions(j);
                    _compOptions.ImportFromParameterString(
                        f.ReadString("Comparison Options",
                            "ComparisonOptions" + i.ToString(), string.Empty)
                        );
                }
                i++;
            }
            // Clearing first means jobs missing from the file do not survive the import.
            ManagedOutputJobs.Clear();
            ManagedOutputJobs.Import_FromFile("ManagedOutputJobs", f);
            //Parameter Mangaer Custom Column Order
            DXP.TStringList _customOrderSections = new DXP.TStringList();

            // The section's key names become the list. Each key's value is stored under that key
            // in the custom column order dictionary, which is cleared first.
            _customOrderSections.Text = f.ReadSection(SectionColOrder);

            ParameterManagerCustomColumnOrder.Clear();
            for (int _Index = 0; _Index < _customOrderSections.Count; _Index++)
            {
                string _orderStr = f.ReadString(SectionColOrder, _customOrderSections[_Index], string.Empty);
                ParameterManagerCustomColumnOrder[_customOrderSections[_Index]] = _orderStr;
            }
            // Runs after every option has been read, so it sees the final imported state.
            CleanUpProjectOptions();
            //See if ini file was tampered with:
            if (containsError)
            {
                //If f is extra-bad, we might have halted our import in the middle
                //Need to make sure the fisModified flag gets set, so it re-writes all values
                SetModified();
            }
        }

        /// <summary>
        /// A document counts as a dependency exactly when it is a library.
        /// </summary>
        public virtual bool DocumentIsDependency(SourceDocument aDocument)
        {
            return aDocument.IsLibrary();
        }

        /// <summary>
        /// Keeps one named mutex per project path in a static dictionary that ignores case in its
        /// keys. Any mutex held for the path is released and closed first. Locking then tries to
        /// take a new one and returns whether it got ownership. Unlocking always returns true and
        /// leaves the path's entry as null. ReleaseMutex must run on the thread that acquired the
        /// mutex.
        /// </summary>
        private static bool SetProjectLocking(string projectFullPath, bool isLocking)
        {
            if (projectLocks == null)
            {
                projectLocks = new Dictionary<string, Mutex>(StringComparer.OrdinalIgnoreCase);
            }

            Mutex oldLock;
            // A path not yet in the dictionary is treated like one that holds no lock.
            if (!projectLocks.TryGetValue(projectFullPath, out oldLock))
            {
                oldLock = null;
            }

            if (oldLock != null)
            {
                // previous Project.Locking() operation is ended
                oldLock.ReleaseMutex();
                oldLock.Close(); // releases mutex and closes Os handle
                oldLock = null;
            }

            if (isLocking)
            {
                // acquire new mutex that corresponds to this Project.Locking() operation
                string projectMutexName = Melnotro.Edp.Classes.Utils.RtMD5Ex.FullStringMD5Digest(projectFullPath);
                // The mutex name combines a fixed prefix with a digest of the full path, so
                // different paths give different names. The "Global\" prefix puts the name in the
                // Windows global namespace across sessions.
                string fullMutexName = "Global\\CyleLiorojectLock_" + projectMutexName;
                Mutex currentMutex;
                bool currentMutexOwned;
                // The mutex is requested as initially owned; currentMutexOwned is false when
                // another holder already owns that name.
                currentMutex = new Mutex(true, fullMutexName, out currentMutexOwned);
                if (currentMutexOwned)
                {
                    projectLocks[projectFullPath] = currentMutex;
                }
                else
                {
                    // On failure the entry is set to null and the handle closed, so a later call
                    // finds nothing to release.
                    projectLocks[projectFullPath] = null;
                    currentMutex.Close();
                }
                return currentMutexOwned;
            }
            else
            {
                // oldLock is always null by this point, so unlocking leaves the entry empty.
                projectLocks[projectFullPath] = oldLock;
                return true;
            }
        }

        /// <summary>
        /// Resolves a file for every SheetSymbol item in the project structure and adds the found
        /// device sheets to the project. While it runs, the device sheet manager points at this
        /// project so the project's folder options apply, and its previous current project is
        /// restored at the end.
        /// </summary>
        public void UpdateDeviceSheetsFromStructure()
        {
            IProject _curDSProject = null;
            if (EDP.Utils.GetDeviceSheetManager() != null)
            {
                _curDSProject = EDP.Utils.GetDeviceSheetManager().GetCurrentProject();

                //Set the current project so we have the correct Device Sheet Folder Options 
                EDP.Utils.GetDeviceSheetManager().MakeCurrentProject(ProjectAdapter());
            }

            DXP.TStringList _newSheetPathList = new DXP.TStringList();
            DXP.TStringList _missingFileList = new DXP.TStringList();
            DXP.TStringList _missingManagedFileList = new DXP.TStringList();

            // Scans again after the user edits the device sheet folders. The loop ends once both
            // missing lists are empty: a declined prompt clears the first list, and the managed
            // list is always cleared. Only the last pass's found paths are kept, because the list
            // is cleared on every pass.
            do
            {

                _newSheetPathList.Clear();
                _missingFileList.Clear();
                _missingManagedFileList.Clear();
                for (int i = 0; i < Structure.ItemCount; i++)
                {
                    StructureItem _StructureItem = Structure.GetItem(i);
                    if (DXP.StringUtils.SameText(_StructureItem.ItemType, "SheetSymbol"))
                    {
                        // The sheet file name, design item id, library name and vault, item and
                        // revision GUIDs all come from the structure item's stored parameters.
                        string _sheetFileName = _StructureItem.ParameterValueByName("RawFileName");
                        string _componetDesignatorName = _StructureItem.ParameterValueByName("DesignItemId");
                        string _libraryName = _StructureItem.ParameterValueByName("SourceLibraryName");
                        string _revGuid = _StructureItem.ParameterValueByName("RevisionGUID");
                        string _itemGuid = _StructureItem.ParameterValueByName("ItemGUID");
                        string _vaultGuid = _StructureItem.ParameterValueByName("VaultGUID");

                        TSheetSymbolType _sheetSymbolType = EDP.RtSchUtils.GetSheetSymbolTypeFromString(
                            _StructureItem.ParameterValueByName("SymbolType"), default(TSheetSymbolType));
                        string _newSheetFileName = string.Empty;

                        // Device sheets resolve from their file name. Design items use the
                        // revision cache when both the vault and revision GUIDs are set; otherwise
                        // they use a library lookup by name and type. Other symbol types resolve
                        // to nothing and are not reported as missing.
                        switch (_sheetSymbolType)
                        {
                            case TSheetSymbolType.eSheetSymbolType_DeviceSheet:
                                _newSheetFileName = EDP.RtSchUtils.ConvertSheetFileNameToFullPath_DeviceSheet(_sheetFileName);
                                break;
                            case TSheetSymbolType.eSheetSymbolType_DesignItem:
                                if (!string.IsNullOrEmpty(_vaultGuid) && !string.IsNullOrEmpty(_revGuid))
                                {
                                    _newSheetFileName = EDP.EDMS_RevisionCache.GetDocumentRevisionFromGUIDs(_vaultGuid, _revGuid, ProjectFullPath(), string.Empty);
                                }
                                else
                                {
                                    EDP.Utils.GetLibraryInterface().FindComponentDesignItemDeviceSheet(
                                        TLibIdentifierKind.eLibIdentifierKind_NameWithType, _libraryName, _componetDesignatorName, out _newSheetFileName);
                                }
                                break;
                        }

                        // A missing device sheet is reported by its file name; a missing design
                        // item is reported by its DesignItemId.
                        if (!string.IsNullOrEmpty(_newSheetFileName))
                        {
                            _newSheetPathList.Add(_newSheetFileName);
                        }
                        else if (_sheetSymbolType == TSheetSymbolType.eSheetSymbolType_DeviceSheet)
                        {
                            _missingFileList.Add(_sheetFileName);
                        }
                        else if (_sheetSymbolType == TSheetSymbolType.eSheetSymbolType_DesignItem)
                        {
                            _missingManagedFileList.Add(_componetDesignatorName);
                        }
                    }
                }

                if (_missingFileList.Count > 0)
                {
                    string _msg = "The following Device Sheet" + Plural(_missingFileList.Count) + " could not be found:" + "\r\n\r\n";
                    // At most 45 names are listed. For example, 50 missing sheets give 45 lines
                    // followed by a "..." line.
                    for (int i = 0; i < Math.Min(_missingFileList.Count, 45); i++)
                    {
                        _msg += "    " + _missingFileList.Strings[i] + "\r\n";
                    }
                    if (_missingFileList.Count > 45)
                    {
                        _msg += "    " + "..." + "\r\n";
                    }
                    _msg += "\r\n" + "Do you wish to add new Device Sheets Folders?";
                    // Answering yes opens the folder editor and keeps the list non-empty, which
                    // forces another scan.
                    if (DXP.Utils.ConfirmNoYesWithCaption("Managed sheets not found", _msg))
                    {
                        if (EDP.Utils.GetDeviceSheetManager() != null)
                        {
                            EDP.Utils.GetDeviceSheetManager().EditDeviceFolderList();
                        }
                    }
                    else
                    {
                        _missingFileList.Clear(); //User does not want to add folders, then lets just stop trying
                    }
                }

                if (_missingManagedFileList.Count > 0)
                {
                    string _msg = "The following Managed Sheet" + Plural(_missingManagedFileList.Count) + " could not be found:" + "\r\n\r\n";
                    for (int i = 0; i < Math.Min(_missingManagedFileList.Count, 45); i++)
                    {
                        _msg += "    " + _missingManagedFileList.Strings[i] + "\r\n";
                    }
                    if (_missingManagedFileList.Count > 45)
                    {
                        _msg += "    " + "..." + "\r\n";
                    }

                    // When the portal is logged in, the error is shown now. Otherwise the flag is
                    // set so the update can be retried once vaults are ready.
                    if (DXP.GlobalVars.Portal?.LoggedIn() == true)
                    {
                        DXP.Utils.ShowError(_msg, "Device sheets not found");
                    }
                    else
                    {
                        DeviceSheetsNeedUpdatingWhenVaultsReady = true;
                    }

                    _missingManagedFileList.Clear(); //Cannot find it nothing we can do, so just clear the list
                }
            } while ((_missingFileList.Count != 0) || (_missingManagedFileList.Count != 0));

            //Add the devices sheets to the documents
            LogicalDocuments.DisableBroadcasting();
            // The device sheet count is captured with broadcasting off, so at most one
            // added-to-project notification is sent, and only if the count changed.
            int _deviceSheetCount = LogicalDocuments.DeviceSheetCount;
            try
            {
                //Add the new files to the devices manager
                for (int i = 0; i < _newSheetPathList.Count; i++)
                {
                    string _fullPath = _newSheetPathList.Strings[i];
                    // A sheet is skipped when the project already has a document with the same
                    // file name, whatever folder it lives in.
                    if (GetDocumentFromName(Path.GetFileName(_fullPath)) == null)
                    {
                        AddAsDeviceSheet(_fullPath, false);
                    }
                }
            }
            finally
            {
                if (_deviceSheetCount != LogicalDocuments.DeviceSheetCount)
                {
                    DXP.GlobalVars.Client.BroadcastNotification(new DXP.DocumentNotification
                        (RT_ClientServerInterface.Consts.cDocumentAddedToProject, ServerDocument(), ProjectFullPath()));
                }
                LogicalDocuments.EnableBroadcasting();
            }

            _missingFileList = null;
            _missingManagedFileList = null;
            _newSheetPathList = null;

            //Reset the current project
            if (EDP.Utils.GetDeviceSheetManager() != null)
            {
                EDP.Utils.GetDeviceSheetManager().MakeCurrentProject(_curDSProject);
            }

        }

        /// <summary>
        /// The shared flag comes from the option stored under the managed project GUID.
        /// </summary>
        private void UpdateIsSharedState()
        {
            IsShared = GetIsSharedProjectOption(ManagedProjectGUID);
        }

        /// <summary>
        /// Unmanaged projects are always active. Managed ones read "IsActive" from their own
        /// WorkspaceManager options section, and a missing key counts as active.
        /// </summary>
        private void UpdateIsActiveState()
        {
            if (string.IsNullOrEmpty(ManagedProjectGUID))
            {
                IsActive = true;
            }
            else
            {
                IOptionsReader _optionsReader = DXP.GlobalVars.Client.GetOptionsManager().GetOptionsReader("WorkspaceManager", string.Empty);
                string _managedProjectOptionsSection = ProjectUtils.GetManagedProjectOptionsSectionName(ManagedProjectGUID);
                IsActive = _optionsReader.ReadBoolean(_managedProjectOptionsSection, "IsActive", true);
            }
        }

        private void AddConflictingDocumentsToProject()
        {
            // Linear search that compares each list entry with SameText.
            bool FileExistsInList(string filePath, RT_VCSFileNames.IVcsFileNames list)
            {
                for (int i = 0, loopTo = list.GetCount(); i < loopTo; ++i)
                {
                    if (DXP.StringUtils.SameText(list.GetItems(i), filePath))
                    {
                        return true;
                    }
                }

                return false;
            }

            IVcsManager vcsManager = null;
            // Needs both a VCS manager and a project object that implements IVcsProject6; without
            // either, the method returns and changes nothing.
            if (!EDP.RtVcsUtils.GetVCSManager(ref vcsManager))
            {
                return;
            }

            if (FVCSProject is not IVcsProject6 vcsProject)
            {
                return;
            }

            RT_VCSFileNames.IVcsFileNames filenames = vcsProject.GetLocalConflicts();
            if (filenames is null || filenames.GetCount() == 0)
            {
                return;
            }

            int newDocCount = 0;
            // Conflict files already in this list, and project files themselves, are not added
            // again.
            RT_VCSFileNames.IVcsFileNames removableFiles = GetProjectFileList(false, false);
            for (int i = 0, loopTo = filenames.GetCount(); i < loopTo; ++i)
            {
                if (!BasicUtils.PathIsProjectFile(filenames.GetItems(i))
                    && !FileExistsInList(filenames.GetItems(i), removableFiles))
                {
                    AddLogicalDocumentFromPath(filenames.GetItems(i),
                                               WS_BasicDeclarations.TDocumentMode.eDocumentMode_Unknown, false);
                    newDocCount++;
                }
            }

            // The project is marked modified once, and only if at least one document was added.
            if (newDocCount > 0)
            {
                SetModified();
            }
        }

        /// <summary>
        /// Returns an empty string when no default configuration is set.
        /// </summary>
        public String GetDefaultConfigurationName()
        {
            String _defaultName = String.Empty;

            if (fDefaultConfiguration != null)
                _defaultName = fDefaultConfiguration.Name;

            return _defaultName;
        }

        private bool GetIsConstraintManagerFlowEnabled()
        {
            return fConstraintManagerFlow;
        }

        /// <summary>
        /// Only projects can change this flag; for any other object kind the call does nothing.
        /// Turning it on adds the comparison options, while turning it off removes nothing.
        /// </summary>
        private void SetIsConstraintManagerFlowEnabled(bool aValue)
        {
            if (this.ObjectKind != TWorkspaceObjectId.eWorkspaceObject_Project)
            {
                return;
            }
            fConstraintManagerFlow = aValue;

            if (fConstraintManagerFlow)
            {
                // Add comparison options for properly handling net class and pin pair assignments
                AddComparisonOptionsForCMRelatedObjects();
            }
        }

        /// <summary>
        /// Splits aText on '|' into name=value entries and writes each one as a key in
        /// aSectionName. For example, "A=1|B=2" writes A=1 and B=2. Entries with an empty name part
        /// are skipped, and empty text writes nothing.
        /// </summary>
        private static void Export_ToIniFile_DelimitedText(
            IOptionsWriter f, string aSectionName, string aText)
        {
            if (string.IsNullOrEmpty(aText)) return;
            DXP.TStringList _Strings = new DXP.TStringList();
            _Strings.Delimiter = '|';
            _Strings.DelimitedText = aText;
            int _Index = 0;
            int _Count = _Strings.Count;
            string _Key;
            while (_Index < _Count)
            {
                _Key = _Strings.Names[_Index];
                if (!string.IsNullOrEmpty(_Key))
                {
                    f.WriteString(aSectionName, _Key, _Strings.Values[_Key]);
                }
                _Index++;
            }

        }

        private static void Import_FromIniFile_DelimitedText(
            IOptionsReader f, string aSectionName, out string aText)
        {
            aText = string.Empty;
            if (!(f.SectionExists(aSectionName))) return;
            // Every value item in the section is collected and joined with '|', giving text the
            // export helper can split back into keys.
            RT_CommonInterfaces.IStrings iStrings = f.ReadAllValues(aSectionName);
            DXP.TStringList _Strings = new DXP.TStringList();
            int _Index = 0;
            int _Count = iStrings.GetCount();
            while (_Index < _Count)
            {
                _Strings.Add(iStrings.GetItem(_Index));
                _Index++;
            }
            _Strings.Delimiter = '|';
            aText = _Strings.DelimitedText;
        }

        /// <summary>
        /// Writes one document's options into section "Document" + index; for example, index 3
        /// writes to "Document3". A null document writes nothing.
        /// </summary>
        public virtual void Export_ToFileDocument(int index,
            IOptionsWriter iniFile,
            SourceDocument document)
        {
            if ((document == null))
            {
                return;
            }
            string _DocumentSection = "Document" + index.ToString();
            iniFile.WriteString(
                _DocumentSection, "DocumentPath",
                GetSavePathForDocument(document.FullPath));
            DocumentAnnotationOptions _AnnotationOptions = document.AnnotationOptions;
            iniFile.WriteBoolean(_DocumentSection, "AnnotationEnabled",
                _AnnotationOptions.AnnotationEnabled);
            iniFile.WriteInteger(_DocumentSection, "AnnotateStartValue",
                _AnnotationOptions.AnnotationStartValue);
            iniFile.WriteBoolean(_DocumentSection, "AnnotationIndexControlEnabled",
                _AnnotationOptions.AnnotationIndexControlEnabled);
            iniFile.WriteString(_DocumentSection, "AnnotateSuffix", _AnnotationOptions.AnnotationSuffix);
            // The scope enums are stored as text by indexing the string tables with the enum's
            // integer value.
            iniFile.WriteString(_DocumentSection, "AnnotateScope",
                BasicDeclarations.DocAnnotationScopeStrings[(int)_AnnotationOptions.AnnotationScope]);
            iniFile.WriteInteger(_DocumentSection, "AnnotateOrder",
                _AnnotationOptions.AnnotationOrder);
            iniFile.WriteBoolean(_DocumentSection, "DoLibraryUpdate",
                document.DoLibraryUpdate);
            iniFile.WriteBoolean(_DocumentSection, "DoDatabaseUpdate",
                document.DoDatabaseUpdate);
            iniFile.WriteBoolean(_DocumentSection, "ClassGenCCAutoEnabled",
                document.ClassGenerationOptions.CompClassAutoEnabled);
            iniFile.WriteBoolean(_DocumentSection, "ClassGenCCAutoRoomEnabled",
                document.ClassGenerationOptions.CompClassAutoRoomEnabled);
            iniFile.WriteString(_DocumentSection, "ClassGenNCAutoScope",
                BasicDeclarations.DocAutoNetClassScopeStrings[(int)document.ClassGenerationOptions.NetClassAutoScope]);
            iniFile.WriteString(_DocumentSection, "DItemRevisionGUID",
                document.ItemRevisionGUID);
            iniFile.WriteBoolean(_DocumentSection, "GenerateClassCluster",
                document.ClassGenerationOptions.GenerateClassCluster);
            iniFile.WriteString(_DocumentSection, "DocumentUniqueId",
                document.DocumentID);
            // OriginalDocumentHash is written only when it is non-empty, so the key is absent for
            // documents without one.
            if (!string.IsNullOrEmpty(document.OriginalDocumentHash))
            {
                iniFile.WriteString(_DocumentSection, "OriginalDocumentHash",
                    document.OriginalDocumentHash);
            }
        }
    }
}
