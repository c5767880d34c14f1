/*
 * Manages how documents join a project and how their settings reach the options store. Documents
 * come from three routes: from the workspace's free-documents project, from a new document built
 * from a path, or from the project's own lists. After adding one, the code sets its Project
 * back-reference and notifies the workspace. Project and document options are read and written
 * through IOptionsReader/IOptionsWriter sections with per-key defaults. Admission rules check
 * project kind, product features and the applied configuration, and they may show a dialog.
 * LoadDocuments loads, resets, then compiles and elaborates schematic documents in that order,
 * with the status bar and progress bar restored in a finally block.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;

using DXP;
using Melnotro.Dxp.Classes;
using Melnotro.Dxp.Classes.IniFileHandler;
using ProjectServices.Interfaces;

using MelnotroUtilities;
using EDMS_InterfacesUtilities;
using ProjectServices.CompileStructure;
using Ext_ActiveRoute_Interfaces;
using Ext_ProjectActions_Classes;
using ProjectServices;
using Rt_EDMS;
using Rt_TreeListAdapter;
using RT_ClientServerInterface;
using RT_CommonInterfaces;
using RT_ProductFeatureInterfaces;
using RT_Workspace;
using WS_BasicDeclarations;

using Melnotro.WorkspaceManager.Core;

using static Melnotro.Dxp.Classes.VFSAPI;
using EDMS_UtilitiesInterfaces;

namespace Melnotro.WorkspaceManager.DataModel
{
    partial class Project :
        Connective,
        IVaultFileless,
        INotificationHandler
    {
        /// <summary>
        /// Reads the per-user "is shared" flag for a managed project from the WorkspaceManager
        /// options. A null or empty GUID gives false before any options are read. A missing value
        /// also reads as false.
        /// </summary>
        public static bool GetIsSharedProjectOption(string aManagedProjectGUID)
        {
            if (string.IsNullOrEmpty(aManagedProjectGUID))
                return false;

            string lDirectory = ProjectUtils.GetManagedProjectOptionsSectionName(aManagedProjectGUID);
            // The option key depends on the portal user. With a user GUID of "abc" the key is
            // "IsShared_abc". With no signed-in user it falls back to "LastIsShared". Each user
            // therefore keeps a separate value in the same project section.
            string lCurrentUserGuid = ProjectHelper.GetPortalCurrentUserGUID();
            string lOptionName = string.IsNullOrEmpty(lCurrentUserGuid) ? "LastIsShared" : "IsShared_" + lCurrentUserGuid;

            var optionsReader = DXP.GlobalVars.Client.GetOptionsManager().GetOptionsReader("WorkspaceManager", string.Empty);
            bool isSharedLastSaved = optionsReader.ReadBoolean(lDirectory, lOptionName, argDefault: false);
            return isSharedLastSaved;
        }

        /// <summary>
        /// Returns the path under which a document is stored in the project file. By default this
        /// is relative to the directory of the project file. System and embedded constraint files
        /// are stored by bare file name, so the entry does not depend on where those special
        /// folders are on the machine.
        /// </summary>
        public string GetSavePathForDocument(string documentPath)
        {
            string docPath = PathCompat.GetRelativePath(RtUtils.GetDirectoryName(ProjectFullPath()), documentPath);
            if (BasicUtils.GetDocumentIdFromFullPath(documentPath) == TWorkspaceObjectId.eIdDocumentConstraints)
            {
                // Checks whether the path starts with the embedded-constraint special folder. The
                // length test comes first because Substring would throw on a path shorter than the
                // folder string.
                bool IsEmbeddedConstraintFile(string aDocumentPath)
                {
                    int lEmbeddedConstraintFileFolderLen =
                        DXP.GlobalVars.ClientAPI.SpecialFolder_MelnotroEmbeddedConstraintFiles().Length;
                    if (aDocumentPath.Length < lEmbeddedConstraintFileFolderLen)
                        return false;
                    return StringUtils.SameText(aDocumentPath.Substring(0, lEmbeddedConstraintFileFolderLen),
                        DXP.GlobalVars.ClientAPI.SpecialFolder_MelnotroEmbeddedConstraintFiles());
                }
                
                if (RtUtils.IsSystemConstraintFile(documentPath) || IsEmbeddedConstraintFile(documentPath))
                {
                    // For example, a path inside the embedded constraint folder that ends in
                    // "Default.Constraint" is saved as just "Default.Constraint".
                    docPath = Path.GetFileName(documentPath);
                }
            }

            return docPath;
        }

        /// <summary>
        /// Writes one parameter as Name/Value into a numbered section. Indexes are zero-based but
        /// section numbers are one-based: index1 2 with index2 -1 gives "Parameter3", and index1 2
        /// with index2 0 gives "Parameter3_1". A null parameter writes nothing.
        /// </summary>
        public void Export_ToFileObjectParameter(int index1, int index2, IOptionsWriter iniFile, Parameter parameter)
        {
            if (parameter == null)
                return;

            string lSectionName = "Parameter" + ((index1 + 1).ToString());
            if (index2 != -1)
                lSectionName = lSectionName + "_" + ((index2 + 1).ToString());

            iniFile.WriteString(lSectionName, "Name", parameter.Name);
            iniFile.WriteString(lSectionName, "Value", parameter.Value);
        }

        /// <summary>
        /// Mirrors Export_ToFileObjectParameter, using the same section naming. Every imported
        /// parameter gets the string kind, whatever it was before export. A section with an empty
        /// or absent Name is skipped, so gaps in the numbering add nothing.
        /// </summary>
        public void Import_FromFileObjectParameter(int index1, int index2, IOptionsReader iniFile, Connective targetObject)
        {
            string lSectionName = "Parameter" + ((index1 + 1).ToString());
            if (index2 != -1)
                lSectionName = lSectionName + "_" + ((index2 + 1).ToString());

            string lParamName = StringUtils.Unnull(iniFile.ReadString(lSectionName, "Name", string.Empty));
            string lParamValue = StringUtils.Unnull(iniFile.ReadString(lSectionName, "Value", string.Empty));
            const TParameterKind lParamKind = TParameterKind.eParameterKind_String;

            if (!string.IsNullOrEmpty(lParamName))
                targetObject.AddParameter(lParamName, lParamValue, lParamKind);
        }

        /// <summary>
        /// Searches only the output group for the predefined output's category and returns the
        /// first view whose PredefinedOutput is the same instance. It returns null when there is
        /// none; no view is created here.
        /// </summary>
        public OutputConfiguration FindOrCreateOutputView(PredefinedOutput predefinedOutput)
        {
            OutputGroup lOutputJobs = OutputJobs(predefinedOutput.SetCategory);
            for (int lIndex = 0, lEnd = lOutputJobs.ViewCount; lIndex < lEnd; ++lIndex)
            {
                OutputConfiguration lOutputView = lOutputJobs.Views(lIndex);
                if (lOutputView.PredefinedOutput == predefinedOutput)
                    return lOutputView;
            }

            return null;
        }
        
        /// <summary>
        /// Sends a message to the workspace message manager. When showMessagesPanel is true the
        /// messages view is shown first. Callback process/parameter pairs are passed through
        /// unchanged, and the last argument is always null.
        /// </summary>
        void ShowMessage(bool showMessagesPanel, string messageClass, string messageText,
            string messageSource = "", string messageDocument = "", int imageIndex = 0, bool replaceLastMessageIfSameClass = false,
            string messageCallBackProcess = "", string messageCallBackParameters = "", string messageCallBackProcess2 = "", string messageCallBackParameters2 = "")
        {
            if (showMessagesPanel)
                EDP.GlobalVars.EDPWorkspace.DM_ShowMessageView();
            EDP.GlobalVars.EDPWorkspace.DM_MessagesManager().AddMessage2(messageClass, messageText, messageSource,
                messageDocument, messageCallBackProcess, messageCallBackParameters, imageIndex,
                replaceLastMessageIfSameClass, messageCallBackProcess2, messageCallBackParameters2, null);
        }

        /// <summary>
        /// Matches by full path using SameText over every MissingFiles entry. Each entry is cast to
        /// SourceDocument, so the list is expected to hold only those. DocumentIsMissing, by
        /// contrast, matches by object.
        /// </summary>
        public bool InMissingFiles(string documentPath)
        {
            for (int lIndex = 0, lEnd = MissingFiles.Count; lIndex < lEnd; ++lIndex)
            {
                if (StringUtils.SameText(((SourceDocument)MissingFiles[lIndex]).FullPath, documentPath))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Registers a document that is absent from storage. It returns null when missing-file
        /// management is off, when the path is already known (missing entries included), or when
        /// the document type is not recognised; in that last case an error is shown.
        /// </summary>
        SourceDocument AddAsNotValidInStorageDocument(string docPath)
        {
            if (!EDP.RtUtils.ManageMissingFiles())
                return null;

            if (GetDocumentFromPathInclMissing(docPath) != null)
                return null;

            SourceDocument nullDoc;
            nullDoc = this.CreateDocumentFromPath(docPath, TDocumentMode.eDocumentMode_SourceDocument);

            if (nullDoc == null)
                Utils.ShowError("Unrecognized Document Type", "");
            else
            {
                // The flag is set before the document goes into the not-valid list, so the list
                // never holds an unflagged entry. A PanelUpdate notification then refreshes the
                // project panel.
                nullDoc.IsMissingInStorage = true;
                LogicalDocuments.AddNotValidInStorageDocument(nullDoc);
                nullDoc.Project = this;
                BasicUtils.TheWorkspace.NotifyWorkspace(RT_Workspace.TWorkspaceNotification.PanelUpdate, this);
            }
            return nullDoc;
        }

        /// <summary>
        /// Loads a document's stored settings from one options section. Each key has its own
        /// default, so older files missing keys still load with sensible values: annotation on,
        /// start value 1, order -1, library and database update on.
        /// </summary>
        protected void DoImportFromFileDocument(IOptionsReader iniFile, string sectionId, SourceDocument document)
        {
            string documentIdOption;

            DocumentAnnotationOptions lAnnotationOptions = document.AnnotationOptions;
            lAnnotationOptions.AnnotationEnabled = iniFile.ReadBoolean(sectionId, "AnnotationEnabled", true);
            lAnnotationOptions.AnnotationStartValue = iniFile.ReadInteger(sectionId, "AnnotateStartValue", 1);
            lAnnotationOptions.AnnotationIndexControlEnabled = iniFile.ReadBoolean(sectionId, "AnnotationIndexControlEnabled", false);
            lAnnotationOptions.AnnotationSuffix = StringUtils.Unnull(iniFile.ReadString(sectionId, "AnnotateSuffix", string.Empty));
            string lValue;
            // Scope has three sources in priority order: the named AnnotateScope string, then the
            // boolean AnnotationIgnoreSelected, then All. If the AnnotateScope string matches no
            // entry in the scope string table, the scope keeps whatever value it had before.
            if (iniFile.ValueExists(sectionId, "AnnotateScope"))
            {
                string lScopeString = StringUtils.Unnull(iniFile.ReadString(sectionId, "AnnotateScope", BasicDeclarations.DocAnnotationScopeStrings[0]));
                // The loop walks the enum from its first value to NewOnly and uses each value as
                // an index into DocAnnotationScopeStrings. The table order must therefore match
                // the enum order.
                for (TDocAnnotationScope lAnnotationScope = TDocAnnotationScope.eDocAnnotationScope_All; lAnnotationScope <= TDocAnnotationScope.NewOnly; ++lAnnotationScope)
                {
                    if (StringUtils.SameText(lScopeString,
                        BasicDeclarations.DocAnnotationScopeStrings[(int)lAnnotationScope]))
                    {
                        lAnnotationOptions.AnnotationScope = lAnnotationScope;
                        break;
                    }
                }
            }
            else if (iniFile.ValueExists(sectionId, "AnnotationIgnoreSelected"))
            {
                if (iniFile.ReadBoolean(sectionId, "AnnotationIgnoreSelected", false))
                    lAnnotationOptions.AnnotationScope = TDocAnnotationScope.eDocAnnotationScope_IgnoreSelected;
                else
                    lAnnotationOptions.AnnotationScope = TDocAnnotationScope.eDocAnnotationScope_All;
            }
            else
                lAnnotationOptions.AnnotationScope = TDocAnnotationScope.eDocAnnotationScope_All;
            lAnnotationOptions.AnnotationOrder = iniFile.ReadInteger(sectionId, "AnnotateOrder", -1);
            document.DoLibraryUpdate = iniFile.ReadBoolean(sectionId, "DoLibraryUpdate", true);
            document.DoDatabaseUpdate = iniFile.ReadBoolean(sectionId, "DoDatabaseUpdate", true);
            document.ClassGenerationOptions.CompClassAutoEnabled = iniFile.ReadBoolean(sectionId, "ClassGenCCAutoEnabled", true);
            document.ClassGenerationOptions.CompClassAutoRoomEnabled = iniFile.ReadBoolean(sectionId, "ClassGenCCAutoRoomEnabled", false);
            document.ClassGenerationOptions.GenerateClassCluster = iniFile.ReadBoolean(sectionId, "GenerateClassCluster", false);

            lValue = StringUtils.Unnull(iniFile.ReadString(sectionId, "ClassGenNCAutoScope", BasicDeclarations.DocAutoNetClassScopeStrings[0]));
            // Unlike the annotation scope, this match uses case-sensitive string.Equals. A value
            // that differs only in case, or matches nothing, leaves NetClassAutoScope unchanged.
            for (TDocAutoNetClassScope lNetClassAutoScope = TDocAutoNetClassScope.eDocAutoNetClassScope_None; lNetClassAutoScope <= TDocAutoNetClassScope.eDocAutoNetClassScope_LocalOnly; ++lNetClassAutoScope)
            {
                if (string.Equals(lValue, BasicDeclarations.DocAutoNetClassScopeStrings[(int)lNetClassAutoScope]))
                {
                    document.ClassGenerationOptions.NetClassAutoScope = lNetClassAutoScope;
                    break;
                }
            }

            document.ItemRevisionGUID = StringUtils.Unnull(iniFile.ReadString(sectionId, "DItemRevisionGUID", string.Empty));

            // The document's current ID is the default, so a section without DocumentUniqueId
            // re-applies the existing ID.
            documentIdOption = StringUtils.Unnull(iniFile.ReadString(sectionId, "DocumentUniqueId", document.DocumentID));
            if (!String.IsNullOrEmpty(documentIdOption))
            {
                // When the stored ID is rejected, a fresh unique ID is generated from the document
                // kind and full path, so the document never keeps the rejected value.
                if (!document.TrySetDocumentID(documentIdOption))
                {
                    // documentIDOption is guaranteed to not be null or empty above, but we need to tell the compiler it's not null or empty:
#pragma warning disable 8604 // Possible null reference argument.
                    documentIdOption = LogicalDocuments.GenerateUniqueDocumentID(document.DocumentKind(), document.FullPath);
#pragma warning restore 8604
                    document.TrySetDocumentID(documentIdOption);
                }
            }
            document.OriginalDocumentHash = StringUtils.Unnull(iniFile.ReadString(sectionId, "OriginalDocumentHash", string.Empty));
        }

        public SourceDocument AddAsGeneratedDocument(string documentPath)
        {
            // Returns an existing document at this path as is, so repeated calls do not add
            // duplicates. Configuration projects take no generated documents and get null.
            SourceDocument resultDocument = GetDocumentFromPath(documentPath);
            if (resultDocument != null)
                return resultDocument;

            if (ObjectKind == TWorkspaceObjectId.eIdConfiguration)
                return null;

            SourceDocument docFromFreeList;
            // A document already open as a free document is moved out of the free-documents
            // project into GeneratedDocuments rather than being recreated. This keeps the same
            // object alive.
            docFromFreeList = BasicUtils.TheWorkspace.FreeDocumentsProject.GetDocumentFromPath(documentPath);
            if (docFromFreeList != null)
            {
                BasicUtils.TheWorkspace.FreeDocumentsProject.RemoveDocument(docFromFreeList, true);
                this.GeneratedDocuments.Add(docFromFreeList);
                docFromFreeList.Project = this;
                BasicUtils.TheWorkspace.NotifyWorkspace(RT_Workspace.TWorkspaceNotification.DocumentChanged, null);
                return docFromFreeList;
            }

            // Otherwise a new document is created in output mode and added to GeneratedDocuments.
            // It may be null if the type is unrecognised, and PanelUpdate is raised in either
            // case.
            SourceDocument result = AddDocumentFromPath(documentPath, TDocumentMode.eDocumentMode_Output, GeneratedDocuments);
            BasicUtils.TheWorkspace.NotifyWorkspace(RT_Workspace.TWorkspaceNotification.PanelUpdate, this);
            return result;
        }

        public void AddDeviceSheetFolder(string folderPath, bool includeSubFolders, bool inFileLoad = false)
        {
            // Folder paths are compared with a trailing backslash added to both sides, so
            // "C:\Sheets" and "C:\Sheets\" count as the same folder.
            for (int lIndex = 0, lEnd = DeviceSheetFolders.Count; lIndex < lEnd; ++lIndex)
            {
                var lDeviceSheetFolder = (DeviceSheetFolder)DeviceSheetFolders[lIndex];
                if (StringUtils.SameText(RtUtils.AddSlash(folderPath, '\\'), RtUtils.AddSlash(lDeviceSheetFolder.RawFolderPath, '\\')))
                {
                    // For a folder that is already listed, only IncludeSubFolders is updated, and
                    // the project is not marked modified.
                    lDeviceSheetFolder.IncludeSubFolders = includeSubFolders;
                    return;
                }
            }

            DeviceSheetFolders.Add(new DeviceSheetFolder(this, folderPath, includeSubFolders));
            // During file load the project is not marked modified, so reading a project does not
            // make it look changed.
            if (!inFileLoad)
                SetModified();
        }

        /// <summary>
        /// Finds an external parameter only when both section and name match by SameText. It
        /// returns the first match or null.
        /// </summary>
        ExternalParameter FindExternalParameter(string aSection, string aName)
        {
            for (int lIndex = 0, lEnd = ExternalParameters.Count; lIndex < lEnd; ++lIndex)
            {
                var lExternalParameter = (ExternalParameter)ExternalParameters[lIndex];
                if (StringUtils.SameText(lExternalParameter.Section, aSection) &&
                    StringUtils.SameText(lExternalParameter.Name, aName))
                    return lExternalParameter;
            }
            return null;
        }

        /// <summary>
        /// Normalises a relative path and stores it as empty when it equals the default. Because
        /// empty means "use the default", the default is rebuilt from the current project file name
        /// each time.
        /// </summary>
        string CleanRelativePathOrBlankIfDefault(string aRelPath, string aRelPathDefault)
        {
            string lRetVal = CleanRelativePath(aRelPath);

            if (StringUtils.SameText(lRetVal, aRelPathDefault))
                lRetVal = string.Empty;

            return lRetVal;
        }

        /// <summary>
        /// Expands against the project folder and then makes the path relative again. The round
        /// trip brings equivalent spellings of a path to one form before they are compared or
        /// stored.
        /// </summary>
        public string CleanRelativePath(string aRelativePath)
        {
            string lOutPath1 = VFS_ExpandRelativePath(FullPathProjectFolder(), aRelativePath);
            string lOutPath2 = VFS_ExtractRelativePath(FullPathProjectFolder(), lOutPath1);

            return lOutPath2;
        }

        protected string RelativeOutputPathDefault()
        {
            // The default output folder name is "Project Outputs for " followed by the project
            // file name, its extension changed with a null argument, and trimmed.
            return "Project Outputs for " + VFS_ChangeFileExt(ProjectFileName(), null).Trim();
        }

        protected string RelativeLogFolderPathDefault()
        {
            return "Project Logs for " + VFS_ChangeFileExt(ProjectFileName(), null).Trim();
        }

        /// <summary>
        /// Shared creation step for the add methods. On an unrecognised type it shows an error and
        /// returns null without touching the list. Otherwise it appends the document to the given
        /// list and sets its owning project.
        /// </summary>
        SourceDocument AddDocumentFromPath(string path, TDocumentMode documentMode, ConnectiveList documentList)
        {
            SourceDocument retDoc = this.CreateDocumentFromPath(path, documentMode);

            if (retDoc == null)
                Utils.ShowError("Unrecognized Document Type", "");
            else
            {
                documentList.Add(retDoc);
                retDoc.Project = this;
            }
            return retDoc;
        }

        public virtual void Compile_UpdatePanelViews()
        {
            // The message list is brought to the front only when compiling-stage errors exist. A
            // clean compile leaves the panel layout as it was.
            if (ErrorsFound())
                WorkspaceUtils.BringPanelToFront(ProjectAdapter(), TPanelKind.ePanel_MessageList, false);
        }

        public bool ErrorsFound()
        {
            // True when the violation manager holds at least one error-level or fatal violation
            // from the compiling stage. Warnings and other stages are not counted.
            return (this.ViolationManager.CountErrorsBy_CompilationStageAndLevel(TCompilationStage.eCompilationStage_Compiling, TErrorLevel.eErrorLevelError) +
             this.ViolationManager.CountErrorsBy_CompilationStageAndLevel(TCompilationStage.eCompilationStage_Compiling, TErrorLevel.eErrorLevelFatal) +
             this.ViolationManager.CountErrorsBy_CompilationStageAndLevel(TCompilationStage.eCompilationStage_Compiling, TErrorLevel.eErrorLevelError) +
             this.ViolationManager.CountErrorsBy_CompilationStageAndLevel(TCompilationStage.eCompilationStage_Compiling, TErrorLevel.eErrorLevelFatal)) > 0;
        }

        public string OutputPath
        {
            get => GetOutputPath();
            set => SetOutputPath(value);
        }

        protected virtual string GetOutputPath()
        {
            // An empty RelativeOutputPath means the default folder under the project folder. Any
            // other value is expanded relative to the project folder.
            if (string.IsNullOrEmpty(RelativeOutputPath))
                return Path.Combine(FullPathProjectFolder(), RelativeOutputPathDefault());
            else
                return VFS_ExpandRelativePath(FullPathProjectFolder(), RelativeOutputPath);
        }

        protected virtual void SetOutputPath(string value)
        {
            // The setter turns an absolute path into a project-relative one. A path equal to the
            // default is stored as empty, so the getter keeps following renames of the project
            // file.
            string lRelPath = VFS_ExtractRelativePath(FullPathProjectFolder(), value);
            RelativeOutputPath = CleanRelativePathOrBlankIfDefault(lRelPath, RelativeOutputPathDefault());
        }

        protected virtual string GetDefaultOutputJobPath()
        {
            return EDP.GlobalVars.EDPWorkspace.DM_Preferences().GetDefaultOutputJobPath();
        }

        public virtual bool AcceptObjectKind(TWorkspaceObjectId aObjectKind)
        {
            // Verilog documents and plain source-document kinds are refused; every other object
            // kind is accepted here.
            return aObjectKind != TWorkspaceObjectId.eIdDocumentVERILOG && aObjectKind != TWorkspaceObjectId.eIdSourceDocument;
        }

        public virtual bool AddSourceDocuments(IStrings aDocumentPaths)
        {
            // Records the user's answer to the device-sheet question. It is asked at most once per
            // call and then applies to every path in the batch.
            bool bOverwriteInScope = false;

            // Test for device sheets and ensure they aren't added to the scope inadvertantly
            for (int lIndex = 0, lEnd = aDocumentPaths.GetCount(); lIndex < lEnd; ++lIndex)
            {
                // A path counts as a device sheet when the device sheet manager resolves its file
                // name, without extension, back to exactly this path. With no manager, an empty
                // string is compared, which matches no path.
                if (StringUtils.SameText(EDP.Utils.GetDeviceSheetManager()?.FindDeviceSheetPath(Path.ChangeExtension(Path.GetFileName(aDocumentPaths.GetItem(lIndex)), null)) ?? string.Empty, aDocumentPaths.GetItem(lIndex)))
                {
                    bOverwriteInScope = Utils.ConfirmNoYesWithCaptionExclamation("Add Documents", "Some Device Sheets Have Been Selected\nDo you wish to add them?");
                    break;
                }
            }

            // For each path the order is: skip empty paths, skip device sheets unless confirmed,
            // and reject unsupported kinds. Then a new document is added, or an existing device
            // sheet is re-added. The first refusal returns false and leaves later paths
            // unprocessed, while earlier additions stay.
            for (int lIndex = 0, lEnd = aDocumentPaths.GetCount(); lIndex < lEnd; ++lIndex)
            {
                string lPath = aDocumentPaths.GetItem(lIndex);
                if (!String.IsNullOrEmpty(lPath))
                {
                    // Check if this document is a device sheet
                    string lDeviceSheetPath = EDP.Utils.GetDeviceSheetManager()?.FindDeviceSheetPath(Path.ChangeExtension(Path.GetFileName(aDocumentPaths.GetItem(lIndex)), null)) ?? string.Empty;

                    if (bOverwriteInScope || !StringUtils.SameText(lDeviceSheetPath, lPath))
                    {
                        string lDocKind = DXP.GlobalVars.Client.GetDocumentKindFromDocumentPath(lPath);
                        if (string.Equals(lDocKind, "OUTPUTJOB") && !CanAddOutputJobs())
                            return false;

                        if (!SupportsDocumentKind(lDocKind))
                        {
                            Utils.ShowError("Document is not supported by current project type.", "");
                            return false;
                        }
                        // A document that is already in the project is not added again. Only a
                        // device sheet that is already present takes the re-add branch below.
                        if (GetDocumentFromPath(lPath) == null)
                        {
                            // We need to check all document concepts and decline new, if that is the case (like no more configurations exist)
                            if (CanAddDocKind(lDocKind))
                            {
                                // The modified flag is set and the cDocumentChanged broadcast sent
                                // only when the add succeeded.
                                if (AddAsLogicalDocument(lPath) != null)
                                {
                                    SetModified();
                                    DXP.GlobalVars.Client.BroadcastNotification(
                                        new DocumentNotification(
                                            RT_ClientServerInterface.Consts.cDocumentChanged, ServerDocument(), lPath, Adapter
                                        )
                                    );
                                }
                            }
                        }
                        else if (StringUtils.SameText(lDeviceSheetPath, lPath))
                        {
                            // Removing and then re-adding the existing device sheet rebuilds its
                            // associated harness file entry along with the document.
                            SourceDocument lDoc = GetDocumentFromPath(lPath);

                            RemoveDocumentAndAssociatedHarnessFile(lDoc, true);
                            AddLogicalDocumentWithAssociatedHarnessFile(lDoc);

                            SetModified();
                            DXP.GlobalVars.Client.BroadcastNotification(
                                new DocumentNotification(
                                    RT_ClientServerInterface.Consts.cDocumentChanged, ServerDocument(), lPath, Adapter
                                )
                            );
                        }

                        // Are we adding the document to the current project? Then let's focus this project!
                        SourceDocument lDocument = BasicUtils.TheWorkspace.GetDocumentFromPath(lPath, false);
                        // Switches the current project only when the document found in the
                        // workspace is the one in focus.
                        if (lDocument != null && lDocument == BasicUtils.TheWorkspace.CurrentDocument())
                        {
                            BasicUtils.TheWorkspace.CurrentProject = this;
                        }
                    }
                }
            }
            return true;
        }

        public virtual void RemoveSourceDocument(string fileName)
        {
            SourceDocument doc = GetDocumentFromPath(fileName);
            if (doc != null) DoRemoveSourceDocument(doc, false);
        }

        bool CanAddOutputJobs()
        {
            IDMS_ConfigurationManager lVariantConfigManager;
            // Output jobs are refused only when a configuration manager exists, a configuration is
            // applied, it supplies at least one output job, and it is not the default
            // configuration. In all other cases they are allowed. On refusal a warning is shown.
            if (EDP.RtEdmsUtils.TryGetConfigurationManager(out lVariantConfigManager))
            {
                if (lVariantConfigManager.Configuration() != null)
                {
                    if (lVariantConfigManager.ConfigurationOutJobCount() != 0)
                    {
                        if (!lVariantConfigManager.IsDefaultConfiguration())
                        {
                            Utils.ShowWarning(
                                "Output Jobs are being managed by the applied environment configuration. Existing Output Job files cannot be added to the project.","");
                            return false;
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// At most one BOM document per project, and none in a configuration project. The MBS and
        /// MBA checks below follow the same one-per-project rule for their kinds.
        /// </summary>
        public bool CanAddBOMDocument()
        {
            return ObjectKind != TWorkspaceObjectId.eIdConfiguration &&
                   LogicalDocumentKinds().IndexOf("BOM") < 0;
        }

        public bool CanAddMbsDocument()
        {
            return ObjectKind != TWorkspaceObjectId.eIdConfiguration && LogicalDocumentKinds().IndexOf("SdDoc") < 0;
        }

        public bool CanAddMbaDocument() 
        {
            return ObjectKind != TWorkspaceObjectId.eIdConfiguration && LogicalDocumentKinds().IndexOf("MultiBoardAssembly") < 0;
        }

        public bool CanAddDocKind(string aDocKind)
        {
            // Kinds without a branch here are always allowed. Each listed kind is gated by a
            // product feature, and some also by the project's own limits.
            IDocumentKindsFeatures lDocumentKindsFeatures = EDP.GlobalVars.ProductFeatures.GetWSMFeatures().GetDocumentKindsFeatures();

            if (StringUtils.SameText(aDocKind, "OUTPUTJOB"))
            {
                if (!lDocumentKindsFeatures.OutputJob() || !CanAddOutputJobs())
                    return false;
            }
            else if (StringUtils.SameText(aDocKind, "BOM"))
            {
                if (!lDocumentKindsFeatures.ActiveBOM() || !CanAddBOMDocument())
                    return false;
            }
            else if (StringUtils.SameText(aDocKind, "SdDoc"))
            {
                if (!EDP.GlobalVars.ProductFeatures.GetSystemFeatures().IsSystemLevelDesign() || !CanAddMbsDocument())
                    return false;
            }
            else if (StringUtils.SameText(aDocKind, "MultiBoardAssembly"))
            {
                if (!EDP.GlobalVars.ProductFeatures.GetSystemFeatures().IsSystemLevelDesign() || !CanAddMbaDocument())
                    return false;
            }
            else if (StringUtils.SameText(aDocKind, "DATABASELINK"))
            {
                if (!lDocumentKindsFeatures.DatabaseLinkFile())
                    return false;
            }
            else if (StringUtils.SameText(aDocKind, "PVLIB"))
            {
                if (!lDocumentKindsFeatures.PadViaLibrary())
                    return false;
            }
            else if (StringUtils.SameText(aDocKind, "DATABASELIB"))
            {
                if (!lDocumentKindsFeatures.DatabaseLibrary())
                    return false;
            }
            else if (StringUtils.SameText(aDocKind, "SVNDATABASELIB"))
            {
                if (!lDocumentKindsFeatures.SVNDatabaseLibrary())
                    return false;
            }
            else if (StringUtils.SameText(aDocKind, "PCB3DLIB"))
            {
                if (!lDocumentKindsFeatures.PCB3DLibrary())
                    return false;
            }
            else if (StringUtils.SameText(aDocKind, "PcbDrawing") ||
                     StringUtils.SameText(aDocKind, "DraftsmanDocumentTemplate") ||
                     StringUtils.SameText(aDocKind, "DraftsmanSheetTemplate"))
            {
                if (!lDocumentKindsFeatures.Draftsman())
                    return false;
            }
            else if (StringUtils.SameText(aDocKind, "SCHLIB") ||
                     StringUtils.SameText(aDocKind, "PCBLIB") || 
                     StringUtils.SameText(aDocKind, "INTLIBRARY") ||
                     StringUtils.SameText(aDocKind, "INTEGRATEDLIBRARY"))
            {
                if (!lDocumentKindsFeatures.ProjectLibraries())
                    return false;
            }
            else if (StringUtils.SameText(aDocKind, "PCB") ||
                     StringUtils.SameText(aDocKind, "CSPCB") ||
                     StringUtils.SameText(aDocKind, "CMPCB"))
            {
                // Only the product's default PCB kind is accepted. If the default is "PCB", adding
                // "CSPCB" or "CMPCB" returns false.
                if (!StringUtils.SameText(aDocKind, lDocumentKindsFeatures.DefaultDocKind_PCB()))
                    return false;
            }

            return true;
        }

        public IEDMS_Vault Vault()
        {
            // Null when the project has no VaultGUID or when no vault manager is available.
            if (!string.IsNullOrEmpty(VaultGUID))
                return EDP.Utils.GetVaultManager()?.GetInstalledVaultByGUID(VaultGUID);
            return null;
        }

        public static bool IsRequiredProjectFile(string aProjectPath, string aVaultGUID, string aManagedProjectGUID)
        {
            // Checks whether a project file on disk belongs to the given managed project. An empty
            // vault GUID acts as a wildcard, but the managed project GUID must always match.
            if (!File.Exists(aProjectPath))
                return false;

            // Is it an already loaded project!?
            Project lLoadedProject = BasicUtils.TheWorkspace.GetProjectFromPath(aProjectPath);
            // A loaded project is checked through its in-memory GUIDs, which may be newer than the
            // file on disk.
            if (lLoadedProject != null)
            {
                return (string.IsNullOrEmpty(aVaultGUID) || StringUtils.SameText(lLoadedProject.VaultGUID, aVaultGUID)) &&
                   StringUtils.SameText(lLoadedProject.ManagedProjectGUID, aManagedProjectGUID);
            }

            // It is an unloaded document!? Let's attempt to read the GUIDs from the ini file
            IOptionsReader lIniFile = OptionsManager.Instance.GetOptionsReader_FromIniFile(aProjectPath);
            // An unloaded project is checked by reading the GUIDs straight from its ini file under
            // the primary section. Missing keys read as empty strings.
            string lProjectVaultGUID = lIniFile.ReadString(PrimaryFileId, "VaultGUID", string.Empty);
            string lProjectManagedProjectGUID = lIniFile.ReadString(PrimaryFileId, "ManagedProjectGUID", string.Empty);
            return (string.IsNullOrEmpty(aVaultGUID) || StringUtils.SameText(lProjectVaultGUID, aVaultGUID)) &&
                StringUtils.SameText(lProjectManagedProjectGUID, aManagedProjectGUID);
        }

        public SourceDocument AddAsSubManagedProject(string aDocumentPath, string aVaultGUID, string aManagedProjectGUID,
            string aRevisionGUID, string aProjectName, string aVaultURL, string aVaultName)
        {
            if (GetDocumentFromPath(aDocumentPath) != null)
                return null;

            // Returns null when the path is already in the project. Otherwise it builds a
            // system-design project document that records the managed project's vault and revision
            // details.
            var lNewDocument = new DocumentSystemDesign_Project(this, aDocumentPath);
            lNewDocument.DocumentMode = TDocumentMode.eDocumentMode_SourceDocument;
            lNewDocument.ManagedProjectGUID = aManagedProjectGUID;
            lNewDocument.VaultGUID = aVaultGUID;
            lNewDocument.RevisionGUID = aRevisionGUID;
            lNewDocument.ProjectName = aProjectName;
            lNewDocument.VaultURL = aVaultURL;
            lNewDocument.VaultName = aVaultName;

            // LocalPath is the same document path. The document then goes into the logical
            // documents as a project document and gets its owner before the panel is refreshed.
            lNewDocument.LocalPath = aDocumentPath;
            LogicalDocuments.AddProjectDocument(lNewDocument);
            lNewDocument.Project = this;
            BasicUtils.TheWorkspace.NotifyWorkspace(RT_Workspace.TWorkspaceNotification.PanelUpdate, this);
            return lNewDocument;
        }

        public bool InProjectCompile()
        {
            return Structure.BuildStructure;
        }

        public HarnessDefinition GetHarnessDefinition_ByType(string aType)
        {
            return fHarnessDefinitions.HarnessDefinition_ByType(aType);
        }

        string GetRelativeOutputPath_WithDefault()
        {
            string lRetVal = RelativeOutputPath;
            if (string.IsNullOrEmpty(lRetVal))
                lRetVal = RelativeOutputPathDefault();
            return lRetVal;
        }

        public string RelativeOutputPath_WithDefault => GetRelativeOutputPath_WithDefault();

        public SourceDocument GetPrimaryImplementationDocument()
        {
            // VHDL documents take priority: the first one is returned even if another document
            // comes earlier in the list. Only when there is none does the first document passing
            // IsValidImplementationDocument win. Null means neither exists.
            for (int lIndex = 0, lEnd = LogicalDocuments.Count; lIndex < lEnd; ++lIndex)
            {
                var lDocument = LogicalDocuments[lIndex];
                if (lDocument.ObjectKind == TWorkspaceObjectId.eIdDocumentVHDL)
                    return lDocument;
            }

            for (int lIndex = 0, lEnd = LogicalDocuments.Count; lIndex < lEnd; ++lIndex)
            {
                var lDocument = LogicalDocuments[lIndex];
                if (IsValidImplementationDocument(lDocument))
                    return lDocument;
            }

            return null;
        }

        public SourceDocument FocusedDocument()
        {
            return BasicUtils.TheWorkspace?.CurrentDocument();
        }

        public void LoadDocuments(bool scrapCompileSchematics = false)
        {
            // Only schematic-based documents are collected. The list capacity is set to the
            // logical document count because at most that many can qualify.
            List<SourceDocument> lSDs = new List<SourceDocument>();
            lSDs.Capacity = LogicalDocuments.DocumentCount;

            for (int lIndex = 0, lEnd = LogicalDocuments.DocumentCount; lIndex < lEnd; ++lIndex)
            {
                SourceDocument lDoc = LogicalDocuments.Documents(lIndex);

                if (lDoc is DocumentBaseSCH)
                    lSDs.Add(lDoc);
            }

            // The status push and progress init are undone in the finally block, so an exception
            // while loading or compiling still restores the status bar.
            DXP.Utils.StatusBarPushStatus();
            DXP.Utils.PercentInitMT("Loading documents...", lSDs.Count);

            try
            {
                int lIndex, lEnd;

                // Load the documents

                for (lIndex = 0, lEnd = lSDs.Count; lIndex < lEnd; ++lIndex)
                {
                    SourceDocument lDoc = lSDs[lIndex];
                    // Already loaded documents are not reloaded.
                    if (!lDoc.DocumentIsLoaded())
                        lDoc.LoadDocument();
                }

                IClientAPI_AgileInterface lClientAPIAgile = DXP.GlobalVars.ClientAPIAgile;
                // Pumps pending client messages until the queue is empty, yielding the thread
                // between messages. This lets work triggered by loading finish before documents
                // are reset and compiled.
                while (lClientAPIAgile.ProcessMessage())
                {
                    Thread.Sleep(0);
                }

                // Every document is reset before any compile starts. Compilation therefore never
                // sees a document still holding state from an earlier compile.
                for (int index = 0, end = lSDs.Count; index < end; ++index)
                {
                    lSDs[index].Reset();
                }

                // Each document is compiled and then elaborated in smart mode. The same delegate
                // serves both the parallel and the sequential path, so the per-document steps are
                // identical.
                Action<int> compileAndElaborate = delegate(int index)
                {
                    SourceDocument lDoc = lSDs[index];
                    lDoc.Compile();
                    lDoc.Elaborate(TCompileMode.eCompile_Smart);
                };
                
                if (UseMultiThreadedCompilation())
                {
                    ParallelForLoop(0, lSDs.Count - 1, delegate (int index)
                    {
                        compileAndElaborate(index);
                    });
                }
                else
                {
                    for (int index = 0, end = lSDs.Count; index < end; ++index)
                    {
                        compileAndElaborate(index);
                    }                    
                }
                
            }
            finally
            {
                DXP.Utils.PercentFinishMT();
                DXP.Utils.StatusBarPopStatus();
            }

            // After compiling, and outside the progress scope, SCH documents seen through the
            // project adapter can have their compiled data scrapped.
            if (scrapCompileSchematics)
            {
                for (int index = 0, end = ProjectAdapter().DM_LogicalDocumentCount(); index < end; ++index)
                {
                    IDocument lDoc = ProjectAdapter().DM_LogicalDocuments(index);
                    if (StringUtils.SameText(lDoc.DM_DocumentKind(), "SCH"))
                        lDoc.DM_ScrapCompile(false);
                }
            }
        }

        public override void Export_ToListView(ITree listView)
        {
            base.Export_ToListView(listView);

            BasicUtils.AddListViewParameter(listView, "Project Name", ProjectFileName(), string.Empty);
            BasicUtils.AddListViewParameter(listView, "SourceDocument Count", LogicalDocuments.Count.ToString(), string.Empty);
        }

        public INavigationHighlighter NavigationHighlighter()
        {
            // Created on first use and cached in the field, so later calls return the same
            // highlighter. The IProject view of this project is passed to the factory resolved
            // from the IoC container.
            if (fNavigationHighlighter == null)
            {
                BasicUtils.ObjectSupports(this, out IProject projectService);
                fNavigationHighlighter = CreateNavigationHighlighter(projectService);
            }
            return fNavigationHighlighter;
        }

        private INavigationHighlighter CreateNavigationHighlighter(IProject aProject)
        {
            IProjectServiceFactory projectServiceFactory = IoCProvider.Resolve<IProjectServiceFactory>();
            return projectServiceFactory.CreateProjectNavigationHighlighter(aProject);
        }

        public INavigationCrossProber NavigationCrossprober()
        {
            // Same lazy, cached creation as the navigation highlighter, through the same factory.
            if (fNavigationCrossprober == null)
            {
                BasicUtils.ObjectSupports(this, out IProject projectService);
                fNavigationCrossprober = CreateNavigationCrossProber(projectService);
            }
            return fNavigationCrossprober;
        }

        private INavigationCrossProber CreateNavigationCrossProber(IProject aProject)
        {
            IProjectServiceFactory projectServiceFactory = IoCProvider.Resolve<IProjectServiceFactory>();
            return projectServiceFactory.CreateProjectNavigationCrossprober(aProject);
        }

        public void ResetViolationManagerForCompile()
        {
            this.ViolationManager.Clear();
        }

        public bool DocumentIsMissing(SourceDocument aDocument)
        {
            // Matches by object identity through IndexOf, unlike InMissingFiles, which matches by
            // path.
            return MissingFiles.IndexOf(aDocument) >= 0;
        }

        /// <summary>
        /// Does nothing at this level; derived project types can override it.
        /// </summary>
        public virtual void AddConfigurationParameters(string configurationName, bool useLogical)
        {

        }

        public void AddControlPanel(string fileName)
        {
            // Adds nothing if any document of the project already has this path.
            if (GetDocumentFromPath(fileName) != null) return;

            AddAsControlPanelDocument(fileName);
        }

        public SourceDocument AddAsControlPanelDocument(string documentPath)
        {
            // Outside configuration projects, a matching free document is moved into
            // ControlPanelDocuments. Configuration projects skip that step and always create a new
            // document in control-panel mode.
            if (ObjectKind != TWorkspaceObjectId.eIdConfiguration)
            {
                SourceDocument docFromFreeList = BasicUtils.TheWorkspace.FreeDocumentsProject.GetDocumentFromPath(documentPath);
                if (docFromFreeList != null)
                {
                    BasicUtils.TheWorkspace.FreeDocumentsProject.RemoveDocument(docFromFreeList, true);
                    this.ControlPanelDocuments.Add(docFromFreeList);
                    docFromFreeList.Project = this;
                    BasicUtils.TheWorkspace.NotifyWorkspace(RT_Workspace.TWorkspaceNotification.DocumentChanged, null);
                    return docFromFreeList;
                }
            }
            return AddDocumentFromPath(documentPath, TDocumentMode.eDocumentMode_ControlPanel, ControlPanelDocuments);
        }

        public void AddGeneratedDocument(string fileName)
        {
            // The project is marked modified only when the document was not present. The
            // cDocumentAddedToProject broadcast is sent either way.
            if (GetDocumentFromPath(fileName) == null)
            {
                AddAsGeneratedDocument(fileName);
                SetModified();
            }

            DXP.GlobalVars.Client.BroadcastNotification(new DocumentNotification(RT_ClientServerInterface.Consts.cDocumentAddedToProject, ServerDocument(), fileName));
        }

        public void AddOrSetUniqueIdMapping(string aSchHandle, string aUniqueIdMapping)
        {
            string lUniqueIdMapping;
            // The project is marked modified only when the handle is new or its mapping changes.
            // Setting the same value again leaves the modified flag untouched.
            if (!fUniqueIdsMappings.TryGetValue(aSchHandle, out lUniqueIdMapping) || !string.Equals(lUniqueIdMapping, aUniqueIdMapping))
            {
                fUniqueIdsMappings[aSchHandle] = aUniqueIdMapping;
                SetModified();
            }
        }

        public void AddSearchPath(string searchPath, bool includeSubFolders)
        {
            // The new search path is appended as given, without looking for an existing entry with
            // the same path, and the project is not marked modified here.
            var lSearchPath = new SearchPath(this);
            lSearchPath.Path = searchPath;
            lSearchPath.IncludeSubFolders = includeSubFolders;
            SearchPaths.Add(lSearchPath);
        }
    }
}
