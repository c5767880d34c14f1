/*
 * Wraps a workspace Project object behind the four interfaces the class implements, and nearly
 * every member forwards to the Project returned by the private AdaptedObject property. Object
 * results are converted to the requested interface through BasicUtils.ObjectSupports, and
 * interface arguments are converted back to their classes with ToClass<T>, usually after a null
 * check so that null passes through as null. Many members first ask AdapterUtils for a board
 * project and then for a harness project, delegate to whichever one is found, and otherwise fall
 * back to the Project itself. Board compiles finish with DDMAfterCompile, which refreshes physical
 * sheets and managed output jobs and then broadcasts compiler notifications. Variant members go
 * through DM_VariantManager and do nothing, or return null or zero, when it is absent, and most
 * string setters pass their input through DXP.StringUtils.Unnull before storing it.
 */
using Melnotro.Dxp.Classes;
using Melnotro.Dxp.Interfaces;
using Melnotro.Edp.Classes;
using Melnotro.Edp.Interfaces;
using Autofac;
using System;
using System.Collections.Generic;
using System.Runtime.Versioning;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal partial class ProjectAdapter(AbstractObject aAdaptedObject) : ConnectiveAdapter(aAdaptedObject),
        RT_Workspace.IProject, RT_ClientServerInterface.IDXPProject, WS_Interfaces.IWSM_Project,
        EDMS_UtilitiesInterfaces.IVaultFileless
    {
        #region RT_Workspace.IProject Members

        /// <summary>
        /// Adds the file at argDocumentPath as a device sheet and returns what
        /// BasicUtils.ObjectSupports puts into its out parameter for RT_Workspace.IDocument. The
        /// bool result of ObjectSupports is ignored, so the caller receives whatever the out value
        /// holds. Most object-returning members below follow the same call-then-convert shape.
        /// </summary>
        public RT_Workspace.IDocument DM_AddAsDeviceSheet(string argDocumentPath, bool argNotifyModified)
        {
            BasicUtils.ObjectSupports(AdaptedObject.AddAsDeviceSheet(argDocumentPath, argNotifyModified),
                out RT_Workspace.IDocument result);

            return result;
        }

        /// <summary>
        /// Creates a configuration with the given name on the wrapped project and returns it
        /// converted to WS_Interfaces.IConfiguration. Use DM_GetConfigurationByName to fetch an
        /// existing configuration without creating one.
        /// </summary>
        public WS_Interfaces.IConfiguration DM_AddConfiguration(string argConfiguration)
        {
            BasicUtils.ObjectSupports(AdaptedObject.AddConfiguration(argConfiguration),
                out WS_Interfaces.IConfiguration result);
            
            return result;
        }

        /// <summary>
        /// This method and the _Physical variant both call AddConfigurationParameters and differ
        /// only in the fixed flag: true here and false there. Callers select the behaviour by
        /// choosing the method, because the flag itself is not exposed.
        /// </summary>
        public void DM_AddConfigurationParameters(string argConfiguration)
        {
            AdaptedObject.AddConfigurationParameters(argConfiguration, true);
        }

        public void DM_AddConfigurationParameters_Physical(string argConfiguration)
        {
            AdaptedObject.AddConfigurationParameters(argConfiguration, false);
        }

        /// <summary>
        /// Registers a control panel file by name. ControlPanelDocumentCount and
        /// ControlPanelDocuments read back the project's ControlPanelDocuments list.
        /// </summary>
        public void DM_AddControlPanel(string argFilename)
        {
            AdaptedObject.AddControlPanel(argFilename);
        }

        /// <summary>
        /// The third argument of AddDeviceSheetFolder is fixed at false, so callers of this
        /// interface can control only the folder path and whether subfolders are included.
        /// </summary>
        public void DM_AddDeviceSheetFolder(string argFolderPath, bool argIncludeSubFolders)
        {
            AdaptedObject.AddDeviceSheetFolder(argFolderPath, argIncludeSubFolders, false);
        }

        public void DM_AddGeneratedDocument(string argFilename)
        {
            AdaptedObject.AddGeneratedDocument(argFilename);
        }

        /// <summary>
        /// Works only on board projects. When AdapterUtils.TryGetDDMBoardProject does not report a
        /// board project, the call does nothing and raises no error. The null local filled through
        /// ref is the pattern every board-specific member in this class uses.
        /// </summary>
        public void DM_AddMissingAutoCrossRefs()
        {
            RT_Workspace.IDDMBoardProject lBoardProject = null;

            if (AdapterUtils.TryGetDDMBoardProject(AdaptedObject, ref lBoardProject))
            {
                lBoardProject.AddMissingAutoCrossRefs();
            }
        }

        /// <summary>
        /// Both strings go through DXP.StringUtils.Unnull before reaching the project, so callers
        /// may pass null for either the schematic handle or the mapping.
        /// </summary>
        public void DM_AddOrSetUniqueIdMapping(string argSchHandle, string argUniqueIdMapping)
        {
            AdaptedObject.AddOrSetUniqueIdMapping(
                DXP.StringUtils.Unnull(argSchHandle), DXP.StringUtils.Unnull(argUniqueIdMapping));
        }

        /// <summary>
        /// Builds a standalone Parameter with a null Connective owner, sets its name and value, and
        /// appends it to the project's parameter list. No lookup for an existing name is made here,
        /// so calling this twice with the same name leaves two entries; DM_SetParameter is the
        /// method that updates in place.
        /// </summary>
        public void DM_AddParameter(string argName, string argValue)
        {
            Parameter lParameter = new ((Connective)null)
            {
                Name = argName,
                Value = argValue
            };

            AdaptedObject.Parameters.Add(lParameter);
        }

        /// <summary>
        /// Returns null when the project has no variant manager. Otherwise the manager creates a
        /// variant and registers it, and the project is flagged modified so the addition is saved.
        /// The same variant object that was registered is returned to the caller.
        /// </summary>
        public RT_Workspace.IProjectVariant DM_AddProjectVariant()
        {
            RT_Workspace.IVariantManager lVariantManager = DM_VariantManager();

            if (lVariantManager == null)
            {
                return null;
            }

            RT_Workspace.IProjectVariant lVariant = lVariantManager.DM_CreateProjectVariant();
            lVariantManager.DM_AddVariant(lVariant);
            // Marking the project modified happens only on this success path, after the variant
            // has been added.
            AdaptedObject.SetModified();

            return lVariant;
        }

        /// <summary>
        /// Adds a search path by string. The AddSearchPath overload near the end of the class
        /// instead appends an existing ISearchPath object, and DM_SearchPathCount and
        /// DM_SearchPaths read back the list.
        /// </summary>
        public void DM_AddSearchPath(string argSearchPath, bool argIncludeSubFolders)
        {
            AdaptedObject.AddSearchPath(argSearchPath, argIncludeSubFolders);
        }

        public void DM_AddSourceDocument(string argFilename)
        {
            AdaptedObject.AddSourceDocument(argFilename);
        }

        public void DM_AddSubManagedProject(string argProjectGUID, string argRevisionGUID, string argLocalPath)
        {
            AdaptedObject.AddSubManagedProject(argProjectGUID, argRevisionGUID, argLocalPath);
        }

        /// <summary>
        /// A virtual document is added through AddAsLogicalDocument. DM_RemoveVirtualDocument
        /// removes it again by matching FileName exactly against the same path.
        /// </summary>
        public void DM_AddVirtualDocument(string argPath)
        {
            AdaptedObject.AddAsLogicalDocument(argPath);
        }

        /// <summary>
        /// Passes this adapter, cast to its RT_Workspace.IProject view, to the database update
        /// manager taken from the service concentrator singleton, rather than passing the wrapped
        /// Project.
        /// </summary>
        public bool DM_AvailableDatabaseLinks()
        {
            return Core.DelphiServiceConcentrator.Instance.DatabaseUpdateManager().AvailableDatabaseLinks((RT_Workspace.IProject)this);
        }

        /// <summary>
        /// Each call to DM_BeginUpdate should be paired with DM_EndUpdate, which forwards to the
        /// same project's EndUpdate. DM_DeviceSheetRemoved shows the pairing, with EndUpdate placed
        /// in a finally block.
        /// </summary>
        public void DM_BeginUpdate()
        {
            AdaptedObject.BeginUpdate();
        }

        /// <summary>
        /// Builds a new interface list that holds only the entries of argVariations implementing
        /// IParameterVariation, then evaluates the formula through the shared DelphiFunctions
        /// service. For example, an input of three items where one is not a parameter variation
        /// produces a two-item list. argVariations must be non-null, because its count is read
        /// without a check.
        /// </summary>
        public string DM_CalculateFormula(RT_Workspace.IDMObject argDMObject, string argFormula,
            bool argForComponentVariation, RT_Workspace.IProjectVariant argProjectVariant, 
            RT_SafeInterfaceList.ISafeInterfaceList argVariations)
        {
            RT_InterfaceListAdapter.IInterfaceListAdapter lVariations = Basic.DotNetHelpers.Factory.CreateInterfaceListAdapter();

            try
            {
                // The count is read once before the loop starts, so the list must not change while
                // it is being copied.
                for (int lIndex = 0, lCount = argVariations.GetCount_ISafeInterfaceList(); lIndex < lCount; lIndex++)
                {
                    if (argVariations.Get_ISafeInterfaceList(lIndex) is RT_Workspace.IParameterVariation lVariation)
                    {
                        lVariations.Add(lVariation);
                    }
                }

                // The filtered list is passed as a plain interface list through AsInterfaceList,
                // together with the object, formula, component-variation flag and project variant,
                // all unchanged.
                return Core.DelphiServiceConcentrator.Instance.DelphiFunctions().CalculateFormula(argDMObject,
                    argFormula, argForComponentVariation, argProjectVariant, lVariations.AsInterfaceList());
            }
            finally
            {
                lVariations = null;
            }      
        }

        /// <summary>
        /// The channel designator format, separator and naming style getters read the same project
        /// properties that SetChannelDesignatorFormat, SetChannelRoomLevelSeperator and
        /// SetChannelRoomNamingStyle write further down.
        /// </summary>
        public string DM_ChannelDesignatorFormat() => AdaptedObject.ChannelDesignatorFormat;

        public string DM_ChannelRoomLevelSeperator() => AdaptedObject.ChannelRoomLevelSeperator;

        public RT_Workspace.TChannelRoomNamingStyle DM_ChannelRoomNamingStyle() => AdaptedObject.ChannelRoomNamingStyle;

        /// <summary>
        /// Board-only. The project is flagged modified only when a board project exists and has
        /// cleared its colours, so a non-board project is neither changed nor marked modified.
        /// </summary>
        public void DM_ClearAllNetColors()
        {
            RT_Workspace.IDDMBoardProject lBoardProject = null;

            if (AdapterUtils.TryGetDDMBoardProject(AdaptedObject, ref lBoardProject))
            {
                lBoardProject.ClearAllNetColors();
                AdaptedObject.SetModified();
            }
        }

        public void DM_ClearSchematicObjectsErrorFields(string argSchematicId)
        {
            AdaptedObject.ClearSchematicObjectsErrorFields(argSchematicId);
        }

        /// <summary>
        /// Clears violations on the first specialized project found, checking board before harness.
        /// Only when neither exists is the project's own ViolationManager cleared.
        /// DM_ViolationCount and DM_Violations read from the same three sources in the same order,
        /// so clearing and reading stay consistent.
        /// </summary>
        public void DM_ClearViolations()
        {
            RT_Workspace.IDDMBoardProject lBoardProject = null;
            RT_Workspace.IDDMHarnessProject lHarnessProject = null;

            if (AdapterUtils.TryGetDDMBoardProject(AdaptedObject, ref lBoardProject))
            {
                lBoardProject.ClearViolations();
            }
            else if (AdapterUtils.TryGetDDMHarnessProject(AdaptedObject, ref lHarnessProject))
            {
                lHarnessProject.ClearViolations();
            }
            else
            {
                AdaptedObject.ViolationManager.Clear();
            }
        }

        /// <summary>
        /// Three-way compile dispatch. A board project compiles with true and is then followed by
        /// DDMAfterCompile. A harness project compiles with true and has no follow-up. Any other
        /// project uses Project.Compile. The result is whatever the chosen compile call returns.
        /// </summary>
        public bool DM_Compile()
        {
            RT_Workspace.IDDMBoardProject lBoardProject = null;
            RT_Workspace.IDDMHarnessProject lHarnessProject = null;

            bool lCompileResult;

            if (AdapterUtils.TryGetDDMBoardProject(AdaptedObject, ref lBoardProject))
            {
                lCompileResult = lBoardProject.Compile(true);
                // DDMAfterCompile runs after every board compile, whether that compile returned
                // true or false.
                DDMAfterCompile();
            }
            else if (AdapterUtils.TryGetDDMHarnessProject(AdaptedObject, ref lHarnessProject))
            {
                lCompileResult = lHarnessProject.Compile(true);
            }
            else
            {
                lCompileResult = AdaptedObject.Compile();
            }

            return lCompileResult;
        }

        /// <summary>
        /// Routes through a local variable so that argCancelled is written once, after CompileEx
        /// returns. This method always compiles through the wrapped project and never dispatches to
        /// a board or harness project.
        /// </summary>
        public bool DM_CompileEx(bool argAll, ref bool argCancelled)
        {
            bool lCancelled = false;
            bool lCompileResult = AdaptedObject.CompileEx(argAll, ref lCancelled);
            argCancelled = lCancelled;

            return lCompileResult;
        }

        /// <summary>
        /// Uses the same dispatch as DM_Compile, but passes false to board and harness compiles.
        /// argDocument is read only in the plain-project branch, where it is converted to
        /// SourceDocument, with null staying null. Board and harness projects ignore which document
        /// was passed.
        /// </summary>
        public bool DM_CompileProjectOrDocument(RT_Workspace.IDocument argDocument)
        {
            RT_Workspace.IDDMBoardProject lBoardProject = null;
            RT_Workspace.IDDMHarnessProject lHarnessProject = null;

            bool lCompileResult;

            if (AdapterUtils.TryGetDDMBoardProject(AdaptedObject, ref lBoardProject))
            {
                lCompileResult = lBoardProject.Compile(false);
                DDMAfterCompile();
            }
            else if (AdapterUtils.TryGetDDMHarnessProject(AdaptedObject, ref lHarnessProject))
            {
                lCompileResult = lHarnessProject.Compile(false);
            }
            else
            {
                // The null check keeps ToClass from being called on a null document. A null
                // SourceDocument is then handed to CompileProjectOrDocument.
                SourceDocument lSourceDocument =
                    argDocument != null ? argDocument.ToClass<SourceDocument>() : null;

                lCompileResult = AdaptedObject.CompileProjectOrDocument(lSourceDocument);
            }

            return lCompileResult;
        }

        /// <summary>
        /// This overload is keyed by the implementation document alone. The overload below also
        /// takes the source document. Both return the mappings converted to IComponentMappings.
        /// </summary>
        public RT_Workspace.IComponentMappings DM_ComponentMappings(string argnImplementationDocument)
        {
            BasicUtils.ObjectSupports(AdaptedObject.ComponentMappings(argnImplementationDocument),
                out RT_Workspace.IComponentMappings result);

            return result;
        }

        public RT_Workspace.IComponentMappings DM_ComponentMappings(string argSourceDocument,
            string argnImplementationDocument)
        {
            BasicUtils.ObjectSupports(
                AdaptedObject.ComponentMappings(argSourceDocument, argnImplementationDocument),
                out RT_Workspace.IComponentMappings result);

            return result;
        }

        /// <summary>
        /// DM_Configurations accepts indexes from 0 to DM_ConfigurationCount() - 1 and passes them
        /// to GetConfiguration without a range check.
        /// </summary>
        public int DM_ConfigurationCount() => AdaptedObject.GetConfigurationCount();

        public WS_Interfaces.IConfiguration DM_Configurations(int argIndex)
        {
            BasicUtils.ObjectSupports(AdaptedObject.GetConfiguration(argIndex),
                out WS_Interfaces.IConfiguration result);
            
            return result;
        }

        /// <summary>
        /// The five cross-reference getters mirror the SetCrossRef... setters in the IVaultFileless
        /// region. GetCrossRefFollowFromMainSettings is read and written separately.
        /// </summary>
        public bool DM_CrossRefCrossSheets() => AdaptedObject.CrossRefCrossSheets;

        public RT_Workspace.TCrossRefLocationStyle DM_CrossRefLocationStyle() => AdaptedObject.CrossRefLocationStyle;

        public RT_Workspace.TCrossRefPorts DM_CrossRefPorts() => AdaptedObject.CrossRefPorts;

        public bool DM_CrossRefSheetEntries() => AdaptedObject.CrossRefSheetEntries;

        public RT_Workspace.TCrossRefSheetStyle DM_CrossRefSheetStyle() => AdaptedObject.CrossRefSheetStyle;

        /// <summary>
        /// Null-propagating: returns null when the project has no variant manager, and otherwise
        /// returns the manager's current variant.
        /// </summary>
        public RT_Workspace.IProjectVariant DM_CurrentProjectVariant()
        {
            RT_Workspace.IVariantManager lVariantManager = DM_VariantManager();

            return lVariantManager?.DM_CurrentProjectVariant();
        }

        public RT_Workspace.IUnifiedDataModel DM_DataModel() => AdaptedObject.DataModel;

        /// <summary>
        /// Pairs with DM_DeviceSheetFolders, which indexes the same DeviceSheetFolders list, so
        /// valid indexes run from 0 to this count minus one.
        /// </summary>
        public int DM_DeviceSheetFolderCount() => AdaptedObject.DeviceSheetFolders.Count;

        public WS_Interfaces.IDeviceSheetFolder DM_DeviceSheetFolders(int argIndex)
        {
            // The list entry is cast to DeviceSheetFolder before conversion, so an entry of
            // another type would throw InvalidCastException here.
            BasicUtils.ObjectSupports((DeviceSheetFolder)AdaptedObject.DeviceSheetFolders[argIndex],
                out WS_Interfaces.IDeviceSheetFolder result);
            
            return result;
        }

        /// <summary>
        /// Removes each device sheet whose FullPath matches argFilename under
        /// DXP.StringUtils.SameText. Matches are collected first and deleted in a single
        /// DeleteDocumentList call, so the index loop never walks a list that is shrinking
        /// underneath it. BeginUpdate and EndUpdate bracket the work, and EndUpdate sits in finally
        /// so it runs even if deletion throws.
        /// </summary>
        public void DM_DeviceSheetRemoved(string argFilename)
        {
            AdaptedObject.BeginUpdate();

            List<SourceDocument> lDevices = new ();

            try
            {
                for (int lIndex = 0, lCount = AdaptedObject.LogicalDocuments.DeviceSheetCount; lIndex < lCount; lIndex++)
                {
                    if (DXP.StringUtils.SameText(argFilename, AdaptedObject.LogicalDocuments.DeviceSheets(lIndex).FullPath))
                    {
                        lDevices.Add(AdaptedObject.LogicalDocuments.DeviceSheets(lIndex));
                    }
                }

                // When no sheet matches, DeleteDocumentList is not called at all.
                if (lDevices.Count > 0)
                {
                    AdaptedObject.DeleteDocumentList(lDevices);
                }
            }
            finally
            {
                lDevices = null;
                AdaptedObject.EndUpdate();
            }
        }

        /// <summary>
        /// DM_DiffPairSuffixes reads the same DiffPairSuffixes list, so valid indexes run from 0 to
        /// this count minus one. ClearDiffPairSuffixes and AddDiffPairSuffix modify the same list.
        /// </summary>
        public int DM_DiffPairSuffixCount() => AdaptedObject.DiffPairSuffixes.Count;

        /// <summary>
        /// Returns the positive and negative suffix of one differential-pair entry through the two
        /// ref parameters. Whatever values the caller passed in are overwritten.
        /// </summary>
        public void DM_DiffPairSuffixes(int argIndex, ref string argPositive, ref string argNegative)
        {
            WS_BasicDeclarations.TDiffPairSuffix lDiffPair = AdaptedObject.DiffPairSuffixes[argIndex];
            argPositive = lDiffPair.Positive;
            argNegative = lDiffPair.Negative;
        }

        public void DM_DisableOnlineSynchronization(bool argUpdateParameters)
        {
            AdaptedObject.DisableOnlineSynchronization(argUpdateParameters);
        }

        public void DM_DoCrossSelection()
        {
            AdaptedObject.DoCrossSelection();
        }

        /// <summary>
        /// Builds a new DocumentBackups wrapper around the project on every call. Nothing is cached
        /// on the adapter.
        /// </summary>
        public RT_LocalHistory.IDocumentBackups DM_DocumentBackups()
        {
            return new DocumentBackups(AdaptedObject);
        }

        /// <summary>
        /// Looks the document up by path and returns null when there is no match. Otherwise it
        /// returns the document's class generation options converted to the interface.
        /// </summary>
        public RT_Workspace.IDocumentClassGenerationOptions DM_DocumentClassGenerationOptions(string argDocumentPath)
        {
            SourceDocument lDocument = AdaptedObject.GetDocumentFromPath(argDocumentPath);
            RT_Workspace.IDocumentClassGenerationOptions lResult = null;

            if (lDocument != null)
            {
                BasicUtils.ObjectSupports(lDocument.ClassGenerationOptions,
                    out lResult);
            }
            
            return lResult;
        }

        /// <summary>
        /// Starts from the project's own flattened document. For a board project that value is
        /// replaced by the board project's flattened document, and the board project is first
        /// compiled with false only when the project already had a flattened document. For example,
        /// a board project whose DocumentFlattened is null skips the compile and returns
        /// GetDocumentFlattened directly. Non-board projects return the project's value unchanged.
        /// </summary>
        public RT_Workspace.IDocument DM_DocumentFlattened()
        {
            BasicUtils.ObjectSupports(AdaptedObject.DocumentFlattened,
                out RT_Workspace.IDocument lResult);

            RT_Workspace.IDDMBoardProject lBoardProject = null;

            if (AdapterUtils.TryGetDDMBoardProject(AdaptedObject, ref lBoardProject))
            {
                if (lResult != null)
                {
                    lBoardProject.Compile(false);
                }
                lResult = lBoardProject.GetDocumentFlattened();
            }

            return lResult;
        }

        /// <summary>
        /// The document found by path is passed on even when the lookup returns null, so
        /// DocumentIsGenerated decides the result for unknown paths.
        /// </summary>
        public bool DM_DocumentIsGenerated(string argDocumentFileName)
        {
            SourceDocument lDocument = AdaptedObject.GetDocumentFromPath(argDocumentFileName);

            return AdaptedObject.DocumentIsGenerated(lDocument);
        }

        public bool DM_EditConfigurations() => AdaptedObject.Import_FromUser_ProjectConfigurationManagement();

        public bool DM_EditOptions(string argDefaultPage) => AdaptedObject.Import_FromUser_Options(argDefaultPage);

        /// <summary>
        /// Closes an update bracket opened by DM_BeginUpdate or BeginUpdate, both of which forward
        /// to the same project.
        /// </summary>
        public void DM_EndUpdate()
        {
            AdaptedObject.EndUpdate();
        }

        /// <summary>
        /// Also called by DDMAfterCompile after every board compile, and by
        /// DM_ForceIncludeRequiredOutJobs after it adds output jobs.
        /// </summary>
        public void DM_EnsureAllCachedManagedOutputJobs()
        {
            AdaptedObject.EnsureAllCachedManagedOutputJobs();
        }

        public void DM_EnsureStandardConfigurations()
        {
            AdaptedObject.EnsureStandardConfigurations();
        }

        /// <summary>
        /// ErrorLevels is indexed by the integer value of the TErrorKind, one slot per kind.
        /// DM_SetErrorLevels writes the same slot.
        /// </summary>
        public RT_ClientServerInterface.TErrorLevel DM_ErrorLevels(RT_Workspace.TErrorKind argErrorKind)
        {
            return AdaptedObject.ErrorLevels[(int) argErrorKind];
        }

        public void DM_Export_ToFile(string argFileName)
        {
            AdaptedObject.Export_ToFile(argFileName);
        }

        /// <summary>
        /// Both file-less GUID getters read through the project's VaultFileless object. GetItemGUID
        /// and GetVaultGUID in the IVaultFileless region make the same calls.
        /// </summary>
        public string DM_FileLessItemGUID() => AdaptedObject.VaultFileless.GetItemGUID();

        public string DM_FileLessVaultGUID() => AdaptedObject.VaultFileless.GetVaultGUID();

        /// <summary>
        /// Returns null when there is no variant manager. Otherwise it looks the variant up by its
        /// description.
        /// </summary>
        public RT_Workspace.IProjectVariant DM_FindProjectVariant(string argDescription)
        {
            RT_Workspace.IVariantManager lVariantManager = DM_VariantManager();

            return lVariantManager?.DM_FindVariantByDescription(argDescription);
        }

        /// <summary>
        /// The designator and sheet-number fix-ups forward all four arguments unchanged, including
        /// the flag that chooses whether the entry under the old id is removed.
        /// </summary>
        public void DM_FixDesignatorAnnotationAfterUniqueIdChange(string argOldUniqueId, string argNewUniqueId,
            string argLogicalDesignator, bool argRemoveOriginal)
        {
            AdaptedObject.FixDesignatorAnnotationAfterUniqueIdChange(argOldUniqueId, argNewUniqueId, argLogicalDesignator,
                argRemoveOriginal);
        }
        
        public void DM_FixSheetNumberAnnotationAfterUniqueIdChange(string argOldUniqueId, string argNewUniqueId,
            string argDocumentFileName, bool argRemoveOriginal)
        {
            AdaptedObject.FixSheetNumberAnnotationAfterUniqueIdChange(argOldUniqueId, argNewUniqueId, argDocumentFileName,
                argRemoveOriginal);
        }

        /// <summary>
        /// Forwards the whole remapping to the variant manager. When the project has no manager,
        /// the call does nothing.
        /// </summary>
        public void DM_FixVariationAfterUniqueIdChange(string argOldUniqueId, string argNewUniqueId,
            string argPhysicalDesignator, string argProjectVariantUniqueId, string argProjectVariantDescription,
            bool argRemoveOriginal)
        {
            RT_Workspace.IVariantManager variantManager = DM_VariantManager();

            variantManager?.DM_FixVariationAfterUniqueIdChange(argOldUniqueId, argNewUniqueId, argPhysicalDesignator,
                argProjectVariantUniqueId, argProjectVariantDescription, argRemoveOriginal);
        }

        /// <summary>
        /// Runs only when the configuration manager has a configuration and at least one output
        /// job. Each required job whose revision is not among the project's managed output jobs is
        /// gathered in a temporary list, refreshed from the vault, and named in a message. After
        /// the scan, one info message lists every missing job, the list is replicated into the
        /// project, and the output-job cache is rebuilt. Jobs that are not required, or that are
        /// already present, are skipped.
        /// </summary>
        public void DM_ForceIncludeRequiredOutJobs(Rt_EDMS.IDMS_ConfigurationManager argConfigurationManager,
            string argVaultGUID)
        {
            if (argConfigurationManager.Configuration() != null && argConfigurationManager.ConfigurationOutJobCount() != 0)
            {
                bool needsUpdating = false;
                // Each missing revision appends a newline and its RevisionHRID to this header. For
                // example, two missing jobs produce the header followed by two lines, one HRID per
                // line.
                string strMessage = "The following output jobs are required by your current configuration and will be added\r\nto the project and release configurations automatically:";

                RevisionReferenceList newRevisions = new ();

                try
                {
                    for (int i = 0, j = argConfigurationManager.ConfigurationOutJobCount(); i < j; i++)
                    {
                        Rt_EDMS.IEDMS_ConfigurationItem outJob = argConfigurationManager.ConfigurationGetOutJob(i);

                        if (outJob.IsRequired())
                        {
                            // The lookup uses argVaultGUID together with the job's revision GUID,
                            // so the same revision from another vault does not count as present.
                            RevisionReference rev =
                                AdaptedObject.ManagedOutputJobs.Find(argVaultGUID, outJob.RevisionGUID());
                            
                            if (rev == null)
                            {
                                needsUpdating = true;

                                // Missing revisions are gathered through FindOrCreate on the
                                // temporary list rather than added to the project directly. They
                                // reach the project only in the Replicate call after the loop.
                                rev = newRevisions.FindOrCreate(argVaultGUID, outJob.RevisionGUID());
                                rev.UpdateFieldsFromVault(false);

                                strMessage += System.Environment.NewLine + rev.RevisionHRID;
                            }
                        }
                    }

                    // The message and the replicate step run once, after the whole scan, so the
                    // user sees a single message however many jobs were missing.
                    if (needsUpdating && newRevisions.Count > 0)
                    {
                        DXP.Utils.ShowInfo(strMessage);

                        // The option storage update bracket surrounds only Replicate, and
                        // EndUpdate sits in finally so the bracket closes even if Replicate
                        // throws.
                        AdaptedObject.FOptionStorage.BeginUpdate();

                        try
                        {
                            AdaptedObject.ManagedOutputJobs.Replicate(newRevisions, false);
                        }
                        finally
                        {
                            AdaptedObject.FOptionStorage.EndUpdate();
                        }

                        // The cache refresh runs after the option storage bracket has closed, so
                        // it works on the replicated list.
                        AdaptedObject.EnsureAllCachedManagedOutputJobs();
                    }
                }
                finally
                {
                    newRevisions = null;
                }
            }
        }

        public RT_Workspace.TFSMCodingStyle_DropDownList DM_FSMCodingStyle() => AdaptedObject.FSMCodingStyle;

        public RT_Workspace.TFSMEncodingStyle_DropDownList DM_FSMEncodingStyle() => AdaptedObject.FSMEncodingStyle;

        /// <summary>
        /// DM_GeneratedDocuments reads the same GeneratedDocuments list, so valid indexes run from
        /// 0 to this count minus one.
        /// </summary>
        public int DM_GeneratedDocumentCount() => AdaptedObject.GeneratedDocuments.Count;

        public RT_Workspace.IDocument DM_GeneratedDocuments(int argIndex)
        {
            // The entry is cast to SourceDocument before conversion.
            BasicUtils.ObjectSupports((SourceDocument)AdaptedObject.GeneratedDocuments[argIndex],
                out RT_Workspace.IDocument result);
            
            return result;
        }

        public bool DM_GetAllowPortNetNames() => AdaptedObject.AllowPortNetNames;

        public bool DM_GetAllowSheetEntryNetNames() => AdaptedObject.AllowSheetEntryNetNames;

        /// <summary>
        /// Returns the project's AnnotationManager converted to the interface.
        /// DM_DesignatorRecord_ECOEnd and the ECO annotate methods use the same manager directly.
        /// </summary>
        public RT_Workspace.IAnnotationManager DM_GetAnnotationManager()
        {
            BasicUtils.ObjectSupports(AdaptedObject.AnnotationManager, out RT_Workspace.IAnnotationManager result);
            return result;
        }

        public RT_Annotation.IAnnotateOptions DM_GetAnnotationOptions()
        {
            BasicUtils.ObjectSupports(AdaptedObject.ProjectAnnotateOptions,
                out RT_Annotation.IAnnotateOptions result);

            return result;
        }

        public bool DM_GetAppendSheetNumberToLocalNets() => AdaptedObject.AppendSheetNumberToLocalNets;

        /// <summary>
        /// Returns null for projects that are not board projects.
        /// </summary>
        public RT_Workspace.IAutomaticSheetsNumbers DM_GetAutomaticSheetsNumbers()
        {
            RT_Workspace.IDDMBoardProject lBoardProject = null;

            return AdapterUtils.TryGetDDMBoardProject(AdaptedObject, ref lBoardProject) ? lBoardProject.GetAutomaticSheetsNumbers() : null;
        }

        /// <summary>
        /// Looks a configuration up by name without creating one. DM_AddConfiguration is the
        /// creating counterpart.
        /// </summary>
        public WS_Interfaces.IConfiguration DM_GetConfigurationByName(string argConfiguration)
        {
            BasicUtils.ObjectSupports(AdaptedObject.GetConfigurationByName(argConfiguration),
                out WS_Interfaces.IConfiguration result);
            
            return result;
        }

        public WS_Interfaces.IConfiguration DM_GetDefaultConfiguration()
        {
            BasicUtils.ObjectSupports(AdaptedObject.GetDefaultConfiguration(),
                out WS_Interfaces.IConfiguration result);
            
            return result;
        }

        /// <summary>
        /// This is the name stored by DM_SetDefaultConfigurationName.
        /// </summary>
        public string DM_GetDefaultConfigurationName() => AdaptedObject.GetDefaultConfigurationName();

        /// <summary>
        /// This is the value stored by DM_SetDefaultPcbType.
        /// </summary>
        public string DM_GetDefaultPcbType() => AdaptedObject.GetDefaultPcbType();

        /// <summary>
        /// For a board or harness project, the specialized project is asked first. When it returns
        /// null, control falls through to the project's own GetDocumentByDocumentId, so a document
        /// unknown to the specialized model can still be found. Only a non-null specialized result
        /// returns early.
        /// </summary>
        public RT_Workspace.IDocument DM_GetDocumentByDocumentId(string argDocumentId)
        {
            RT_Workspace.IDDMBoardProject lBoardProject = null;
            RT_Workspace.IDDMHarnessProject lHarnessProject = null;

            if (AdapterUtils.TryGetDDMBoardProject(AdaptedObject, ref lBoardProject))
            {
                RT_Workspace.IDocument lDocument = lBoardProject.GetDocumentByDocumentId(argDocumentId);
                if (lDocument != null)
                {
                    return lDocument;
                }
            }
            else if (AdapterUtils.TryGetDDMHarnessProject(AdaptedObject, ref lHarnessProject))
            {
                RT_Workspace.IDocument lDocument = lHarnessProject.GetDocumentByDocumentId(argDocumentId);
                if (lDocument != null)
                {
                    return lDocument;
                }
            }

            BasicUtils.ObjectSupports(AdaptedObject.GetDocumentByDocumentId(argDocumentId),
                out RT_Workspace.IDocument result);

            return result;
        }

        /// <summary>
        /// Finds the document by name in the project. When a document is found, the project is a
        /// board project, and the document kind matches "SCH" under SameText, the board project's
        /// document with that name replaces it, and that replacement may be null. Other kinds, and
        /// non-board projects, keep the project's document.
        /// </summary>
        public RT_Workspace.IDocument DM_GetDocumentFromName(string argDocumentName)
        {
            BasicUtils.ObjectSupports(AdaptedObject.GetDocumentFromName(argDocumentName),
                out RT_Workspace.IDocument lResult);

            RT_Workspace.IDDMBoardProject lBoardProject = null;

            if (lResult != null && AdapterUtils.TryGetDDMBoardProject(AdaptedObject, ref lBoardProject) &&
                DXP.StringUtils.SameText(lResult.DM_DocumentKind(), "SCH"))
            {
                lResult = lBoardProject.GetDocumentByName(argDocumentName);
            }

            return lResult;
        }

        /// <summary>
        /// Same substitution rule as DM_GetDocumentFromName, but the lookup is by path and uses the
        /// board project's GetDocumentByPath.
        /// </summary>
        public RT_Workspace.IDocument DM_GetDocumentFromPath(string argDocumentPath)
        {
            BasicUtils.ObjectSupports(AdaptedObject.GetDocumentFromPath(argDocumentPath),
                out RT_Workspace.IDocument lResult);

            RT_Workspace.IDDMBoardProject lBoardProject = null;

            if (lResult != null && AdapterUtils.TryGetDDMBoardProject(AdaptedObject, ref lBoardProject) &&
                DXP.StringUtils.SameText(lResult.DM_DocumentKind(), "SCH"))
            {
                lResult = lBoardProject.GetDocumentByPath(argDocumentPath);
            }

            return lResult;
        }

        public RT_Workspace.IECO DM_GetECOInterface() => AdaptedObject.ECO_GetInterface();

        /// <summary>
        /// The async write-access check is separate from GetHasWriteAccess further down, which
        /// calls the project's GetHasWriteAccess.
        /// </summary>
        public bool DM_GetHasWriteAccessAsync() => AdaptedObject.GetHasWriteAccessAsync();

        public bool DM_GetIncludeDesignInRelease() => AdaptedObject.IncludeDesignInRelease;

        public bool DM_GetIsActiveOnlineSynchronization() => AdaptedObject.IsActiveOnlineSynchronization;

        public string DM_GetLinkedManagedProjectGUID() => String.Empty;

        /// <summary>
        /// Returns 0 for projects that are not board projects.
        /// </summary>
        public uint DM_GetNetColorByName(string argNetName)
        {
            RT_Workspace.IDDMBoardProject lBoardProject = null;

            return AdapterUtils.TryGetDDMBoardProject(AdaptedObject, ref lBoardProject) ? lBoardProject.GetNetColorByName(argNetName) : 0;
        }

        /// <summary>
        /// Returns 0 for non-board projects. DM_GetNetInfoToExport returns String.Empty in the same
        /// case, so a caller looping over the count never reaches it.
        /// </summary>
        public int DM_GetNetInfosToExportCount()
        {
            RT_Workspace.IDDMBoardProject lBoardProject = null;

            return AdapterUtils.TryGetDDMBoardProject(AdaptedObject, ref lBoardProject)
                ? lBoardProject.GetNetInfosToExportCount()
                : 0;
        }

        public string DM_GetNetInfoToExport(int argIndex)
        {
            RT_Workspace.IDDMBoardProject lBoardProject = null;
            
            return AdapterUtils.TryGetDDMBoardProject(AdaptedObject, ref lBoardProject) ? lBoardProject.GetNetInfoToExport(argIndex) : String.Empty;
        }

        /// <summary>
        /// The create flag is forwarded unchanged. FreeNotificationService,
        /// SubscribeToNotificationService and UnsubscribeFromNotificationService manage the same
        /// service.
        /// </summary>
        public Rt_EDMS.IEDMS_NotificationService DM_GetNotificationService(bool argCreateIfNeeded)
        {
            return AdaptedObject.GetNotificationService(argCreateIfNeeded);
        }

        public bool DM_GetOpenOutputs() => AdaptedObject.OpenOutputs;

        public RT_Workspace.IPart DM_GetOrCreateLibraryPart(RT_Workspace.IComponentLibraryLink argComponentLibraryLink)
        {
            // Passes the project's own ProjectAdapter() to VariantsUtils rather than this
            // instance, with null as the third argument.
            return VariantsUtils.GetOrCreateLibraryPart(AdaptedObject.ProjectAdapter(), argComponentLibraryLink, null);
        }

        /// <summary>
        /// Unlike DM_GetDocumentFromPath, this never swaps in a board project's schematic document;
        /// it returns the project's own document for the path.
        /// </summary>
        public RT_Workspace.IDocument DM_GetOriginalDocumentFromPath(string argDocumentPath)
        {
            BasicUtils.ObjectSupports(AdaptedObject.GetDocumentFromPath(argDocumentPath),
                out RT_Workspace.IDocument result);
            
            return result;
        }

        /// <summary>
        /// The absolute output path. DM_GetRelativeOutputPath and DM_InitializeOutputPath are
        /// separate values with their own members.
        /// </summary>
        public string DM_GetOutputPath() => AdaptedObject.OutputPath;

        public bool DM_GetPinSwapBy_Netlabel() => AdaptedObject.PinSwapBy_Netlabel;

        public bool DM_GetPinSwapBy_Pin() => AdaptedObject.PinSwapBy_Pin;

        public RT_Workspace.IProjectClassGenerationOptions DM_GetProjectClassGenerationOptions()
        {
            BasicUtils.ObjectSupports(AdaptedObject.ProjectClassGenOptions,
                out RT_Workspace.IProjectClassGenerationOptions result);

            return result;
        }

        public string DM_GetRelativeOutputPath() => AdaptedObject.RelativeOutputPath;

        public string DM_GetReleaseFolderPath() => AdaptedObject.ReleaseFolderPath;

        /// <summary>
        /// The release getters return the values stored by the matching DM_SetRelease... setters,
        /// and the release folder path, naming values and zip path setters all pass through Unnull.
        /// </summary>
        public Rt_EDMS.TProjectReleaseMode DM_GetReleaseMode() => AdaptedObject.ReleaseMode;

        public string DM_GetReleaseNamings() => AdaptedObject.ReleaseNamings;

        public string DM_GetReleaseNamingTemplates() => AdaptedObject.ReleaseNamingTemplates;

        /// <summary>
        /// DM_GetReleaseVaultGUID and DM_VaultGUID both return VaultGUID, and
        /// DM_SetReleaseVaultGUID writes it.
        /// </summary>
        public string DM_GetReleaseVaultGUID() => AdaptedObject.VaultGUID;

        public string DM_GetReleaseZipPath() => AdaptedObject.ReleaseZipPath;

        public RT_Workspace.IReportFactory DM_GetReportFactory()
        {
            BasicUtils.ObjectSupports(AdaptedObject.ReportFactory, out RT_Workspace.IReportFactory result);
            return result;
        }

        public bool DM_GetRequiredCapabilities(RT_Workspace.ICapabilityList argCapabilities)
        {
            return AdaptedObject.GetRequiredCapabilities(argCapabilities);
        }

        /// <summary>
        /// Asks the project for a scrap document, passing true. When AdapterUtils says that result
        /// is a valid board project document, the board project's scrap document for the same path
        /// is returned instead. Failing that, the same check is made for a harness project.
        /// Otherwise the project's result is returned.
        /// </summary>
        public RT_Workspace.IDocument DM_GetScrapDocument(string argDocumentPath)
        {
            BasicUtils.ObjectSupports(AdaptedObject.GetScrapDocument(argDocumentPath, true),
                out RT_Workspace.IDocument lResult);

            RT_Workspace.IDDMBoardProject lBoardProject = null;
            RT_Workspace.IDDMHarnessProject lHarnessProject = null;

            if (AdapterUtils.IsValidBoardProjectDocument(AdaptedObject, lResult, ref lBoardProject))
            {
                return lBoardProject.GetScrapDocument(argDocumentPath);
            }
            
            if (AdapterUtils.IsValidHarnessProjectDocument(AdaptedObject, lResult, ref lHarnessProject))
            {
                return lHarnessProject.GetScrapDocument(argDocumentPath);
            }

            return lResult;
        }

        public string DM_GetTemplateLink() => AdaptedObject.TemplateLink;

        public bool DM_GetTimeStampedOutputFolder() => AdaptedObject.TimeStampedOutputFolder;

        public RT_Workspace.IDocumentStructure DM_GetTopLevelDocumentStructure()
        {
            RT_Workspace.IDocumentStructure lResult = null;

            // The top-level structure is requested once here and, in the non-null branch below,
            // requested again for conversion.
            DocumentStructure lDocStructure = AdaptedObject.GetTopLevelDocumentStructure();

            if (lDocStructure != null)
            {
                BasicUtils.ObjectSupports(AdaptedObject.GetTopLevelDocumentStructure(), out lResult);
            }
            else
            {
                lResult = new DocumentStructureAdapter(lDocStructure);
            }

            return lResult;
        }

        /// <summary>
        /// Returns the variant schematic library's document name, or String.Empty when the project
        /// has no such library.
        /// </summary>
        public string DM_GetVariantSchLibrary()
        {
            Rt_Schematic.ISch_Lib lVariantLibrary = AdaptedObject.GetVariantSchLibrary();

            return lVariantLibrary != null ? lVariantLibrary.GetState_DocumentName() : String.Empty;
        }

        /// <summary>
        /// Returns null for projects that are not board projects.
        /// </summary>
        public RT_Workspace.IVirtualParametersManager DM_GetVirtualParametersManager()
        {
            RT_Workspace.IDDMBoardProject lBoardProject = null;

            return AdapterUtils.TryGetDDMBoardProject(AdaptedObject, ref lBoardProject)
                ? lBoardProject.GetVirtualParametersManager() : null;
        }

        /// <summary>
        /// All three arguments, including whether an auth token is appended, are decided by the
        /// caller and forwarded unchanged.
        /// </summary>
        public string DM_GetWebURL(string argPage, string argOpenedFrom, bool argIncludeAuthToken)
        {
            return AdaptedObject.GetWebURL(argPage, argOpenedFrom, argIncludeAuthToken);
        }

        /// <summary>
        /// The preferences revision and vault GUIDs are stored by
        /// DM_SetGlobalPreferencesRevisionGUID and DM_SetGlobalPreferencesVaultGUID, each after
        /// Unnull.
        /// </summary>
        public string DM_GlobalPreferencesRevisionGUID() => AdaptedObject.PrefsRevisionGUID;

        public string DM_GlobalPreferencesVaultGUID() => AdaptedObject.PrefsVaultGUID;

        public RT_Workspace.TFlattenMode DM_HierarchyMode() => AdaptedObject.HierarchyMode;

        /// <summary>
        /// Board projects report their own compile hierarchy mode. Other projects fall back to
        /// GetFlattenMode, which is a separate call from the HierarchyMode property that
        /// DM_HierarchyMode returns.
        /// </summary>
        public RT_Workspace.TFlattenMode DM_HierarchyModeForCompile()
        {
            RT_Workspace.IDDMBoardProject lBoardProject = null;

            return AdapterUtils.TryGetDDMBoardProject(AdaptedObject, ref lBoardProject)
                ? lBoardProject.GetHierarchyModeForCompile(): AdaptedObject.GetFlattenMode();
        }

        /// <summary>
        /// Asks the board project first, then the harness project, and only then the project's own
        /// InCompilation.
        /// </summary>
        public bool DM_InCompilation()
        {
            RT_Workspace.IDDMBoardProject lBoardProject = null;
            RT_Workspace.IDDMHarnessProject lHarnessProject = null;

            if (AdapterUtils.TryGetDDMBoardProject(AdaptedObject, ref lBoardProject))
            {
                return lBoardProject.IsInCompilationState();
            }

            if (AdapterUtils.TryGetDDMHarnessProject(AdaptedObject, ref lHarnessProject))
            {
                return lHarnessProject.IsInCompilationState();
            }

            return AdaptedObject.InCompilation();
        }

        /// <summary>
        /// Returns -1 when no document matches the path. Otherwise it returns the document's
        /// position in LogicalDocuments, which is the index space DM_LogicalDocuments and
        /// DM_MoveSourceDocument use.
        /// </summary>
        public int DM_IndexOfSourceDocument(string argFilename)
        {
            SourceDocument lDocument = AdaptedObject.GetDocumentFromPath(argFilename);
            int lResult = lDocument != null ? AdaptedObject.LogicalDocuments.IndexOf(lDocument) : -1;

            return lResult;
        }

        public string DM_InitializeOutputPath(string argnOutputType) => AdaptedObject.InitializeOutputPath(argnOutputType);

        public bool DM_IsActive() => AdaptedObject.IsActive;

        /// <summary>
        /// Resolves the argument's schematic handle through the project's data model. Only when
        /// that lookup succeeds and yields an IDMObject is ProjectUtils asked, with this adapter,
        /// whether the object is selected. Any failed step returns false. argConnective must be
        /// non-null, because its handle is read without a check.
        /// </summary>
        public bool DM_IsConnectiveSelectedNow(RT_Workspace.IDMObject argConnective)
        {
            if (AdaptedObject.DataModel.SupportsInterface(argConnective.DM_SchHandle(), out object lObject))
            {
                if (lObject is RT_Workspace.IDMObject lDMObject)
                {
                    return ProjectUtils.IsConnectiveSelectedNow(this, lDMObject);
                }
            }

            return false;
        }

        public bool DM_IsCrossRefAddedToProject()
        {
            return Core.DMObjectHelper.IsCrossRefAddedToProject((RT_Workspace.IProject)this);
        }

        /// <summary>
        /// The clone, hidden, managed, reuse-block, shared, template, editing and view-only getters
        /// each return one project flag or query result directly.
        /// </summary>
        public bool DM_IsFileLessClone() => AdaptedObject.VaultFileless.GetIsClone();

        public bool DM_IsHidden() => AdaptedObject.IsHidden;

        public bool DM_IsManaged() => AdaptedObject.IsManaged();

        public bool DM_IsManagedDocument(RT_Workspace.IDocument argDocument)
        {
            return AdaptedObject.IsManagedDocument(argDocument);
        }

        public bool DM_IsReuseBlock() => AdaptedObject.IsReuseBlock();

        public bool DM_IsSharedWithMe() => AdaptedObject.IsShared;

        public bool DM_IsTemplate() => AdaptedObject.IsTemplate();

        public bool DM_IsVaultFileLessEditing() => AdaptedObject.VaultFileless.GetIsEditing();

        public bool DM_IsViewOnly() => AdaptedObject.IsViewOnly();

        /// <summary>
        /// Links the project to the given vault, item and revision. DM_IsLinkedToVault and
        /// DM_UnlinkFromVault query and undo the link.
        /// </summary>
        public void DM_LinkToVault(string argVaultGUID, string argItemGUID, string argRevisionGUID)
        {
            AdaptedObject.LinkToVault(argVaultGUID, argItemGUID, argRevisionGUID);
        }

        /// <summary>
        /// Calls SmartLoad on each logical document in list order. The count is read once, so
        /// documents added during loading are not visited.
        /// </summary>
        public void DM_LoadAllLogicalDocuments()
        {
            for (int i = 0, j = AdaptedObject.LogicalDocuments.Count; i < j; i++)
            {
                AdaptedObject.LogicalDocuments[i].SmartLoad();
            }
        }

        public void DM_LoadManagedParameters(rt_basic.IInterfaceList argParameters)
        {
            AdaptedObject.LoadManagedParameters(argParameters);
        }

        /// <summary>
        /// DM_LogicalDocuments accepts indexes from 0 to this count minus one.
        /// </summary>
        public int DM_LogicalDocumentCount() => AdaptedObject.LogicalDocuments.Count;

        /// <summary>
        /// Takes the document at the index. For a valid board or harness project document, it swaps
        /// in the specialized project's document with the same full path. The original document is
        /// kept when that lookup returns null.
        /// </summary>
        public RT_Workspace.IDocument DM_LogicalDocuments(int argIndex)
        {
            BasicUtils.ObjectSupports(AdaptedObject.LogicalDocuments[argIndex],
                out RT_Workspace.IDocument result);

            RT_Workspace.IDDMBoardProject lBoardProject = null;
            RT_Workspace.IDDMHarnessProject lHarnessProject = null;

            if (AdapterUtils.IsValidBoardProjectDocument(AdaptedObject, result, ref lBoardProject))
            {
                RT_Workspace.IDocument lDocument = lBoardProject.GetDocumentByPath(result.DM_FullPath());
                if (lDocument != null)
                {
                    result = lDocument;
                }
            }
            else if (AdapterUtils.IsValidHarnessProjectDocument(AdaptedObject, result, ref lHarnessProject))
            {
                RT_Workspace.IDocument lDocument = lHarnessProject.GetDocumentByPath(result.DM_FullPath());
                if (lDocument != null)
                {
                    result = lDocument;
                }
            }

            return result;
        }

        /// <summary>
        /// A null argument reaches IsDeviceSheet as null rather than being converted.
        /// </summary>
        public bool DM_LogicalDocumentsIsDeviceSheet(RT_Workspace.IDocument argDocument)
        {
            return AdaptedObject.LogicalDocuments.IsDeviceSheet(
                argDocument != null ? argDocument.ToClass<SourceDocument>() : null);
        }

        /// <summary>
        /// The board branch is taken for a board project unless the call is a single-document
        /// compile of a document whose kind is not eWorkspaceObject_Document; that branch is
        /// followed by DDMAfterCompile. The harness branch accepts only harness layout drawings and
        /// wiring diagrams in single-document mode. Everything else compiles through the project,
        /// which receives no message-panel flag. For example, a board project compiling one harness
        /// document falls through to the later branches.
        /// </summary>
        public bool DM_MainCompile(RT_Workspace.TCompileMode argCompileMode, RT_Workspace.IDocument argSpecificDocument,
            bool argForceCompile, bool argShowMessagePanel)
        {
            RT_Workspace.IDDMBoardProject lBoardProject = null;
            RT_Workspace.IDDMHarnessProject lHarnessProject = null;

            bool lCompileResult;

            if (AdapterUtils.TryGetDDMBoardProject(AdaptedObject, ref lBoardProject) && (argCompileMode !=
                RT_Workspace.TCompileMode.eCompile_Document || argSpecificDocument == null ||
                argSpecificDocument.DM_ObjectKind() == RT_Workspace.TWorkspaceObjectId.eWorkspaceObject_Document))
            {
                lCompileResult = lBoardProject.MainCompile(argCompileMode, argSpecificDocument, argForceCompile,
                    argShowMessagePanel);

                DDMAfterCompile();
            }
            else if (AdapterUtils.TryGetDDMHarnessProject(AdaptedObject, ref lHarnessProject) &&
                (argCompileMode != RT_Workspace.TCompileMode.eCompile_Document || argSpecificDocument == null ||
                    argSpecificDocument.DM_ObjectKind() == RT_Workspace.TWorkspaceObjectId.eIdDocumentHarnessLayoutDrawing ||
                    argSpecificDocument.DM_ObjectKind() == RT_Workspace.TWorkspaceObjectId.eIdDocumentHarnessWiringDiagram))
            {
                lCompileResult = lHarnessProject.MainCompile(argCompileMode, argSpecificDocument,
                    argForceCompile, argShowMessagePanel);
            }
            else
            {
                SourceDocument lDocument =
                    argSpecificDocument != null ? argSpecificDocument.ToClass<SourceDocument>() : null;

                lCompileResult = AdaptedObject.MainCompile(argCompileMode, lDocument, argForceCompile);
            }

            // After whichever branch ran, GUID-duplication violations are removed and then checked
            // again. Doing this in the other order would erase the violations the check had just
            // found.
            AdaptedObject.ViolationManager.RemoveViolationsByErrorKinds(new RT_Workspace.TErrorKindSet(
                RT_Workspace.TErrorKind.eCheckGUIDProjectDuplication));

            AdaptedObject.CheckProjectGuidDuplicates();

            return lCompileResult;
        }

        public int DM_ManagedParameterCount() => AdaptedObject.ManagedParameters.Count;

        /// <summary>
        /// The entry is cast to Parameter before conversion. Valid indexes run from 0 to
        /// DM_ManagedParameterCount() - 1.
        /// </summary>
        public RT_Workspace.IParameter DM_ManagedParameters(int argIndex)
        {
            BasicUtils.ObjectSupports((Parameter)AdaptedObject.ManagedParameters[argIndex],
                out RT_Workspace.IParameter result);
            
            return result;
        }

        public string DM_ManagedProjectGUID() => AdaptedObject.ManagedProjectGUID;

        /// <summary>
        /// Moves the named source document to argNewIndex in the project's document order.
        /// </summary>
        public void DM_MoveSourceDocument(string argFilename, int argNewIndex)
        {
            AdaptedObject.MoveSourceDocument(argFilename, argNewIndex);
        }

        /// <summary>
        /// Projects that are neither board nor harness projects are checked with eCompile_Smart.
        /// </summary>
        public bool DM_NeedsCompile()
        {
            RT_Workspace.IDDMBoardProject lBoardProject = null;
            RT_Workspace.IDDMHarnessProject lHarnessProject = null;

            if (AdapterUtils.TryGetDDMBoardProject(AdaptedObject, ref lBoardProject))
            {
                return lBoardProject.NeedsCompile();
            }

            if (AdapterUtils.TryGetDDMHarnessProject(AdaptedObject, ref lHarnessProject))
            {
                return lHarnessProject.NeedsCompile();
            }

            return AdaptedObject.NeedsCompile(RT_Workspace.TCompileMode.eCompile_Smart);
        }

        public string DM_OfflineProjectGUID() => AdaptedObject.OfflineProjectGUID;

        /// <summary>
        /// Returns the project's FOptionStorage field directly. DM_ForceIncludeRequiredOutJobs
        /// brackets changes to the same storage with BeginUpdate and EndUpdate.
        /// </summary>
        public RT_CommonInterfaces.IOptionsStorage DM_OptionsStorage() => AdaptedObject.FOptionStorage;

        public RT_Workspace.IOutputer DM_Outputers(string argName)
        {
            BasicUtils.ObjectSupports(AdaptedObject.Outputers(argName), out RT_Workspace.IOutputer result);
            
            return result;
        }

        public int DM_OwnedProjectCount() => AdaptedObject.OwnedProjects.Count;

        /// <summary>
        /// OwnedProjects stores paths. Each path is resolved through the workspace's
        /// GetProjectFromPath and converted, so the result depends on that lookup.
        /// </summary>
        public RT_Workspace.IProject DM_OwnedProjects(int argIndex)
        {
            string lProjectPath = AdaptedObject.OwnedProjects[argIndex];

            BasicUtils.ObjectSupports(BasicUtils.TheWorkspace.GetProjectFromPath(lProjectPath),
                out RT_Workspace.IProject result);
            
            return result;
        }

        /// <summary>
        /// Board projects count their own physical documents. DM_PhysicalDocuments reads from the
        /// same source, so the index range of one matches the count of the other.
        /// </summary>
        public int DM_PhysicalDocumentCount()
        {
            RT_Workspace.IDDMBoardProject lBoardProject = null;

            return AdapterUtils.TryGetDDMBoardProject(AdaptedObject, ref lBoardProject) ? lBoardProject.GetPhysicalDocumentsCount() : AdaptedObject.PhysicalDocuments.Count;
        }

        public RT_Workspace.IDocument DM_PhysicalDocuments(int argIndex)
        {
            RT_Workspace.IDDMBoardProject lBoardProject = null;

            if(AdapterUtils.TryGetDDMBoardProject(AdaptedObject, ref lBoardProject))
            {
                return lBoardProject.GetPhysicalDocument(argIndex);
            }

            // For non-board projects, the entry is cast to Connective before conversion.
            BasicUtils.ObjectSupports((Connective)AdaptedObject.PhysicalDocuments[argIndex], out RT_Workspace.IDocument result);
            return result;
        }

        public RT_Workspace.IDocument DM_PrimaryImplementationDocument()
        {
            BasicUtils.ObjectSupports(AdaptedObject.GetPrimaryImplementationDocument(),
                out RT_Workspace.IDocument result);
            
            return result;
        }

        public bool DM_ProjectContainsOutputJobs() => AdaptedObject.ProjectContainsOutputJobs();

        public string DM_ProjectFileName() => AdaptedObject.ProjectFileName();

        public string DM_ProjectFullPath() => AdaptedObject.ProjectFullPath();

        /// <summary>
        /// Runs the workspace's DDM observer action with the ProjectStructure notification for this
        /// project.
        /// </summary>
        public void DM_ProjectStructureChanged()
        {
            BasicUtils.TheWorkspace.RunDDMObserverAction(RT_Workspace.TWorkspaceNotification.ProjectStructure,
                AdaptedObject);
        }

        public string DM_ProjectTemplateLocation() => AdaptedObject.TemplateLocationPath;

        public void DM_ProjectVariantChanged() => AdaptedObject.ProjectVariantChanged();

        /// <summary>
        /// Returns 0 when there is no variant manager, because the null-propagated count is
        /// replaced by the ?? default.
        /// </summary>
        public int DM_ProjectVariantCount()
        {
            RT_Workspace.IVariantManager lVariantManager = DM_VariantManager();

            return lVariantManager?.DM_VariantCount() ?? 0;
        }

        public RT_Workspace.IProjectVariant DM_ProjectVariants(int argIndex)
        {
            RT_Workspace.IVariantManager lVariantManager = DM_VariantManager();

            // Returns null when there is no variant manager. Otherwise it returns the variant at
            // argIndex.
            return lVariantManager?.DM_Variant(argIndex);
        }

        public void DM_RefreshHarnessDefinitions()
        {
            AdaptedObject.LoadAllProjectHarnessDefinitions();
        }

        /// <summary>
        /// Sends ProjectUpdated to the workspace for this project. DM_RemoveVirtualDocument sends
        /// the same notification after it removes a document.
        /// </summary>
        public void DM_RefreshInWorkspaceForm()
        {
            BasicUtils.TheWorkspace.NotifyWorkspace(RT_Workspace.TWorkspaceNotification.ProjectUpdated,
                AdaptedObject);
        }

        /// <summary>
        /// DM_SetReleaseProjectCopy stores this value, and DM_ResetReleaseProject resets it through
        /// ResetReleaseProjectCopy.
        /// </summary>
        public RT_Workspace.IProject DM_ReleaseProjectCopy()
        {
            BasicUtils.ObjectSupports(AdaptedObject.ReleaseProjectCopy, out RT_Workspace.IProject result);
            return result;
        }

        public bool DM_RemoveAllConfigurations() => AdaptedObject.RemoveAllConfigurations();
        
        public bool DM_RemoveConfigurationByName(string argConfiguration)
        {
            return AdaptedObject.RemoveConfigurationByName(argConfiguration);
        }

        /// <summary>
        /// When the path belongs to the project, the document is removed from it with false passed
        /// for file deletion, listeners are told that a harness document was removed, and harness
        /// definitions are refreshed, in that order. An unknown path does nothing.
        /// </summary>
        public void DM_RemoveHarnessFile(string argHarnessFileFullPath)
        {
            SourceDocument lDocument = AdaptedObject.GetDocumentFromPath(argHarnessFileFullPath);

            if (lDocument != null)
            {
                AdaptedObject.DoRemoveSourceDocument(lDocument, false);

                AdaptedObject.NotifyUserHarnessDocumentAddedRemoved(argHarnessFileFullPath, false);

                AdaptedObject.RefreshProjectHarnessDefinitions();
            }
        }

        /// <summary>
        /// A null parameter is ignored. Otherwise the interface is converted to its Parameter class
        /// and removed from the project.
        /// </summary>
        public void DM_RemoveParameter(RT_Workspace.IParameter argParameter)
        {
            if (argParameter == null)
            {
                return;
            }

            Parameter lParameter = argParameter != null ? argParameter.ToClass<Parameter>() : null;

            AdaptedObject.RemoveParameter(lParameter);
        }

        /// <summary>
        /// Looks the parameter up by name and removes it only when found, so an unknown name is
        /// ignored silently.
        /// </summary>
        public void DM_RemoveParameterByName(string argParameterName)
        {
            RT_Workspace.IParameter lParameter = DM_GetParameterByName(argParameterName);

            if (lParameter != null)
            {
                DM_RemoveParameter(lParameter);
            }
        }

        /// <summary>
        /// Does nothing when there is no variant manager or when argIndex falls outside 0 to count
        /// - 1. Only an actual removal marks the project modified.
        /// </summary>
        public void DM_RemoveProjectVariant(int argIndex)
        {
            RT_Workspace.IVariantManager lVariantManager = DM_VariantManager();
            
            if (lVariantManager == null)
            {
                return;
            }

            if (argIndex < 0 || argIndex >= lVariantManager.DM_VariantCount())
            {
                return;
            }

            lVariantManager.DM_RemoveVariant(argIndex);
            AdaptedObject.SetModified();
        }

        public void DM_RemoveSourceDocument(string argFilename)
        {
            AdaptedObject.RemoveSourceDocument(argFilename);
        }

        public void DM_RemoveSubManagedProject(string argProjectGUID, string argRevisionGUID, string argLocalPath)
        {
            AdaptedObject.RemoveSubManagedProject(argProjectGUID, argRevisionGUID, argLocalPath);
        }

        /// <summary>
        /// Removes the first logical document whose FileName equals argPath under ordinal,
        /// case-sensitive string.Equals, notifies ProjectUpdated, and stops. The break is needed
        /// because the loop uses a cached count, and continuing after a removal would index past
        /// the shortened list.
        /// </summary>
        public void DM_RemoveVirtualDocument(string argPath)
        {
            for (int lIndex = 0, lCount = AdaptedObject.LogicalDocuments.Count; lIndex < lCount; lIndex++)
            {
                if (string.Equals(AdaptedObject.LogicalDocuments[lIndex].FileName, argPath))
                {
                    AdaptedObject.LogicalDocuments.RemoveDocument(AdaptedObject.LogicalDocuments[lIndex]);
                    BasicUtils.TheWorkspace.NotifyWorkspace(RT_Workspace.TWorkspaceNotification.ProjectUpdated,
                        AdaptedObject);

                    break;
                }
            }
        }

        public bool DM_ReportSuppressedErrorsInMessages() => AdaptedObject.ReportSuppressedErrorsInMessages;

        public void DM_ResetLastCompileTimeForAllDocuments()
        {
            AdaptedObject.ResetLastCompileTimeForAllDocuments();
        }

        public void DM_ResetReleaseProject()
        {
            AdaptedObject.ResetReleaseProjectCopy();
        }

        /// <summary>
        /// Returns false for non-board projects without calling anything. For a board project it
        /// returns the board project's result. DM_SuspendContinuousCompilation follows the same
        /// rule.
        /// </summary>
        public bool DM_ResumeContinuousCompilation()
        {
            RT_Workspace.IDDMBoardProject lBoardProject = null;

            return AdapterUtils.TryGetDDMBoardProject(AdaptedObject, ref lBoardProject) &&
                   lBoardProject.ResumeContinuousCompilation();
        }

        public int DM_SearchPathCount() => AdaptedObject.SearchPaths.Count;

        /// <summary>
        /// The entry is cast to SearchPath before conversion. Valid indexes run from 0 to
        /// DM_SearchPathCount() - 1.
        /// </summary>
        public RT_Workspace.ISearchPath DM_SearchPaths(int argIndex)
        {
            BasicUtils.ObjectSupports((SearchPath)AdaptedObject.SearchPaths[argIndex], out RT_Workspace.ISearchPath result);
            return result;
        }

        public RT_ClientServerInterface.IServerDocument DM_ServerDocument()
        {
            return AdaptedObject.ServerDocument();
        }

        public void DM_SetAllowPortNetNames(bool argAllow)
        {
            AdaptedObject.AllowPortNetNames = argAllow;
        }

        public void DM_SetAllowSheetEntryNetNames(bool argAllow)
        {
            AdaptedObject.AllowSheetEntryNetNames = argAllow;
        }

        public void DM_SetAppendSheetNumberToLocalNets(bool argAppend)
        {
            AdaptedObject.AppendSheetNumberToLocalNets = argAppend;
        }

        /// <summary>
        /// Makes this adapter's wrapped project the workspace's current project.
        /// </summary>
        public void DM_SetAsCurrentProject()
        {
            BasicUtils.TheWorkspace.CurrentProject = AdaptedObject;
        }

        /// <summary>
        /// Board projects colour the nets themselves. Other projects receive the net converted to
        /// its Net class, with null staying null. Unlike DM_SetNetColorByName, neither branch marks
        /// the project modified.
        /// </summary>
        public void DM_SetConnectedNetsColor(RT_Workspace.INet argNet, uint argColor)
        {
            RT_Workspace.IDDMBoardProject lBoardProject = null;

            if (AdapterUtils.TryGetDDMBoardProject(AdaptedObject, ref lBoardProject))
            {
                lBoardProject.SetConnectedNetsColor(argNet, argColor);
            }
            else
            {
                AdaptedObject.SetConnectedNetsColor(argNet != null ? argNet.ToClass<Net>() : null, argColor);
            }
        }

        /// <summary>
        /// The list overload passes the same list unchanged to either the board project or the
        /// project.
        /// </summary>
        public void DM_SetConnectedNetsColor(RT_SafeInterfaceList.ISafeInterfaceList argNets, uint argColor)
        {
            RT_Workspace.IDDMBoardProject lBoardProject = null;

            if(AdapterUtils.TryGetDDMBoardProject(AdaptedObject, ref lBoardProject))
            {
                lBoardProject.SetConnectedNetsColor(argNets, argColor);
            }
            else
            {
                AdaptedObject.SetConnectedNetsColor(argNets, argColor);
            }
        }

        /// <summary>
        /// Does nothing without a variant manager. DM_SetCurrentProjectVariantSilent calls the
        /// manager's silent setter instead.
        /// </summary>
        public void DM_SetCurrentProjectVariant(RT_Workspace.IProjectVariant argProjVariant)
        {
            RT_Workspace.IVariantManager lVariantManager = DM_VariantManager();
            lVariantManager?.DM_SetCurrentProjectVariant(argProjVariant);
        }

        public void DM_SetCurrentProjectVariantSilent(RT_Workspace.IProjectVariant argProjectVariant)
        {
            RT_Workspace.IVariantManager lVariantManager = DM_VariantManager();
            lVariantManager?.DM_SetCurrentProjectVariantSilently(argProjectVariant);        
        }

        public void DM_SetDefaultConfigurationName(string argConfiguration)
        {
            AdaptedObject.SetDefaultConfigurationName(DXP.StringUtils.Unnull(argConfiguration));
        }

        /// <summary>
        /// The filter is unnulled. The recursion and managed-check flags are forwarded unchanged,
        /// and the project's result is returned.
        /// </summary>
        public bool DM_SetDefaultOutputJobs(string argFilter, bool argRecursively, bool argNeedCheckManaged)
        {
            return AdaptedObject.SetDefaultOutputJobs(
                DXP.StringUtils.Unnull(argFilter), argRecursively, argNeedCheckManaged);
        }

        public void DM_SetDefaultPcbType(string argPcbType)
        {
            AdaptedObject.SetDefaultPcbType(DXP.StringUtils.Unnull(argPcbType));
        }

        /// <summary>
        /// The board or harness project, if one exists, is told first. The project's own
        /// ErrorLevels slot is then updated in every case, so DM_ErrorLevels returns the new level
        /// whatever the project type.
        /// </summary>
        public void DM_SetErrorLevels(RT_Workspace.TErrorKind argErrorKind,
            RT_ClientServerInterface.TErrorLevel argErrorLevel)
        {
            RT_Workspace.IDDMBoardProject lBoardProject = null;
            RT_Workspace.IDDMHarnessProject lHarnessProject = null;

            if (AdapterUtils.TryGetDDMBoardProject(AdaptedObject, ref lBoardProject))
            {
                lBoardProject.SetErrorLevels(argErrorKind, argErrorLevel);
            }
            else if (AdapterUtils.TryGetDDMHarnessProject(AdaptedObject, ref lHarnessProject))
            {
                lHarnessProject.SetErrorLevels(argErrorKind, argErrorLevel);
            }

            AdaptedObject.ErrorLevels[(int)argErrorKind] = argErrorLevel;
        }

        public void DM_SetGlobalPreferencesRevisionGUID(string argValue)
        {
            AdaptedObject.PrefsRevisionGUID = DXP.StringUtils.Unnull(argValue);
        }

        public void DM_SetGlobalPreferencesVaultGUID(string argValue)
        {
            AdaptedObject.PrefsVaultGUID = DXP.StringUtils.Unnull(argValue);
        }

        public void DM_SetHierarchyMode(RT_Workspace.TFlattenMode argFlatten)
        {
            // Sets the HierarchyMode read by DM_HierarchyMode. DM_HierarchyModeForCompile does not
            // read this property.
            AdaptedObject.HierarchyMode = argFlatten;
        }

        public void DM_SetIncludeDesignInRelease(bool argValue)
        {
            AdaptedObject.IncludeDesignInRelease = argValue;
        }

        public void DM_SetIsShared(bool argValue)
        {
            AdaptedObject.IsShared = argValue;
        }

        public void DM_SetLinkedManagedProjectGUID(string argValue)
        {
        }

        public void DM_SetManagedProjectGUID(string argValue)
        {
            // Stores the GUID returned by DM_ManagedProjectGUID, after passing it through Unnull.
            AdaptedObject.ManagedProjectGUID = DXP.StringUtils.Unnull(argValue);
        }

        public void DM_SetModified()
        {
            AdaptedObject.SetModified();
        }

        /// <summary>
        /// Board-only. The net name is unnulled before it is used, and the project is marked
        /// modified only when a board project exists.
        /// </summary>
        public void DM_SetNetColorByName(string argNetName, uint argColor)
        {
            RT_Workspace.IDDMBoardProject lBoardProject = null;

            if (AdapterUtils.TryGetDDMBoardProject(AdaptedObject, ref lBoardProject))
            {
                lBoardProject.SetNetColorByName(DXP.StringUtils.Unnull(argNetName), argColor);
                AdaptedObject.SetModified();
            }
        }

        public void DM_SetOfflineProjectGUID(string argValue)
        {
            AdaptedObject.OfflineProjectGUID = DXP.StringUtils.Unnull(argValue);
        }

        public void DM_SetOpenOutputs(bool argValue)
        {
            AdaptedObject.OpenOutputs = argValue;
        }

        public void DM_SetOutputPath(string argnOutputPath)
        {
            AdaptedObject.OutputPath = DXP.StringUtils.Unnull(argnOutputPath);
        }

        public void DM_SetPinSwapBy_Netlabel(bool argAllow)
        {
            AdaptedObject.PinSwapBy_Netlabel = argAllow;
        }

        public void DM_SetPinSwapBy_Pin(bool argAllow)
        {
            AdaptedObject.PinSwapBy_Pin = argAllow;
        }

        public void DM_SetRelativeOutputPath(string argValue)
        {
            AdaptedObject.RelativeOutputPath = DXP.StringUtils.Unnull(argValue);
        }

        public void DM_SetReleaseFolderPath(string argValue)
        {
            AdaptedObject.ReleaseFolderPath = DXP.StringUtils.Unnull(argValue);
        }

        public void DM_SetReleaseMode(Rt_EDMS.TProjectReleaseMode argValue)
        {
            AdaptedObject.ReleaseMode = argValue;
        }

        public void DM_SetReleaseNamings(string argValue)
        {
            AdaptedObject.ReleaseNamings = DXP.StringUtils.Unnull(argValue);
        }

        public void DM_SetReleaseNamingTemplates(string argValue)
        {
            AdaptedObject.ReleaseNamingTemplates = DXP.StringUtils.Unnull(argValue);
        }

        public void DM_SetReleaseProjectCopy(RT_Workspace.IProject argProject)
        {
            // A null argument clears the release copy. Any other argument is converted to its
            // Project class.
            AdaptedObject.ReleaseProjectCopy = argProject != null ? argProject.ToClass<Project>() : null;
        }

        public void DM_SetReleaseVaultGUID(string argValue)
        {
            AdaptedObject.VaultGUID = DXP.StringUtils.Unnull(argValue);
        }

        public void DM_SetReleaseZipPath(string argValue)
        {
            AdaptedObject.ReleaseZipPath = DXP.StringUtils.Unnull(argValue);
        }

        public void DM_SetTimeStampedOutputFolder(bool argValue)
        {
            AdaptedObject.TimeStampedOutputFolder = argValue;
        }

        /// <summary>
        /// Writes ReleaseVaultName, which DM_VaultHRID reads back.
        /// </summary>
        public void DM_SetVaultHRID(string argValue)
        {
            AdaptedObject.ReleaseVaultName = DXP.StringUtils.Unnull(argValue);
        }

        /// <summary>
        /// Requires the workspace dialog manager to implement IWSM_DialogManager2, because the
        /// result of the as-cast is used without a null check.
        /// </summary>
        public RT_Workspace.IVariantOption DM_ShowVariantsDrawingStylesDialog(RT_Workspace.IVariantOption argValue)
        {
            RT_Workspace.IVariantOption result = 
                (EDP.GlobalVars.EDPWorkspace.DM_GetDialogManager() as DialogManager.Interfaces.IWSM_DialogManager2)
                .ShowVariantsDrawingStylesDialog(argValue);

            return result;
        }

        public void DM_StartCrossProbing(bool argCtrlDoesSwitch)
        {
            AdaptedObject.StartCrossProbing(argCtrlDoesSwitch);
        }

        public void DM_StartNavigation()
        {
            AdaptedObject.StartNavigation();
        }

        public bool DM_SuspendContinuousCompilation()
        {
            RT_Workspace.IDDMBoardProject lBoardProject = null;

            return AdapterUtils.TryGetDDMBoardProject(AdaptedObject, ref lBoardProject) &&
                   lBoardProject.SuspendContinuousCompilation();
        }

        public RT_Workspace.IToDoManager DM_ToDoManager()
        {
            BasicUtils.ObjectSupports(AdaptedObject.ToDoManager,
                out RT_Workspace.IToDoManager result);
            
            return result;
        }

        /// <summary>
        /// Asks the board project first, then the harness project, and otherwise returns the
        /// project's own top-level logical document converted to IDocument.
        /// </summary>
        public RT_Workspace.IDocument DM_TopLevelLogicalDocument()
        {
            RT_Workspace.IDDMBoardProject lBoardProject = null;
            RT_Workspace.IDDMHarnessProject lHarnessProject = null;

            if (AdapterUtils.TryGetDDMBoardProject(AdaptedObject, ref lBoardProject))
            {
                return lBoardProject.GetTopLevelLogicalDocument();
            }
            else if (AdapterUtils.TryGetDDMHarnessProject(AdaptedObject, ref lHarnessProject))
            {
                return lHarnessProject.GetTopLevelLogicalDocument();
            }
            else
            {
                BasicUtils.ObjectSupports(AdaptedObject.GetTopLevelLogicalDocument(),
                    out RT_Workspace.IDocument lResult);

                return lResult;
            }
        }

        /// <summary>
        /// Uses the same dispatch order as DM_TopLevelLogicalDocument, but for the top-level
        /// physical document.
        /// </summary>
        public RT_Workspace.IDocument DM_TopLevelPhysicalDocument()
        {
            RT_Workspace.IDDMBoardProject lBoardProject = null;
            RT_Workspace.IDDMHarnessProject lHarnessProject = null;

            if (AdapterUtils.TryGetDDMBoardProject(AdaptedObject, ref lBoardProject))
            {
                return lBoardProject.GetTopLevelPhysicalDocument();
            }
            else if (AdapterUtils.TryGetDDMHarnessProject(AdaptedObject, ref lHarnessProject))
            {
                return lHarnessProject.GetTopLevelPhysicalDocument();
            }
            else
            {
                BasicUtils.ObjectSupports(AdaptedObject.TopLevelPhysicalDocument,
                    out RT_Workspace.IDocument lResult);

                return lResult;
            }
        }

        /// <summary>
        /// Returns the project's success flag. argValue is set by the project's
        /// TryToResolveDocumentSpecialString.
        /// </summary>
        public bool DM_TryToResolveDocumentSpecialString(string argName, string argDocumentFileName, out string argValue)
        {
            return AdaptedObject.TryToResolveDocumentSpecialString(argName, argDocumentFileName, out argValue);
        }

        public bool DM_TryToResolveSpecialString(string argName, out string argValue)
        {
            return AdaptedObject.TryToResolveSpecialString(argName, out argValue);
        }

        public bool DM_UpdateConstraints()
        {
            return AdaptedObject.UpdateConstraints();
        }

        public void DM_UpdateSchObjectErrorFields(string argSchHandle, RT_Workspace.TErrorKind argErrorKind, bool argSuppressed)
        {
            AdaptedObject.UpdateSchObjectErrorFields(argSchHandle, argErrorKind, argSuppressed);
        }

        public string DM_UserID() => AdaptedObject.UserID;

        /// <summary>
        /// Validates only board or harness projects. Any other project does nothing.
        /// </summary>
        public void DM_Validate()
        {
            RT_Workspace.IDDMBoardProject lBoardProject = null;
            RT_Workspace.IDDMHarnessProject lHarnessProject = null;

            if (AdapterUtils.TryGetDDMBoardProject(AdaptedObject, ref lBoardProject))
            {
                lBoardProject.Validate();
            }
            else if (AdapterUtils.TryGetDDMHarnessProject(AdaptedObject, ref lHarnessProject))
            {
                lHarnessProject.Validate();
            }
        }

        public bool DM_ValidateManagedOutputJobs()
        {
            return AdaptedObject.ValidateManagedOutputJobs();
        }

        /// <summary>
        /// Every variant-related member in this class obtains its manager through this method, so a
        /// project without a manager makes them all fall back to null, zero or no action.
        /// </summary>
        public RT_Workspace.IVariantManager DM_VariantManager() => AdaptedObject.VariantManager;

        public Rt_EDMS.IEDMS_Vault DM_Vault() => AdaptedObject.Vault();

        public string DM_VaultGUID() => AdaptedObject.VaultGUID;

        public string DM_VaultHRID() => AdaptedObject.ReleaseVaultName;

        /// <summary>
        /// Counts violations from the board project, then the harness project, and otherwise from
        /// the project's ViolationManager. DM_Violations uses the same order, so a count from here
        /// matches its index range.
        /// </summary>
        public int DM_ViolationCount()
        {
            RT_Workspace.IDDMBoardProject lBoardProject = null;
            RT_Workspace.IDDMHarnessProject lHarnessProject = null;

            if (AdapterUtils.TryGetDDMBoardProject(AdaptedObject, ref lBoardProject))
            {
                return lBoardProject.GetViolationsCount();
            }

            return AdapterUtils.TryGetDDMHarnessProject(AdaptedObject, ref lHarnessProject)
                ? lHarnessProject.GetViolationsCount()
                : AdaptedObject.ViolationManager.ErrorsCount;
        }

        /// <summary>
        /// Board and harness projects receive the index unchecked. For other projects, an index
        /// outside 0 to ErrorsCount - 1 returns null instead of indexing. For example, with
        /// ErrorsCount 3, index 3 returns null.
        /// </summary>
        public RT_Workspace.IViolation DM_Violations(int argIndex)
        {
            RT_Workspace.IDDMBoardProject lBoardProject = null;
            RT_Workspace.IDDMHarnessProject lHarnessProject = null;

            if (AdapterUtils.TryGetDDMBoardProject(AdaptedObject, ref lBoardProject))
            {
                return lBoardProject.GetViolation(argIndex);
            }

            if (AdapterUtils.TryGetDDMHarnessProject(AdaptedObject, ref lHarnessProject))
            {
                return lHarnessProject.GetViolation(argIndex);
            }

            RT_Workspace.IViolation lResult = null;

            if (argIndex >= 0 && argIndex < AdaptedObject.ViolationManager.ErrorsCount)
            {
                BasicUtils.ObjectSupports(AdaptedObject.ViolationManager.Errors(argIndex), out lResult);
            }

            return lResult;
        }

        public RT_Workspace.INavigationHistory GetNavigationHistory()
        {
            return AdaptedObject.NavigationHistory();
        }

        /// <summary>
        /// Calls the base CheckObject guard with an empty string before doing anything else, then
        /// generates the system data model only for a board project.
        /// </summary>
        public void DM_GenerateSystemDataModel()
        {
            CheckObject("");

            RT_Workspace.IDDMBoardProject lBoardProject = null;

            if (AdapterUtils.TryGetDDMBoardProject(AdaptedObject, ref lBoardProject))
            {
                lBoardProject.GenerateSystemDataModel();
            }
        }

        /// <summary>
        /// Uses the same guard and board-only rule as DM_GenerateSystemDataModel. For other
        /// projects this does nothing.
        /// </summary>
        public void DM_ApplyChangesFromSystemDataModel()
        {
            CheckObject("");

            RT_Workspace.IDDMBoardProject lBoardProject = null;

            if (AdapterUtils.TryGetDDMBoardProject(AdaptedObject, ref lBoardProject))
            {
                lBoardProject.ApplyChangesFromSystemDataModel();
            }
        }

        public bool DM_IsSolution()
        {
            CheckObject("");

            return AdaptedObject.IsSolution();
        }

        /// <summary>
        /// Finds the parent project through the workspace's GetParentProject, using this project's
        /// full path as the key.
        /// </summary>
        public RT_Workspace.IProject DM_ParentProject()
        {
            CheckObject("");

            string lProjectPath = AdaptedObject.ProjectFullPath();

            BasicUtils.ObjectSupports(BasicUtils.TheWorkspace.GetParentProject(lProjectPath),
                out RT_Workspace.IProject result);

            return result;
        }

        public void DM_DesignatorRecord_ECOBegin()
        {
        }

        /// <summary>
        /// Saves the annotation manager to the annotation file named by the project's full path.
        /// ProjectAnnotationChanged is broadcast only when the project has a server document, since
        /// the notification carries that document.
        /// </summary>
        public void DM_DesignatorRecord_ECOEnd()
        {
            AdaptedObject.AnnotationManager.SaveToAnnotationFile(AdaptedObject.ProjectFullPath());

            if (AdaptedObject.ServerDocument() != null)
            {
                DXP.GlobalVars.Client.BroadcastNotification(
                    new DXP.DocumentNotification(DXP.NotificationCode.DocumentNotificationCode.ProjectAnnotationChanged,
                        AdaptedObject.ServerDocument(), AdaptedObject.ProjectFullPath()));
            }
        }

        /// <summary>
        /// The two ECO annotation recorders forward to the project's AnnotationManager.
        /// DM_DesignatorRecord_ECOEnd then writes that manager's state to disk.
        /// </summary>
        public void DM_DesignatorRecord_ECOAnnotatePhysicalComponent(RT_Workspace.IPart argPart)
        {
            AdaptedObject.AnnotationManager.ECO_AnnotatePhysicalComponent(argPart);
        }

        public void DM_DesignatorRecord_ECOChangeComponentDesignator(RT_Workspace.IComponent argReferenceComponent,
            RT_Workspace.IComponent argTargetComponent)
        {
            AdaptedObject.AnnotationManager.ECO_ChangeComponentDesignator(argReferenceComponent, argTargetComponent);
        }

        /// <summary>
        /// DM_ProjectDocuments accepts indexes from 0 to this count minus one. DM_DeviceSheetCount
        /// and DM_DeviceSheets likewise share one index range.
        /// </summary>
        public int DM_ProjectDocumentCount() => AdaptedObject.LogicalDocuments.ProjectDocumentCount;

        public RT_Workspace.IDocument DM_ProjectDocuments(int argIndex)
        {
            BasicUtils.ObjectSupports(AdaptedObject.LogicalDocuments.ProjectDocuments(argIndex),
                out RT_Workspace.IDocument result);

            return result;
        }

        public int DM_DeviceSheetCount() => AdaptedObject.LogicalDocuments.DeviceSheetCount;

        public RT_Workspace.IDocument DM_DeviceSheets(int argIndex)
        {
            BasicUtils.ObjectSupports(AdaptedObject.LogicalDocuments.DeviceSheets(argIndex),
                out RT_Workspace.IDocument result);

            return result;
        }

        public string DM_InitializeLogFolderPath() => AdaptedObject.InitializeLogFolderPath();

        /// <summary>
        /// The folder path is unnulled and stored, and DM_GetLogFolderPath reads it back.
        /// </summary>
        public void DM_SetLogFolderPath(string argLogFolderPath)
        {
            AdaptedObject.LogFolderPath = DXP.StringUtils.Unnull(argLogFolderPath);
        }

        public string DM_GetLogFolderPath() => AdaptedObject.LogFolderPath;

        /// <summary>
        /// ErrorLevelsForConnections is a two-dimensional table with the row taken from argH and
        /// the column from argV, both as integers. For example, codes with values 2 and 5 read cell
        /// [2, 5].
        /// </summary>
        public RT_ClientServerInterface.TErrorLevel DM_ErrorLevelsForConnections(RT_Workspace.TConnectionCode argH,
            RT_Workspace.TConnectionCode argV)
        {
            return AdaptedObject.ErrorLevelsForConnections[(int)argH, (int)argV];
        }

        /// <summary>
        /// A board project is told first. The project's own table is then written in every case, so
        /// DM_ErrorLevelsForConnections returns the new level.
        /// </summary>
        public void DM_SetErrorLevelsForConnections(RT_Workspace.TConnectionCode argH, RT_Workspace.TConnectionCode argV,
            RT_ClientServerInterface.TErrorLevel argErrorLevel)
        {
            RT_Workspace.IDDMBoardProject lBoardProject = null;

            if (AdapterUtils.TryGetDDMBoardProject(AdaptedObject, ref lBoardProject))
            {
                lBoardProject.SetErrorLevelsForConnections(argH, argV, argErrorLevel);
            }

            AdaptedObject.ErrorLevelsForConnections[(int)argH, (int)argV] = argErrorLevel;
        }

        public bool DM_GetNetlistSinglePinNets() => AdaptedObject.NetlistSinglePinNets;

        public void DM_SetNetlistSinglePinNets(bool argValue)
        {
            AdaptedObject.NetlistSinglePinNets = argValue;
        }

        /// <summary>
        /// The object argument is hard-cast to ISch_Component, so any other type throws
        /// InvalidCastException. The designator and parameter form methods below cast in the same
        /// way.
        /// </summary>
        public bool DM_RunComponentVariationForm(object argSch_Component, string argPhysicalSheetName)
        {
            return AdaptedObject.RunComponentVariationForm((Rt_Schematic.ISch_Component)argSch_Component,
                argPhysicalSheetName);
        }

        public bool DM_RunDesignatorAnnotationForm(object argSch_Designator, string argPhysicalSheetName)
        {
            return AdaptedObject.RunDesignatorAnnotationForm((Rt_Schematic.ISch_Designator)argSch_Designator,
                argPhysicalSheetName);
        }

        public bool DM_RunParameterVariationForm(object argSch_Parameter, string argPhysicalSheetName)
        {
            return AdaptedObject.RunParameterVariationForm((Rt_Schematic.ISch_Parameter)argSch_Parameter,
                argPhysicalSheetName);
        }

        public bool DM_RunProjectDistributorWizard(RT_Workspace.TReleaseDistributionPartSet argPartSet) => false;

        public string DM_GetItemRevisionGUID() => AdaptedObject.ItemRevisionGUID;

        public void DM_SetItemRevisionGUID(string argS)
        {
            AdaptedObject.ItemRevisionGUID = DXP.StringUtils.Unnull(argS);
        }

        /// <summary>
        /// DifferenceLevels is indexed by the integer value of the TDifferenceKind, and
        /// DM_SetDifferenceLevel writes the same slot.
        /// </summary>
        public RT_Workspace.TDifferenceCheckLevel DM_GetDifferenceLevel(RT_Workspace.TDifferenceKind argDifferenceKind)
        {
            return AdaptedObject.DifferenceLevels[(int)argDifferenceKind];
        }

        public void DM_SetDifferenceLevel(RT_Workspace.TDifferenceKind argDifferenceKind,
            RT_Workspace.TDifferenceCheckLevel argValue)
        {
            AdaptedObject.DifferenceLevels[(int)argDifferenceKind] = argValue;
        }

        public bool DM_Compare(string argDocumentPath, string argReportFileName)
        {
            return AdaptedObject.Compare(argDocumentPath, argReportFileName);
        }

        public string DM_GetManagedSheetsPath() => AdaptedObject.GetManagedSheetsPath();

        public bool DM_GetNameNetsHierarchically() => AdaptedObject.NameNetsHierarchically;

        public bool DM_GetPowerPortNamesTakePriority() => AdaptedObject.PowerPortNamesTakePriority;

        public bool DM_GetAutoSheetNumbering() => AdaptedObject.AutoSheetNumbering;

        public void DM_SetAutoSheetNumbering(bool argValue)
        {
            AdaptedObject.AutoSheetNumbering = argValue;
        }

        /// <summary>
        /// This is the integer setting written by DM_SetAutoCrossReferences.
        /// </summary>
        public int DM_GetAutoCrossReferences() => AdaptedObject.AutoCrossReferences;

        public void DM_SetAutoCrossReferences(int argValue)
        {
            AdaptedObject.AutoCrossReferences = argValue;
        }

        public bool DM_GetNewIndexingOfSheetSymbols() => AdaptedObject.NewIndexingOfSheetSymbols;

        /// <summary>
        /// Returns -1 when NewIndexingOfSheetSymbols is on and 0 when it is off.
        /// </summary>
        public int DM_GetNoChannelIndex() => AdaptedObject.NewIndexingOfSheetSymbols ? -1 : 0;

        public string DM_XNetsSourceDestinationPrefixes() => AdaptedObject.XNetsSourceDestinationPrefixes;

        public string DM_XNetsDiscretesPrefixes() => AdaptedObject.XNetsDiscretesPrefixes;

        public bool DM_ConstraintManagerFlow() => AdaptedObject.IsConstraintManagerFlowEnabled;

        public bool DM_UpdateBOMDocument(string argBOMDocumentFullPath, string argReportFileName,
            RT_BOMItemTypes.TBOMTypeSet argBOMToSynch)
        {
            return AdaptedObject.UpdateBOMDocument(argBOMDocumentFullPath, argReportFileName, argBOMToSynch);
        }

        /// <summary>
        /// The BOM document path, the BOM type set and the compile flag are forwarded unchanged.
        /// </summary>
        public bool DM_UpdateBOMFromDatabase(string argBOMDocumentFullPath, RT_BOMItemTypes.TBOMTypeSet argBOMToSynch,
            bool argCompileBOMDoc)
        {
            return AdaptedObject.UpdateBOMFromDatabase(argBOMDocumentFullPath, argBOMToSynch, argCompileBOMDoc);
        }

        /// <summary>
        /// Both baseline-version members call the CheckObject guard with an empty string before
        /// touching the property.
        /// </summary>
        public int DM_GetSystemDataModelBaselineVersion()
        {
            CheckObject("");

            return AdaptedObject.SystemDataModelBaselineVersion;
        }

        public void DM_SetSystemDataModelBaselineVersion(int argValue)
        {
            CheckObject("");

            AdaptedObject.SystemDataModelBaselineVersion = argValue;
        }

        #endregion

        #region Event Handling

        /// <summary>
        /// After a board compile, physical sheets are updated first, then managed output jobs are
        /// cached and then validated. Notifications go out last, so listeners see state that has
        /// already been refreshed.
        /// </summary>
        private void DDMAfterCompile()
        {
            AdaptedObject.UpdatePhysicalSheets();

            //Cache the output jobs
            AdaptedObject.EnsureAllCachedManagedOutputJobs();

            //Validate the links to output jobs
            AdaptedObject.ValidateManagedOutputJobs();

            // Send notifications in order to have all external components up-to-date.
            SendNotificationAfterCompile();
        }

        /// <summary>
        /// Broadcasts UpdateROM and then UpdateCompiler, both carrying this project's server
        /// document from DM_ServerDocument.
        /// </summary>
        private void SendNotificationAfterCompile()
        {
            DXP.GlobalVars.Client.BroadcastNotification(
                new DXP.DocumentNotification(DXP.NotificationCode.DocumentNotificationCode.UpdateROM, this.DM_ServerDocument()));

            DXP.GlobalVars.Client.BroadcastNotification(
                new DXP.DocumentNotification(DXP.NotificationCode.DocumentNotificationCode.UpdateCompiler, this.DM_ServerDocument()));
        }

        #endregion

        #region RT_ClientServerInterface.IDXPProject Members

        /// <summary>
        /// The explicit IDXPProject members reuse the public DM_ methods and narrow with as. A
        /// result that does not implement the IDXP interface comes back as null instead of
        /// throwing.
        /// </summary>
        RT_ClientServerInterface.IDXPDocument RT_ClientServerInterface.IDXPProject.DM_LogicalDocuments(int argIndex)
        {
            return DM_LogicalDocuments(argIndex) as RT_ClientServerInterface.IDXPDocument;
        }

        RT_ClientServerInterface.IDXPProject RT_ClientServerInterface.IDXPProject.DM_OwnedProjects(int argIndex)
        {
            return DM_OwnedProjects(argIndex) as RT_ClientServerInterface.IDXPProject;
        }

        RT_ClientServerInterface.IDXPDocument RT_ClientServerInterface.IDXPProject.DM_GeneratedDocuments(int argIndex)
        {
            return DM_GeneratedDocuments(argIndex) as RT_ClientServerInterface.IDXPDocument;
        }

        RT_ClientServerInterface.IDXPDocument RT_ClientServerInterface.IDXPProject.DM_GetDocumentFromPath(
            string argDocumentPath)
        {
            return DM_GetDocumentFromPath(argDocumentPath) as RT_ClientServerInterface.IDXPDocument;
        }

        /// <summary>
        /// Returns the same FOptionStorage object as the public DM_OptionsStorage.
        /// </summary>
        RT_CommonInterfaces.IOptionsStorage RT_ClientServerInterface.IDXPProject.DM_OptionsStorage()
        {
            return DM_OptionsStorage();
        }

        RT_ClientServerInterface.IDXPDocument RT_ClientServerInterface.IDXPProject.DM_GetDocumentByDocumentId(
            string argDocumentId)
        {
            return DM_GetDocumentByDocumentId(argDocumentId) as RT_ClientServerInterface.IDXPDocument;
        }

        /// <summary>
        /// The entry is cast to Parameter. Valid indexes run from 0 to DM_GetParameterCount() - 1.
        /// </summary>
        public string DM_GetParameterValue(int argIndex)
        {
            return ((Parameter)AdaptedObject.Parameters[argIndex]).Value;
        }

        public string DM_GetParameterName(int argIndex)
        {
            return ((Parameter)AdaptedObject.Parameters[argIndex]).Name;
        }

        public int DM_GetParameterCount()
        {
            return AdaptedObject.Parameters.Count;
        }

        /// <summary>
        /// Uses GetParameter's name match, so this agrees with whether DM_SetParameter will update
        /// an existing entry or add a new one.
        /// </summary>
        public bool DM_GetParameterExist(string argName)
        {
            return GetParameter(argName) != null;
        }

        /// <summary>
        /// Updates the value when the name exists and otherwise adds a new parameter. Name and
        /// value are unnulled in both cases. For example, setting "Rev" when it is already present
        /// changes only its value, and the list length stays the same.
        /// </summary>
        public void DM_SetParameter(string argName, string argValue)
        {
            Parameter lParameter = GetParameter(DXP.StringUtils.Unnull(argName));

            if (lParameter != null)
            {
                lParameter.Value = DXP.StringUtils.Unnull(argValue);
            }
            else
            {
                DM_AddParameter(DXP.StringUtils.Unnull(argName), DXP.StringUtils.Unnull(argValue));
            }
        }

        /// <summary>
        /// Deletes by position. The overload taking an IParameter removes by object instead.
        /// </summary>
        public void DM_RemoveParameter(int argIndex)
        {
            AdaptedObject.Parameters.Delete(argIndex);
        }

        public bool DM_IsLinkedToVault()
        {
            return AdaptedObject.IsLinkedToVault();
        }

        public void DM_UnlinkFromVault()
        {
            AdaptedObject.UnlinkFromVault();
        }

        public string DM_ItemGUID() => AdaptedObject.ItemGUID;

        public string DM_RevisionGUID() => AdaptedObject.RevisionGUID;

        public RT_ClientServerInterface.TWriteAccessState DM_WriteAccessState() => AdaptedObject.WriteAccessState;

        public void DM_AddToVCSPreProcess(string argRepositoryGUID, string argRepositoryPath, bool argIsInternalRepository)
        {
            AdaptedObject.AddToVCSPreProcess(argRepositoryGUID, argRepositoryPath, argIsInternalRepository);
        }

        public void DM_AddToVCSPostProcess(bool argIsInternalRepository)
        {
            AdaptedObject.AddToVCSPostProcess(argIsInternalRepository);
        }

        public RT_ClientServerInterface.IExternalFiles DM_ExternalFiles(bool argSearchInDocuments, bool argCheckForExistence)
        {
            return AdaptedObject.GetExternalFiles(argSearchInDocuments, argCheckForExistence);
        }

        /// <summary>
        /// Returns false when there is no adapted project, because the &amp;&amp; short-circuits
        /// before the project is called.
        /// </summary>
        public bool DM_GetIsEnabledOnlineSynchronization(rt_basic.IInterfaceList argParameterList)
        {
            return AdaptedObject != null && AdaptedObject.IsEnabledOnlineSynchronization(argParameterList);
        }

        /// <summary>
        /// When the flow is already enabled, returns false and changes nothing. Otherwise it
        /// enables the flow, marks the project modified, and returns true.
        /// SetIsConstraintManagerFlowEnabled writes the flag without marking the project modified.
        /// </summary>
        public bool DM_MigrateToConstraintManagerFlow()
        {
            if (AdaptedObject.IsConstraintManagerFlowEnabled)
            {
                return false;
            }

            AdaptedObject.IsConstraintManagerFlowEnabled = true;
            AdaptedObject.SetModified();

            return true;
        }

        #endregion

        #region EDMS_UtilitiesInterfaces.IVaultFileless Members

        /// <summary>
        /// The IVaultFileless members at the end of this region all call this method, so each call
        /// reads the project's current VaultFileless object afresh.
        /// </summary>
        public EDMS_UtilitiesInterfaces.IVaultFileless VaultFileless()
        {
            return AdaptedObject.VaultFileless;
        }

        public string GetVcsMigrated() => AdaptedObject.VcsMigrated;

        public void SetVcsMigrated(string argValue)
        {
            AdaptedObject.VcsMigrated = DXP.StringUtils.Unnull(argValue);
        }

        public bool GetStoreLocalPath() => AdaptedObject.StoreLocalPath;

        public void SetStoreLocalPath(bool argValue)
        {
            AdaptedObject.StoreLocalPath = argValue;
        }

        public bool GetDefaultPcbCylelor() => AdaptedObject.DefaultPcbCylelor;

        public void SetDefaultPcbCylelor(bool argValue)
        {
            AdaptedObject.DefaultPcbCylelor = argValue;
        }

        public bool GetDefaultPcbPcad() => AdaptedObject.DefaultPcbPcad;

        public void SetDefaultPcbPcad(bool argValue)
        {
            AdaptedObject.DefaultPcbPcad = argValue;
        }

        public bool GetUpdatePhysicalSheetsRequired() => AdaptedObject.UpdatePhysicalSheetsRequired;

        public void SetUpdatePhysicalSheetsRequired(bool argValue)
        {
            AdaptedObject.UpdatePhysicalSheetsRequired = argValue;
        }

        public void SetDocumentKindsToDisplay(RT_CommonInterfaces.IStrings argValue)
        {
            AdaptedObject.DocumentKindsToDisplay = argValue;
        }

        public void SetIsInternalEditing(bool argValue)
        {
            AdaptedObject.IsInternalEditing = argValue;
        }

        public bool GetPushECOToAnnotationFile() => AdaptedObject.PushECOToAnnotationFile;

        public void SetPushECOToAnnotationFile(bool argValue)
        {
            AdaptedObject.PushECOToAnnotationFile = argValue;
        }

        /// <summary>
        /// ModificationLevels is indexed by the integer value of the TModificationKind, and
        /// SetModificationLevels writes the same slot.
        /// </summary>
        public Changes.Interfaces.TModificationLevel GetModificationLevels(RT_Workspace.TModificationKind argKind)
        {
            return AdaptedObject.ModificationLevels[(int)argKind];
        }

        public void SetModificationLevels(RT_Workspace.TModificationKind argKind,
            Changes.Interfaces.TModificationLevel argValue)
        {
            AdaptedObject.ModificationLevels[(int)argKind] = argValue;
        }

        public bool GetIsConverting() => AdaptedObject.IsConverting;

        public void SetIsConverting(bool argValue)
        {
            AdaptedObject.IsConverting = argValue;
        }

        public bool GetArchiveProject() => AdaptedObject.ArchiveProject;

        public void SetArchiveProject(bool argValue)
        {
            AdaptedObject.ArchiveProject = argValue;
        }

        public bool GetSeparateFolderForEachOutput() => AdaptedObject.SeparateFolderForEachOutput;

        public void SetSeparateFolderForEachOutput(bool argValue)
        {
            AdaptedObject.SeparateFolderForEachOutput = argValue;
        }

        public bool GetReorderDocumentsOnCompile() => AdaptedObject.ReorderDocumentsOnCompile;

        public void SetReorderDocumentsOnCompile(bool argValue)
        {
            AdaptedObject.ReorderDocumentsOnCompile = argValue;
        }

        public bool GetCrossRefFollowFromMainSettings() => AdaptedObject.CrossRefFollowFromMainSettings;

        public void SetCrossRefFollowFromMainSettings(bool argValue)
        {
            AdaptedObject.CrossRefFollowFromMainSettings = argValue;
        }

        public void SetDDMObjectsCache(bool argUseDebugObjectCache)
        {
            AdaptedObject.SetDDMObjectsCache(argUseDebugObjectCache);
        }

        /// <summary>
        /// Stores argValue without Unnull, unlike most string setters in this class, so a null
        /// reaches TemplateLink unchanged.
        /// </summary>
        public void SetTemplateLink(string argValue)
        {
            AdaptedObject.TemplateLink = argValue;
        }

        public void SetIsConstraintManagerFlowEnabled(bool argValue)
        {
            AdaptedObject.IsConstraintManagerFlowEnabled = argValue;
        }

        public void SetReportSuppressedErrorsInMessages(bool argValue)
        {
            AdaptedObject.ReportSuppressedErrorsInMessages = argValue;
        }

        /// <summary>
        /// Empties the project's FoundLibraries list with FreeAll, then adds argValue's items in
        /// order. argValue must be non-null, because its count is read without a check.
        /// </summary>
        public void SetFoundLibraries(RT_InterfaceListAdapter.IInterfaceListAdapter argValue)
        {
            ConnectiveList lFoundLibraries = AdaptedObject.FoundLibraries;

            lFoundLibraries.FreeAll();

            for (int lIndex = 0, lCount = argValue.GetCount(); lIndex < lCount; lIndex++)
            {
                lFoundLibraries.Add(argValue.Get(lIndex));
            }
        }

        public void SetTemplateLocationPath(string argValue)
        {
            AdaptedObject.TemplateLocationPath = DXP.StringUtils.Unnull(argValue);
        }

        public void SetUserID(string argValue)
        {
            AdaptedObject.UserID = DXP.StringUtils.Unnull(argValue);
        }

        public void SetNameNetsHierarchically(bool argValue)
        {
            AdaptedObject.NameNetsHierarchically = argValue;
        }

        public void SetPowerPortNamesTakePriority(bool argValue)
        {
            AdaptedObject.PowerPortNamesTakePriority = argValue;
        }

        public void SetNewIndexingOfSheetSymbols(bool argValue)
        {
            AdaptedObject.NewIndexingOfSheetSymbols = argValue;
        }

        public void SetFSMCodingStyle(RT_Workspace.TFSMCodingStyle_DropDownList argValue)
        {
            AdaptedObject.FSMCodingStyle = argValue;
        }

        public void SetFSMEncodingStyle(RT_Workspace.TFSMEncodingStyle_DropDownList argValue)
        {
            AdaptedObject.FSMEncodingStyle = argValue;
        }

        public void SetCrossRefSheetStyle(RT_Workspace.TCrossRefSheetStyle argValue)
        {
            AdaptedObject.CrossRefSheetStyle = argValue;
        }

        public void SetCrossRefLocationStyle(RT_Workspace.TCrossRefLocationStyle argValue)
        {
            AdaptedObject.CrossRefLocationStyle = argValue;
        }

        public void SetCrossRefPorts(RT_Workspace.TCrossRefPorts argValue)
        {
            AdaptedObject.CrossRefPorts = argValue;
        }

        public void SetCrossRefCrossSheets(bool argValue)
        {
            AdaptedObject.CrossRefCrossSheets = argValue;
        }

        public void SetCrossRefSheetEntries(bool argValue)
        {
            AdaptedObject.CrossRefSheetEntries = argValue;
        }

        public void SetXNetsSourceDestinationPrefixes(string argValue)
        {
            AdaptedObject.XNetsSourceDestinationPrefixes = DXP.StringUtils.Unnull(argValue);
        }

        public void SetXNetsDiscretesPrefixes(string argValue)
        {
            AdaptedObject.XNetsDiscretesPrefixes = DXP.StringUtils.Unnull(argValue);
        }

        public void SetChannelDesignatorFormat(string argValue)
        {
            AdaptedObject.ChannelDesignatorFormat = DXP.StringUtils.Unnull(argValue);
        }

        public void SetChannelRoomLevelSeperator(string argValue)
        {
            AdaptedObject.ChannelRoomLevelSeperator = DXP.StringUtils.Unnull(argValue);
        }

        public void SetChannelRoomNamingStyle(RT_Workspace.TChannelRoomNamingStyle argValue)
        {
            AdaptedObject.ChannelRoomNamingStyle = argValue;
        }

        public Rt_Schematic.ISch_Lib VariantSchLibrary()
        {
            return AdaptedObject.VariantSchLibrary();
        }

        public string VariantSchLibraryPath()
        {
            return AdaptedObject.VariantSchLibraryPath();
        }

        public void InitVariantSchLibraryIfRequired()
        {
            AdaptedObject.InitVariantSchLibraryIfRequired();
        }

        public string ProjectName() => AdaptedObject.ProjectName;

        public RT_Workspace.IProjectVariant NoVariant() => AdaptedObject.NoVariant;

        public WS_Interfaces.IWSM_IniFileImportExport LibUpdateOptions()
            => AdaptedObject.LibUpdateOptions;

        /// <summary>
        /// A hard cast: a DatabaseUpdateOptions object that does not implement
        /// IWSM_UpdateProjectOptions throws InvalidCastException. LibUpdateOptions, just above, has
        /// no cast.
        /// </summary>
        public WS_Interfaces.IWSM_UpdateProjectOptions DatabaseUpdateOptions()
            => (WS_Interfaces.IWSM_UpdateProjectOptions)AdaptedObject.DatabaseUpdateOptions;

        public string FullPathProjectFolder()
        {
            return AdaptedObject.FullPathProjectFolder();
        }

        public string ManagedProjectLocalPath()
        {
            return AdaptedObject.ManagedProjectLocalPath();
        }

        public WS_Interfaces.IISRClient ISRClient()
        {
            return AdaptedObject.ISRClient;
        }

        /// <summary>
        /// Returns the project's Structure converted to IWSM_ProjectStructure through the usual
        /// ObjectSupports pattern.
        /// </summary>
        public WS_Interfaces.IWSM_ProjectStructure Structure()
        {
            BasicUtils.ObjectSupports(AdaptedObject.Structure, out WS_Interfaces.IWSM_ProjectStructure result);
            
            return result;
        }

        public WS_Interfaces.IProjectDelphiHelper GetDelphiHelper()
        {
            return AdaptedObject.GetDelphiHelper();
        }

        public bool IsProjectModified()
        {
            return AdaptedObject.IsProjectModified();
        }

        public bool IsNeedCommit(bool argCheckUntracked)
        {
            return AdaptedObject.IsNeedCommit(argCheckUntracked);
        }

        public bool IsManagedByCurrentVault()
        {
            return AdaptedObject.IsManagedByCurrentVault();
        }

        public bool IsLocatedByOriginalPath()
        {
            return AdaptedObject.IsLocatedByOriginalPath();
        }

        public bool IsHarnessDesign()
        {
            return AdaptedObject.IsHarnessDesign();
        }

        public bool IsUnderVCS() => AdaptedObject.IsUnderVCS();

        public bool IsConnectedToServer()
        {
            return AdaptedObject.IsConnectedToServer();
        }

        public bool InViewUpdate() => AdaptedObject.InViewUpdate();

        public bool HasExternalVCSRepository()
        {
            return AdaptedObject.HasExternalVCSRepository();
        }

        public bool HasLogicalDocumentOfKind(string argKind)
        {
            return AdaptedObject.HasLogicalDocumentOfKind(argKind);
        }

        public bool HasCompilableDocuments()
        {
            return AdaptedObject.HasCompilableDocuments();
        }

        public bool GetHasWriteAccess()
        {
            return AdaptedObject.GetHasWriteAccess();
        }

        public bool CanAddBOMDocument()
        {
            return AdaptedObject.CanAddBOMDocument();
        }

        /// <summary>
        /// A null or unconvertible document returns false without asking the project.
        /// </summary>
        public bool CanRemoveDocument(WS_Interfaces.IWSM_Document argDocument)
        {
            SourceDocument lDocument = argDocument != null ? argDocument.ToClass<SourceDocument>() : null;

            return lDocument != null && AdaptedObject.CanRemoveDocument(lDocument);
        }

        public bool CanMigrateToInternalVCS()
        {
            return AdaptedObject.CanMigrateToInternalVCS();
        }

        public bool CanSaveToServer() => AdaptedObject.CanSaveToServer;

        public bool CanUpdateFromServer() => AdaptedObject.CanUpdateFromServer;

        public bool CanAddElectronicsSystemDesignDocument() => 
            AdaptedObject.CanAddElectronicsSystemDesignDocument();

        public bool CanAddMbsDocument() => AdaptedObject.CanAddMbsDocument();

        public bool CanAddMbaDocument() => AdaptedObject.CanAddMbaDocument();

        public bool CanAddSchDocument() => AdaptedObject.CanAddSchDocument();

        public bool SupportsOptionsMode(WS_BasicDeclarations.TProjectOptionsMode argMode)
        {
            return AdaptedObject.SupportsOptionsMode(argMode);
        }

        public bool IsSupportedOnlineSynchronization()
        {
            return AdaptedObject.IsSupportedOnlineSynchronization();
        }

        /// <summary>
        /// AllDocuments accepts indexes from 0 to this count minus one. GetAllDocumentsIndex maps a
        /// document back to that index.
        /// </summary>
        public int AllDocumentCount() => AdaptedObject.LogicalDocuments.AllDocumentCount();

        public WS_Interfaces.IWSM_Document AllDocuments(int argIndex)
        {
            BasicUtils.ObjectSupports(AdaptedObject.LogicalDocuments.AllDocuments(argIndex),
                out WS_Interfaces.IWSM_Document result);

            return result;
        }

        /// <summary>
        /// Returns -1 for a null or unconvertible document. Otherwise it returns the document's
        /// index in the all-documents list, which AllDocuments accepts.
        /// </summary>
        public int GetAllDocumentsIndex(WS_Interfaces.IWSM_Document argDocument)
        {
            if (argDocument == null)
            {
                return -1;
            }

            SourceDocument lDocument = argDocument != null ? argDocument.ToClass<SourceDocument>() : null;

            return lDocument != null ? AdaptedObject.LogicalDocuments.IndexOfAllDocuments(lDocument) : -1;
        }

        /// <summary>
        /// Returns String.Empty for a null or unconvertible document instead of asking the project.
        /// </summary>
        public string GeneratedDocumentTargetName(WS_Interfaces.IWSM_Document argDocument)
        {
            if (argDocument == null)
            {
                return String.Empty;
            }

            SourceDocument lDocument = argDocument != null ? argDocument.ToClass<SourceDocument>() : null;
            if (lDocument == null)
            {
                return String.Empty;
            }

            return AdaptedObject.GeneratedDocumentTargetName(lDocument);
        }

        /// <summary>
        /// Returns -1 for a null or unconvertible document. Otherwise it returns the document's
        /// position in GeneratedDocuments, which RemoveGeneratedDocument accepts.
        /// </summary>
        public int GetGeneratedDocumentsIndex(WS_Interfaces.IWSM_Document argDocument)
        {
            if (argDocument == null)
            {
                return -1;
            }

            SourceDocument lDocument = argDocument != null ? argDocument.ToClass<SourceDocument>() : null;

            return lDocument != null ? AdaptedObject.GeneratedDocuments.IndexOf(lDocument) : -1;
        }

        /// <summary>
        /// Deletes by position from the same list that DM_GeneratedDocuments and
        /// DM_GeneratedDocumentCount read.
        /// </summary>
        public void RemoveGeneratedDocument(int argIndex)
        {
            AdaptedObject.GeneratedDocuments.Delete(argIndex);
        }

        public void ClearGeneratedDocuments()
        {
            AdaptedObject.GeneratedDocuments.Clear();
        }

        public WS_Interfaces.IWSM_Document GetImplementationDocumentByIndex(int argIndex)
        {
            BasicUtils.ObjectSupports(AdaptedObject.GetImplementationDocumentByIndex(argIndex),
                out WS_Interfaces.IWSM_Document result);

            return result;
        }

        /// <summary>
        /// A null or unconvertible document is reported as invalid without asking the project.
        /// </summary>
        public bool IsValidImplementationDocument(WS_Interfaces.IWSM_Document argDocument)
        {
            if (argDocument == null)
            {
                return false;
            }

            SourceDocument lDocument = argDocument != null ? argDocument.ToClass<SourceDocument>() : null;

            return lDocument != null && AdaptedObject.IsValidImplementationDocument(lDocument);
        }

        public bool OwnsProject(string argProjectPath) => AdaptedObject.OwnsProject(argProjectPath);

        /// <summary>
        /// Looks the path up in OwnedProjects. OwnedProjectsExchange swaps two positions in that
        /// same list.
        /// </summary>
        public int GetOwnedProjectIndex(string argProjectFullPath) => AdaptedObject.OwnedProjects.IndexOf(argProjectFullPath);

        public void OwnedProjectsExchange(int argSourceIndex, int argTargetIndex) => AdaptedObject.OwnedProjects.Exchange(argSourceIndex, argTargetIndex);

        public void TakeOwnershipOfFreeDocuments()
        {
            AdaptedObject.TakeOwnershipOfFreeDocuments();
        }

        public void UpdateOwnedProjectIfNeeded(string argOldProjectPath, string argNewProjectPath)
        {
            AdaptedObject.UpdateOwnedProjectIfNeeded(argOldProjectPath, argNewProjectPath);
        }

        /// <summary>
        /// ManagedOutputJobs accepts indexes from 0 to this count minus one.
        /// GetManagedOutputJobsList returns the whole list object.
        /// </summary>
        public int ManagedOutputJobCount() => AdaptedObject.ManagedOutputJobs.Count;

        public Rt_RevisionReference.IRevisionReference ManagedOutputJobs(int argIndex)
            => AdaptedObject.ManagedOutputJobs[argIndex];

        public WS_Interfaces.IRevisionReferenceList GetManagedOutputJobsList()
        {
            return AdaptedObject.ManagedOutputJobs;
        }

        /// <summary>
        /// The as-cast stores null when argValue is not a RevisionReferenceList.
        /// </summary>
        public void SetManagedOutputJobsList(WS_Interfaces.IRevisionReferenceList argValue)
        {
            AdaptedObject.ManagedOutputJobs = argValue as RevisionReferenceList;
        }

        public bool ConfirmRemoveManagedOutputJobs(RT_InterfaceListAdapter.IInterfaceListAdapter argRevisionReferences)
        {
            // Calls a static Project method, so the outcome does not depend on this adapter's
            // project.
            return Project.ConfirmRemoveManagedOutputJobs(argRevisionReferences);
        }

        /// <summary>
        /// Finds the document that owns the output job reference, then returns ObjectSupports'
        /// result and sets argDocument through its out parameter.
        /// </summary>
        public bool FindDocumentByManagedOutputJobReference(Rt_RevisionReference.IRevisionReference argRevision,
            out WS_Interfaces.IWSM_Document argDocument)
        {
            AdaptedObject.FindDocumentByManagedOutputJobReference(argRevision, out SourceDocument lDocument);

            return BasicUtils.ObjectSupports(lDocument, out argDocument);
        }

        public int ControlPanelDocumentCount() => AdaptedObject.ControlPanelDocuments.Count;

        /// <summary>
        /// Control panel and missing-file entries are cast to AbstractObject before conversion.
        /// </summary>
        public WS_Interfaces.IWSM_Document ControlPanelDocuments(int argIndex)
        {
            BasicUtils.ObjectSupports((AbstractObject)AdaptedObject.ControlPanelDocuments[argIndex],
                out WS_Interfaces.IWSM_Document result);
            
            return result;
        }

        public int MissingFileCount() => AdaptedObject.MissingFiles.Count;

        public WS_Interfaces.IWSM_Document MissingFiles(int argIndex)
        {
            BasicUtils.ObjectSupports((AbstractObject)AdaptedObject.MissingFiles[argIndex], out WS_Interfaces.IWSM_Document result);
            
            return result;
        }

        public bool InMissingFiles(string argDocumentPath)
        {
            return AdaptedObject.InMissingFiles(argDocumentPath);
        }

        public int GetComparisonOptionsCount() => AdaptedObject.GetComparisonOptionsCount();

        public Comparators.Interfaces.IComparisonOption GetComparisonOptions(int argIndex)
            => AdaptedObject.GetComparisonOptions(argIndex);

        /// <summary>
        /// Looks comparison options up by object id rather than by position, through an overload of
        /// the same project method.
        /// </summary>
        public Comparators.Interfaces.IComparisonOption GetComparisonOptions_ById(
            RT_Workspace.TWorkspaceObjectId argObjectId)
        {
            return AdaptedObject.GetComparisonOptions(argObjectId);
        }

        public void IsProjectConflictPreventionWarningsEnabled()
        {
            AdaptedObject.IsProjectConflictPreventionWarningsEnabled();
        }

        public bool IsEnableConflictNotifications() => AdaptedObject.IsEnableConflictNotifications;

        public void SetProjectConflictPreventionWarningsEnabled(bool argUpdateParameters)
        {
            AdaptedObject.SetProjectConflictPreventionWarningsEnabled(argUpdateParameters);
        }

        public string GetNameForNewDefaultConfiguration()
        {
            return AdaptedObject.GetNameForNewDefaultConfiguration();
        }

        /// <summary>
        /// A null configuration is passed as null. Any other configuration is converted to its
        /// Configuration class.
        /// </summary>
        public bool RemoveConfiguration(WS_Interfaces.IWSM_Configuration argConfiguration)
            => AdaptedObject.RemoveConfiguration(
                argConfiguration != null ? argConfiguration.ToClass<Configuration>() : null);

        public void ReSortConfigurations() => AdaptedObject.Configurations.ReSort();

        public int ProjectDocumentInclMissingCount() => AdaptedObject.LogicalDocuments.ProjectDocumentInclMissingCount;

        public WS_Interfaces.IWSM_Document ProjectDocumentsInclMissing(int argIndex)
        {
            BasicUtils.ObjectSupports(AdaptedObject.LogicalDocuments.ProjectDocumentsInclMissing(argIndex),
                out WS_Interfaces.IWSM_Document result);
            
            return result;
        }

        public bool AcceptObjectKind(RT_Workspace.TWorkspaceObjectId argObjectKind)
        {
            return AdaptedObject.AcceptObjectKind(argObjectKind);
        }

        public bool DocumentKindIsValidToCompile(string argDocumentKind) => AdaptedObject.DocumentKindIsValidToCompile(argDocumentKind);

        public void Compile_UpdatePanelViews()
        {
            AdaptedObject.Compile_UpdatePanelViews();    
        }

        /// <summary>
        /// A null or unconvertible document returns early. Otherwise the project decides whether
        /// that document needs compiling.
        /// </summary>
        public void CompileIfNeeded(WS_Interfaces.IWSM_Document argDocument)
        {
            if (argDocument == null)
            {
                return;
            }

            SourceDocument lDocument = argDocument != null ? argDocument.ToClass<SourceDocument>() : null;

            if (lDocument == null)
            {
                return;
            }

            AdaptedObject.CompileIfNeeded(lDocument);
        }

        /// <summary>
        /// The document mode is forwarded unchanged, and the created document is converted to
        /// IWSM_Document.
        /// </summary>
        public WS_Interfaces.IWSM_Document CreateDocumentFromPath(string argPath,
            WS_BasicDeclarations.TDocumentMode argDocumentMode)
        {
            BasicUtils.ObjectSupports(AdaptedObject.CreateDocumentFromPath(argPath, argDocumentMode),
                out WS_Interfaces.IWSM_Document result);
            
            return result;
        }

        public WS_Interfaces.IWSM_Document AddAsLogicalDocument(string argDocumentPath)
        {
            BasicUtils.ObjectSupports(AdaptedObject.AddAsLogicalDocument(argDocumentPath),
                out WS_Interfaces.IWSM_Document result);
            
            return result;
        }

        public bool ChooseAndAddSourceDocuments() => AdaptedObject.ChooseAndAddSourceDocuments();

        public void AddLogicalDocumentWithAssociatedHarnessFile(WS_Interfaces.IWSM_Document argDocument)
        {
            AdaptedObject.AddLogicalDocumentWithAssociatedHarnessFile(
                argDocument != null ? argDocument.ToClass<SourceDocument>() : null);
        }

        /// <summary>
        /// Returns false for a null or unconvertible document. The remote-storage flag matters only
        /// when the project performs the removal.
        /// </summary>
        public bool RemoveDocument(WS_Interfaces.IWSM_Document argDocument, bool argRemoveFromRemoteStorage)
        {
            if (argDocument == null)
            {
                return false;
            }

            SourceDocument lDocument = argDocument != null ? argDocument.ToClass<SourceDocument>() : null;

            return lDocument != null && AdaptedObject.RemoveDocument(lDocument, argRemoveFromRemoteStorage);
        }

        /// <summary>
        /// Has no separate early return for null, but the conversion check returns false for the
        /// same inputs.
        /// </summary>
        public bool RemoveDocumentAndAssociatedHarnessFile(WS_Interfaces.IWSM_Document argDocument,
            bool argRemoveFromRemoteStorage)
        {
            SourceDocument lDocument = argDocument != null ? argDocument.ToClass<SourceDocument>() : null;

            return lDocument != null &&
                   AdaptedObject.RemoveDocumentAndAssociatedHarnessFile(lDocument, argRemoveFromRemoteStorage);
        }

        public bool ConfirmAndDeleteProjectDocument(WS_Interfaces.IWSM_Document argSourceDocument)
        {
            SourceDocument lDocument = argSourceDocument != null ? argSourceDocument.ToClass<SourceDocument>() : null;

            return lDocument != null && AdaptedObject.ConfirmAndDeleteProjectDocument(lDocument);
        }

        /// <summary>
        /// Resolves each item's full path to the project's SourceDocument and collects the results,
        /// including null when a path is not found. The project then confirms and deletes the whole
        /// list at once. Each item must be an RT_Workspace.IDocument, because the cast is
        /// unchecked.
        /// </summary>
        public bool ConfirmAndDeleteDocumentList(RT_InterfaceListAdapter.IInterfaceListAdapter argSourceDocumentList)
        {
            ConnectiveList lList = new ();

            try
            {
                for (int lIndex = 0, lCount = argSourceDocumentList.GetCount(); lIndex < lCount; lIndex++)
                {
                    SourceDocument lSourceDocument = AdaptedObject.GetDocumentFromPath(
                        ((RT_Workspace.IDocument)argSourceDocumentList.Get(lIndex)).DM_FullPath());
                    
                    lList.Add(lSourceDocument);
                }

                return AdaptedObject.ConfirmAndDeleteDocumentList(lList);
            }
            finally
            {
                lList = null;
            }
        }

        public RT_VCSFileNames.IVcsFileNames GetProjectFileList(bool argVCSFilesOnly, bool argExistentOnly) =>
            AdaptedObject.GetProjectFileList(argVCSFilesOnly, argExistentOnly);

        /// <summary>
        /// An unconvertible document leaves the order unchanged. The move uses the list that counts
        /// missing documents, not LogicalDocuments' plain index.
        /// </summary>
        public void MoveProjectDocumentInclMissing(WS_Interfaces.IWSM_Document argDocument, int argNewIndex)
        {
            SourceDocument lDocument = argDocument != null ? argDocument.ToClass<SourceDocument>() : null;
            if (lDocument != null)
            {
                AdaptedObject.LogicalDocuments.MoveProjectDocumentInclMissing(lDocument, argNewIndex);
            }
        }

        /// <summary>
        /// Broadcasting is turned on and off on the LogicalDocuments list itself, through this pair
        /// of methods.
        /// </summary>
        public void LogicalDocuments_EnableBroadcasting() => AdaptedObject.LogicalDocuments.EnableBroadcasting();

        public void LogicalDocuments_DisableBroadcasting() => AdaptedObject.LogicalDocuments.DisableBroadcasting();

        public void OpenProjectDocuments(bool argSkipConfirm)
        {
            AdaptedObject.OpenProjectDocuments(argSkipConfirm);
        }

        public bool AddSourceDocuments(RT_CommonInterfaces.IStrings argDocumentPaths)
        {
            return AdaptedObject.AddSourceDocuments(argDocumentPaths);
        }

        /// <summary>
        /// These document-category checks share one rule: a null or unconvertible document returns
        /// false without asking the project.
        /// </summary>
        public bool DocumentIsDependency(WS_Interfaces.IWSM_Document argDocument)
        {
            if (argDocument == null)
            {
                return false;
            }

            SourceDocument lDocument = argDocument != null ? argDocument.ToClass<SourceDocument>() : null;
            
            return lDocument != null && AdaptedObject.DocumentIsDependency(lDocument);
        }

        public bool DocumentIsDocumentation(WS_Interfaces.IWSM_Document argDocument)
        {
            if (argDocument == null)
            {
                return false;
            }

            SourceDocument lDocument = argDocument != null ? argDocument.ToClass<SourceDocument>() : null;
         
            return lDocument != null && AdaptedObject.DocumentIsDocumentation(lDocument);
        }

        public bool DocumentIsHeader(WS_Interfaces.IWSM_Document argDocument)
        {
            if (argDocument == null)
            {
                return false;
            }

            SourceDocument lDocument = argDocument != null ? argDocument.ToClass<SourceDocument>() : null;

            return lDocument != null && AdaptedObject.DocumentIsHeader(lDocument);
        }

        public bool DocumentIsMissing(WS_Interfaces.IWSM_Document argDocument)
        {
            if (argDocument == null)
            {
                return false;
            }

            SourceDocument lDocument = argDocument != null ? argDocument.ToClass<SourceDocument>() : null;

            return lDocument != null && AdaptedObject.DocumentIsMissing(lDocument);
        }

        public bool DocumentIsOther(WS_Interfaces.IWSM_Document argDocument)
        {
            if (argDocument == null)
            {
                return false;
            }

            SourceDocument lDocument = argDocument != null ? argDocument.ToClass<SourceDocument>() : null;

            return lDocument != null && AdaptedObject.DocumentIsOther(lDocument);
        }

        public bool DocumentIsSetting(WS_Interfaces.IWSM_Document argDocument)
        {
            if (argDocument == null)
            {
                return false;
            }

            SourceDocument lDocument = argDocument != null ? argDocument.ToClass<SourceDocument>() : null;

            return lDocument != null && AdaptedObject.DocumentIsSetting(lDocument);
        }

        public bool DocumentIsSimulation(WS_Interfaces.IWSM_Document argDocument)
        {
            if (argDocument == null)
            {
                return false;
            }

            SourceDocument lDocument = argDocument != null ? argDocument.ToClass<SourceDocument>() : null;

            return lDocument != null && AdaptedObject.DocumentIsSimulation(lDocument);
        }

        /// <summary>
        /// BeginUpdate and EndUpdate mirror DM_BeginUpdate and DM_EndUpdate, and all four forward
        /// to the same project.
        /// </summary>
        public void BeginUpdate()
        {
            AdaptedObject.BeginUpdate();
        }

        public void EndUpdate()
        {
            AdaptedObject.EndUpdate();
        }

        public void Save()
        {
            AdaptedObject.Save();
        }

        public void CloseProjectTree()
        {
            AdaptedObject.CloseProjectTree();
        }

        public void OnClose()
        {
            AdaptedObject.OnClose();
        }

        public void Shutdown(string argFileName)
        {
            AdaptedObject.Shutdown(argFileName);
        }

        /// <summary>
        /// An unconvertible document is ignored rather than added.
        /// </summary>
        public void LogicalDocuments_AddProjectDocument(WS_Interfaces.IWSM_Document argDocument)
        {
            SourceDocument lDocument = argDocument != null ? argDocument.ToClass<SourceDocument>() : null;
            if (lDocument != null)
            {
                AdaptedObject.LogicalDocuments.AddProjectDocument(lDocument);
            }
        }

        /// <summary>
        /// Copies the adapter's items into a ConnectiveList in the order given, then passes that
        /// list to set the project's document order.
        /// </summary>
        public void LogicalDocuments_SetProjectDocumentOrder(RT_InterfaceListAdapter.IInterfaceListAdapter argList)
        {
            ConnectiveList lList = new ();

            try
            {
                for (int lIndex = 0, lCount = argList.GetCount(); lIndex < lCount; lIndex++)
                {
                    lList.Add(argList.Get(lIndex));
                }

                AdaptedObject.LogicalDocuments.SetProjectDocumentOrder(lList);
            }
            finally
            {
                lList = null;
            }
        }

        /// <summary>
        /// A null missing document is passed as null together with the new path.
        /// </summary>
        public void ReplaceMissingDocument(WS_Interfaces.IWSM_Document argMissingDoc, string argNewDocPath)
        {
            AdaptedObject.ReplaceMissingDocument(
                argMissingDoc != null ? argMissingDoc.ToClass<SourceDocument>() : null, argNewDocPath);
        }

        public WS_Interfaces.IWSM_Document GetDocumentFromPathInclMissing(string argDocumentPath)
        {
            BasicUtils.ObjectSupports(AdaptedObject.GetDocumentFromPathInclMissing(argDocumentPath),
                out WS_Interfaces.IWSM_Document result);

            return result;
        }

        public void DoRemoveSourceDocument(WS_Interfaces.IWSM_Document argSourceDocument, bool argDeleteFile)
        {
            AdaptedObject.DoRemoveSourceDocument(
                argSourceDocument != null ? argSourceDocument.ToClass<SourceDocument>() : null, argDeleteFile);
        }

        public bool DoPushECOToAnnotationFile() => AdaptedObject.DoPushECOToAnnotationFile();

        public void SetDefaultErrorLevels()
        {
            AdaptedObject.SetDefaultErrorLevels();
        }

        public bool CleanUpProjectOptions() => AdaptedObject.CleanUpProjectOptions();

        /// <summary>
        /// A predefined output that does not implement IWSM_PredefinedOutput turns into null
        /// through the as-cast, and null is what reaches FindOrCreateOutputView.
        /// </summary>
        public WS_Interfaces.IWSM_Outputer FindOrCreateOutputView(RT_Workspace.IPredefinedOutput argPredefinedOutput)
        {
            WS_Interfaces.IWSM_PredefinedOutput lPredefinedOutput =
                argPredefinedOutput as WS_Interfaces.IWSM_PredefinedOutput;

            BasicUtils.ObjectSupports(
                AdaptedObject.FindOrCreateOutputView(
                    lPredefinedOutput != null ? lPredefinedOutput.ToClass<PredefinedOutput>() : null),
                out WS_Interfaces.IWSM_Outputer result);
            
            return result;
        }

        public void FreeNotificationService()
        {
            AdaptedObject.FreeNotificationService();
        }

        public void AddDefaultStuff(bool argNewProject)
        {
            AdaptedObject.AddDefaultStuff(argNewProject);
        }

        public void ReportProjectOpenStatistics(string argParameters)
        {
            AdaptedObject.ReportProjectOpenStatistics(argParameters);
        }

        public void ReportConstraintManagerFlowLicense()
        {
            AdaptedObject.ReportConstraintManagerFlowLicense();
        }

        public void CheckProjectGuidDuplicates() => AdaptedObject.CheckProjectGuidDuplicates();

        /// <summary>
        /// A null or unconvertible document returns without printing.
        /// </summary>
        public void Print(WS_Interfaces.IWSM_Document argDocument, WS_BasicDeclarations.TPrintMode argPrintMode)
        {
            if (argDocument == null)
            {
                return;
            }

            SourceDocument lDocument = argDocument != null ? argDocument.ToClass<SourceDocument>() : null;
            
            if (lDocument == null)
            {
                return;
            }

            AdaptedObject.Print(lDocument, argPrintMode);
        }

        public bool GetCrossProbingSuspended() => AdaptedObject.CrossProbingSuspended;

        public string GetHash() => AdaptedObject.GetHash();

        /// <summary>
        /// The output job is chosen by category and converted to IWSM_OutputJob.
        /// </summary>
        public WS_Interfaces.IWSM_OutputJob GetOutputJob(RT_Workspace.TOutputCategory argOutputCategory)
        {
            BasicUtils.ObjectSupports(AdaptedObject.OutputJobs(argOutputCategory),
                out WS_Interfaces.IWSM_OutputJob result);
            
            return result;
        }

        public void BeforeRename()
        {
            AdaptedObject.BeforeRename();
        }

        public void AfterRename()
        {
            AdaptedObject.AfterRename();
        }

        public void Import_FromFile(string argFileName)
        {
            AdaptedObject.Import_FromFile(argFileName);
        }

        public bool Import_FromUser_OutputGroupManagement() =>
            AdaptedObject.Import_FromUser_OutputGroupManagement();

        public bool Import_FromUser_ViewChannels() => AdaptedObject.Import_FromUser_ViewChannels();

        public bool Import_FromUser_ComponentLinking(RT_Workspace.IDocument argDocument)
        {
            return AdaptedObject.Import_FromUser_ComponentLinking(argDocument);
        }

        /// <summary>
        /// argParameters is passed by ref to the project, but this method receives it by value, so
        /// any change the project makes does not reach the caller. The implementation-management
        /// and PCB-library-sync methods behave the same way.
        /// </summary>
        public bool Import_FromUser_VariantManagement(string argParameters)
        {
            return AdaptedObject.Import_FromUser_VariantManagement(ref argParameters);
        }

        public bool Import_FromUser_ParameterManagement() =>
            AdaptedObject.Import_FromUser_ParameterManagement();

        public bool Import_FromUser_ImplementationManagement(string argParameters)
        {
            return AdaptedObject.Import_FromUser_ImplementationManagement(ref argParameters);
        }

        public bool Import_FromUser_FPGAConfigurationManagement() =>
            AdaptedObject.Import_FromUser_FPGAConfigurationManagement();

        public bool Import_FromUser_PCBConfigurationManagement() =>
            AdaptedObject.Import_FromUser_PCBConfigurationManagement();

        public bool Import_FromUser_ItemManager() => AdaptedObject.Import_FromUser_ItemManager();

        public bool Import_FromUser_NoERCManager() => AdaptedObject.Import_FromUser_NoERCManager();

        /// <summary>
        /// The three flags are forwarded in the same order they are received.
        /// </summary>
        public bool Import_FromUser_LibrarySynch(RT_Workspace.IDocument argDocument, bool argSilentMode,
            bool argSelectedPartsOnly, bool argUpdateToLatestRevision)
        {
            return AdaptedObject.Import_FromUser_LibrarySynch(argDocument, argSilentMode, argSelectedPartsOnly,
                argUpdateToLatestRevision);
        }

        public bool Import_FromUser_PCBLibrarySynch(RT_Workspace.IDocument argDocument, bool argWithContext,
            bool argSilentMode)
        {
            return AdaptedObject.Import_FromUser_PCBLibrarySynch(argDocument, argWithContext, argSilentMode);
        }

        public bool Import_FromUser_DatabaseUpdate() => AdaptedObject.Import_FromUser_DatabaseUpdate();

        public bool Import_FromUser_SheetNumber() => AdaptedObject.Import_FromUser_SheetNumber();

        public bool Import_FromUser_PCBLibrarySynchWithoutDialog(RT_Workspace.IDocument argDocument,
            string argTargetFilePath, string argParameters)
        {
            return AdaptedObject.Import_FromUser_PCBLibrarySynchWithoutDialog(argDocument, argTargetFilePath,
                ref argParameters);
        }

        /// <summary>
        /// The options mode is forwarded unchanged. SupportsOptionsMode reports whether the project
        /// accepts a mode.
        /// </summary>
        public bool RunAnnotate(WS_BasicDeclarations.TProjectOptionsMode argMode)
        {
            return AdaptedObject.RunAnnotate(argMode);
        }

        /// <summary>
        /// The enable, activate, size-check and deactivate calls each forward to the project's own
        /// online-synchronization logic.
        /// </summary>
        public bool EnableOnlineSynchronization(bool argUpdateParameters)
        {
            return AdaptedObject.EnableOnlineSynchronization(argUpdateParameters);
        }

        public bool ActivateOnlineSynchronization(string argSubjectGUID)
        {
            return AdaptedObject.ActivateOnlineSynchronization(argSubjectGUID);
        }

        public bool CheckMaxOnlineSynchronizationSize()
        {
            return AdaptedObject.CheckMaxOnlineSynchronizationSize();
        }

        public void DeactivateOnlineSynchronization()
        {
            AdaptedObject.DeactivateOnlineSynchronization();
        }

        /// <summary>
        /// Also called after every board compile, as the first step of DDMAfterCompile.
        /// </summary>
        public void UpdatePhysicalSheets()
        {
            AdaptedObject.UpdatePhysicalSheets();
        }

        public void CheckCanSaveDataToServer()
        {
            AdaptedObject.CheckCanSaveDataToServer();
        }

        public void UpdateDeviceSheetsFromStructure()
        {
            AdaptedObject.UpdateDeviceSheetsFromStructure();
        }

        /// <summary>
        /// ClearDeviceSheetFolders, ClearParameters and ClearSearchPaths empty their lists through
        /// FreeAll.
        /// </summary>
        public void ClearDeviceSheetFolders()
        {
            AdaptedObject.DeviceSheetFolders.FreeAll();
        }

        public void ClearParameters()
        {
            AdaptedObject.Parameters.FreeAll();
        }

        /// <summary>
        /// Returns the TryGetValue result from the column-order store, and argOrder receives the
        /// value it outputs.
        /// </summary>
        public bool GetParameterManagerCustomColumnOrder(string argOrderKey, out string argOrder)
        {
            return AdaptedObject.ParameterManagerCustomColumnOrder.TryGetValue(argOrderKey, out argOrder);
        }

        /// <summary>
        /// Writes through the indexer with argOrderKey as the key.
        /// </summary>
        public void AddParameterManagerCustomColumnOrder(string argOrderKey, string argOrder)
        {
            AdaptedObject.ParameterManagerCustomColumnOrder[argOrderKey] = argOrder;
        }

        public void RemoveParameterManagerCustomColumnOrder(string argOrderKey)
        {
            AdaptedObject.ParameterManagerCustomColumnOrder.Remove(argOrderKey);
        }

        public void AddDefaultSearchPaths()
        {
            AdaptedObject.AddDefaultSearchPaths();
        }

        public void ClearSearchPaths()
        {
            AdaptedObject.SearchPaths.FreeAll();
        }

        /// <summary>
        /// A null search path is added as null. Any other search path is converted to its
        /// SearchPath class first.
        /// </summary>
        public void AddSearchPath(RT_Workspace.ISearchPath argSearchPath)
        {
            AdaptedObject.SearchPaths.Add(argSearchPath != null ? argSearchPath.ToClass<SearchPath>() : null);
        }

        public void ClearDiffPairSuffixes()
        {
            AdaptedObject.DiffPairSuffixes.Clear();
        }

        public void AddDiffPairSuffix(WS_BasicDeclarations.TDiffPairSuffix argDiffPair)
        {
            AdaptedObject.DiffPairSuffixes.Add(argDiffPair);
        }

        /// <summary>
        /// A null output configuration is passed as null. Any other configuration is converted to
        /// OutputConfiguration.
        /// </summary>
        public bool ProjectVariantValidForOutputConfiguration(string argDescription,
            WS_Interfaces.IWSM_Outputer argOutputConfiguration)
        {
            return AdaptedObject.ProjectVariantValidForOutputConfiguration(argDescription,
                argOutputConfiguration != null ? argOutputConfiguration.ToClass<OutputConfiguration>() : null);
        }

        public bool ViolationManager_ContainsViolationsGreaterThanOrEqualToLevel(
            RT_ClientServerInterface.TErrorLevel argErrorLevel)
        {
            return AdaptedObject.ViolationManager.ContainsViolationsGreaterThanOrEqualToLevel(argErrorLevel);
        }

        public void ViolationManager_ExportToMessagesPanel(bool argShowMessagePanel)
        {
            AdaptedObject.ViolationManager.ExportToMessagesPanel();
        }

        /// <summary>
        /// The _WSM lookups return the project's own documents converted to IWSM_Document and never
        /// substitute a board or harness project's document.
        /// </summary>
        public WS_Interfaces.IWSM_Document DM_GetDocumentFromPath_WSM(string argDocumentPath)
        {
            BasicUtils.ObjectSupports(AdaptedObject.GetDocumentFromPath(argDocumentPath),
                out WS_Interfaces.IWSM_Document result);

            return result;
        }

        public WS_Interfaces.IWSM_Document DM_LogicalDocuments_WSM(int argIndex)
        {
            BasicUtils.ObjectSupports(AdaptedObject.LogicalDocuments[argIndex],
                out WS_Interfaces.IWSM_Document result);

            return result;
        }

        public WS_Interfaces.IWSM_Document DM_GetDocumentByDocumentId_WSM(string argDocumentId)
        {
            BasicUtils.ObjectSupports(AdaptedObject.GetDocumentByDocumentId(argDocumentId),
                out WS_Interfaces.IWSM_Document result);

            return result;
        }

        public WS_Interfaces.IWSM_Document DM_GetDocumentFromName_WSM(string argDocumentName)
        {
            BasicUtils.ObjectSupports(AdaptedObject.GetDocumentFromName(argDocumentName),
                out WS_Interfaces.IWSM_Document result);
            
            return result;
        }

        public void SubscribeToNotificationService()
        {
            AdaptedObject.SubscribeToNotificationService();
        }

        public void UnsubscribeFromNotificationService()
        {
            AdaptedObject.UnsubscribeFromNotificationService();
        }

        /// <summary>
        /// Calls the CheckObject guard with an empty string before asking the project.
        /// </summary>
        public bool IsPartOfSolution()
        {
            CheckObject("");

            return AdaptedObject.IsPartOfSolution();
        }

        /// <summary>
        /// The VaultFileless getters and setters from here to the end of the region each forward to
        /// VaultFileless().
        /// </summary>
        public bool GetIsClone() => VaultFileless().GetIsClone();

        public void SetIsClone(bool argValue)
        {
            VaultFileless().SetIsClone(argValue);
        }

        public bool GetIsEditing() => VaultFileless().GetIsEditing();

        public bool GetIsLocked() => VaultFileless().GetIsLocked();

        public bool GetIsModified() => VaultFileless().GetIsModified();

        public void SetIsModified(bool argValue)
        {
            VaultFileless().SetIsModified(argValue);
        }

        public bool GetIsLocalEditsOnly() => VaultFileless().GetIsLocalEditsOnly();

        public string GetItemGUID() => VaultFileless().GetItemGUID();

        public string GetLockGroupGUID() => VaultFileless().GetLockGroupGUID();

        public string GetRevisionGUID() => VaultFileless().GetRevisionGUID();

        public string GetRevisionHRID() => VaultFileless().GetRevisionHRID();

        public string GetVaultGUID() => VaultFileless().GetVaultGUID();

        public string GetVaultHRID() => VaultFileless().GetVaultHRID();

        public string GetContentTypeGUID() => VaultFileless().GetContentTypeGUID();

        public string GetDisplayName() => VaultFileless().GetDisplayName();

        public void Refresh(string argFullPathname)
        {
            VaultFileless().Refresh(argFullPathname);
        }

        public void Reset()
        {
            VaultFileless().Reset();
        }

        public void LinkToItemAndRevision(string argItemGUID, string argRevisionGUID)
        {
            VaultFileless().LinkToItemAndRevision(argItemGUID, argRevisionGUID);
        }

        #endregion

        #region Internal methods

        /// <summary>
        /// Fetches the wrapped object as a Project through GetAdaptedObject each time it is read.
        /// Every forwarding member in the class goes through this property.
        /// </summary>
        private Project AdaptedObject => GetAdaptedObject<Project>();

        /// <summary>
        /// A linear search that compares names with SameStr and returns the first match, or null
        /// when there is none. For example, with parameters named A, B, A, the first A is returned.
        /// DM_GetParameterExist and DM_SetParameter both depend on it.
        /// </summary>
        private Parameter GetParameter(string aName)
        {
            for (int i = 0, j = AdaptedObject.Parameters.Count; i < j; i++)
            {
                if (DXP.StringUtils.
                        SameStr(((Parameter)AdaptedObject.Parameters[i]).Name, aName))
                {
                    return (Parameter)AdaptedObject.Parameters[i];
                }
            }

            return null;
        }
        #endregion
    }
}
