/*
 * Reads and writes a project's settings file and maintains the project's links to sub-projects and
 * documents. Import_FromFile loads the file through an options reader, with fIsLoading set for the
 * whole load. It then rebuilds structure, owned projects and states in a fixed order and
 * broadcasts load notifications. Export_ToFile writes a version key and then calls
 * Export_ToIniFile, which writes every setting, document, configuration and rule table as sections
 * and keys. DoRemoveSourceDocument detaches a document, hands it to another open project or the
 * free documents project, and can send the file to the recycle bin. The VCS helpers share the
 * FVCSProject field to find the repository kind.
 */
namespace Melnotro.WorkspaceManager.DataModel {
    internal partial class Project : Connective, EDMS_UtilitiesInterfaces.IVaultFileless, RT_ClientServerInterface.INotificationHandler
    {
        /// <summary>
        /// Resolves aProjectPath against this project's path and records it in OwnedProjects only
        /// if the file exists, is not already listed and would not form an ownership cycle. It
        /// opens the project only if the workspace does not already have it. aChanged is only ever
        /// set to true, never reset, so the caller must start it at false. An already-open project
        /// that gets added to OwnedProjects leaves aChanged untouched.
        /// </summary>
        public void UpdateOwnedProject(string aProjectPath, bool aUpdateProjectsPanel, ref bool aChanged) {
			/// <summary>
			/// This method prevents circular references due to projects owning each other
			/// </summary>
			/// <param name="aPath">Project's file path to test for ownership</param>
			/// <returns>'True' if project is owned by the check.</returns>
			bool OwnedByProject(string aPath) {
				if (DXP.StringUtils.SameText(aPath,ProjectFullPath())) {
                    return true;
                }
				Project candidateProject;
				int ownedIndex;
				candidateProject = BasicUtils.TheWorkspace.GetProjectFromPath(aPath);
				if (candidateProject == null) {
                    return false;
                }
                for (int _i = 0, _u = candidateProject.OwnedProjects.Count; _i < _u; ++_i) {
					ownedIndex = 0 + _i;
					if (OwnedByProject(candidateProject.OwnedProjects[ownedIndex])) {
                        return true;
                    }
				}
				return false;
			}

			string expandedPath;
            // FPGA project files are skipped silently unless FPGADesignSupported finds both the
            // product feature and the FpgaFlow server record.
            if (DXP.StringUtils.SameText(System.IO.Path.GetExtension(aProjectPath), ".PrjFpg") && !FPGADesignSupported()) {
                return;
            }
            expandedPath = Melnotro.Dxp.Classes.VFSAPI.VFS_ExpandRelativePath(ProjectFullPath(), aProjectPath);
            // The IndexOf test stops duplicate entries. OwnedByProject stops this project from
            // owning a project that already owns it, directly or through a chain.
            if (DXP.RtUtils.IsFullPathToExistingFile(expandedPath) && OwnedProjects.IndexOf(expandedPath) == -1 && !OwnedByProject(expandedPath)) {
				OwnedProjects.Add(expandedPath);

				// This may cause a nested project to be parsed a second time as it adds itself too
				if (BasicUtils.TheWorkspace.GetProjectFromPath(expandedPath)==null) {
					aChanged = true;
					// The second argument is the inverse of aUpdateProjectsPanel.
					Melnotro.WorkspaceManager.Core.DelphiServiceConcentrator.Instance.LoadSaveManager().OpenSingleDocument(expandedPath, !aUpdateProjectsPanel, false, true, string.Empty);
                }
            }
        }

        /// <summary>
        /// Runs in order: close the document if needed, flag a removed variant manager, record the
        /// deletion in history, remove the document from this project, update VCS statuses and the
        /// modified flag, and find the document a new owner. Only when no project holds the
        /// document afterwards, and only with aDeleteFile, is the file removed from VCS and ISR and
        /// then moved to the recycle bin.
        /// </summary>
        public void DoRemoveSourceDocument(SourceDocument sourceDocument,bool aDeleteFile = false)
        {
            // Acts only when FVCSProject is an IVcsProject and the file is already under version
            // control. Otherwise it returns without doing anything.
            void RemoveFromVersionControl(string aFilename) {
                RT_VcsInterfaces.IVcsProject vcsProject = FVCSProject as RT_VcsInterfaces.IVcsProject;
                VcsFileNames fileNames;

                if (vcsProject == null) {
                    return;
                }

                if (!WorkspaceUtils.DocumentIsUnderVCS(vcsProject, aFilename)) {
                    return;
                }

                fileNames = new VcsFileNames(aFilename);
                vcsProject.Remove((RT_VCSFileNames.IVcsFileNames)fileNames, string.Empty);
            }
            // ISR removal happens only during active online synchronization, and not when the
            // repository is external.
            void RemoveFromISR(string aFilename) {
                if (IsActiveOnlineSynchronization && !HasExternalVCSRepository()) {
                    ISRClient.RemoveFile(aFilename);
                }
            }
            // The null-conditional call skips the history entry when no local history manager
            // exists.
            void AddDeletingFileToHistory(string aFilename) {
                BasicUtils.TheWorkspace.LocalHistoryManager?.Add(aFilename, "Deleted");
            }
            
            // A document is closed in the client when it is to be deleted, or when it is a plain
            // source document, whether or not it is deleted.
            if (aDeleteFile || sourceDocument.ObjectKind == RT_Workspace.TWorkspaceObjectId.eIdSourceDocument) {
                if (sourceDocument.DocumentIsLoadedInClient()) {
                    sourceDocument.Close();
                }
            }

            // The flag set here is written back as IsVirtualBomDocumentRemoved by Export_ToIniFile
            // when the ActiveBOM design preview feature is on.
            if (sourceDocument.ObjectKind == RT_Workspace.TWorkspaceObjectId.eIdVariantManager) {
                Project ownerProject = (Project)sourceDocument.Project;
                if (ownerProject != null) {
                    ownerProject.IsVirtualBomDocumentRemoved = true;
                    DXP.GlobalVars.ClientAPI.GetAnalyticsMonitor().TrackFeature("ActiveBOM.Preview", "Remove");
                }
            }
            
            // The history entry is added before the file is removed from disk further down.
            if (aDeleteFile) {
               AddDeletingFileToHistory(sourceDocument.FullPath);
            }

            // The method stops early only when the removal fails and the project is managed,
            // meaning ManagedProjectGUID is non-empty. For an unmanaged project it continues even
            // when the removal fails.
            if (!RemoveDocumentAndAssociatedHarnessFile(sourceDocument, true) && !string.IsNullOrEmpty(ManagedProjectGUID)) {
                return;
            }

            UpdateVCSStatuses();
            SetModified();

            // A document still open in the client must not be left without an owner. Every open
            // project is searched for the same path, and the last one in list order that holds it
            // becomes the new owner.
            if (sourceDocument.DocumentIsLoadedInClient()) {
                Project newOwnerProject = null;

                for (int _i = 0, _u = BasicUtils.TheWorkspace.OpenProjectList.Count; _i < _u; ++_i) {
                    int projectIndex = 0 + _i;
                    if (((Project)BasicUtils.TheWorkspace.OpenProjectList[projectIndex]).GetDocumentFromPath(sourceDocument.FullPath) != null) {
                        newOwnerProject = (Project)BasicUtils.TheWorkspace.OpenProjectList[projectIndex];
                    }
                }

                if (newOwnerProject == null) {
                    RT_Workspace.TWorkspaceObjectId objectKind = sourceDocument.ObjectKind;
                    bool isPlainOrHarnessKind = (objectKind == RT_Workspace.TWorkspaceObjectId.eIdSourceDocument 
                        || objectKind == RT_Workspace.TWorkspaceObjectId.eIdDocumentHarnessLayoutDrawing
                        || objectKind == RT_Workspace.TWorkspaceObjectId.eIdDocumentHarnessWiringDiagram
                        || objectKind == RT_Workspace.TWorkspaceObjectId.eIdDocumentGeneric
                        || objectKind == RT_Workspace.TWorkspaceObjectId.eIdDocumentGeneric);

                    // When no open project holds the document, it goes to the free documents
                    // project. That happens unless its object kind is plain source, harness
                    // drawing or generic, or its document kind is HarnessDesign or PCBPROJECT. For
                    // those it stays without an owner.
                    if (!isPlainOrHarnessKind 
                        && !DXP.StringUtils.SameText(sourceDocument.DocumentKind(), "HarnessDesign")
                        && !DXP.StringUtils.SameText(sourceDocument.DocumentKind(), "PCBPROJECT"))
                     {

                        BasicUtils.TheWorkspace.FreeDocumentsProject.AddLogicalDocumentWithAssociatedHarnessFile(sourceDocument);
						newOwnerProject = BasicUtils.TheWorkspace.FreeDocumentsProject;
                        BasicUtils.TheWorkspace.NotifyWorkspace(RT_Workspace.TWorkspaceNotification.ProjectUpdated,BasicUtils.TheWorkspace.FreeDocumentsProject);
                    }
                }

                // When the removed document is the one the client shows as current, the current
                // project follows it to the new owner. That owner can be null if no project took
                // the document.
                if (BasicUtils.TheWorkspace.CurrentDocument() != null && DXP.StringUtils.SameText(BasicUtils.TheWorkspace.GetCurrentDocumentPathAccordingToClient(), sourceDocument.FullPath)) {
                    BasicUtils.TheWorkspace.CurrentProject = newOwnerProject;
                } // if current document is visible
            } // if document is loaded

            // The file is deleted from disk only when the document no longer belongs to any
            // project. VCS and ISR removal run first, while the file still exists.
            if (sourceDocument.Project == null) {
                if (aDeleteFile) {
                    string path = sourceDocument.FullPath;

                    RemoveFromVersionControl(path);
                    RemoveFromISR(path);

                    // The path may name a file or a directory, so both checks are made before the
                    // recycle bin call.
                    if (System.IO.File.Exists(path) || System.IO.Directory.Exists(path)) {
                        DXP.RtUtils.SafeDeleteFileToRecycleBin(path);
                    }
                }
                sourceDocument = null;
            }
            return;
        }//DoRemoveSourceDocument(SourceDocument sourceDocument,bool aDeleteFile = false)

        /// <summary>
        /// Example: a project file "Amp.PrjPcb" gives "Amp". If there is no project file name, the
        /// result is an empty string.
        /// </summary>
        private string GetProjectName() {
			string projectName = ProjectFileName();
				
            if (!string.IsNullOrEmpty(projectName)) {
                return System.IO.Path.GetFileNameWithoutExtension(projectName);
            }
            return string.Empty;
		}
        /// <summary>
        /// The suffix is appended directly with no separator. A project path "D:\Work\Amp.PrjPcb"
        /// gives "D:\Work\Amp.PrjPcbVariants".
        /// </summary>
        public string VariantSchLibraryPath() {
            return ProjectFullPath() + "Variants";
        }

        /// <summary>
        /// Returns the document this project already holds for the path, if any. Otherwise it moves
        /// a matching free document into this project, reusing the same object. Failing both, it
        /// creates a new logical document and sends ProjectUpdated followed by DocumentAdded.
        /// </summary>
        private SourceDocument AddAsLogicalDocument_IgnoringHarnessFiles(string documentPath) {
            SourceDocument existingDocument = GetDocumentFromPath(documentPath);
            if (existingDocument != null) {
                return existingDocument;
            }

			// Library projects never take over free documents. They always create their own entry,
			// even when the free documents project already holds the path.
			if (ObjectKind != RT_Workspace.TWorkspaceObjectId.eIdProjectLibrary) {
				SourceDocument freeDocument = BasicUtils.TheWorkspace.FreeDocumentsProject.GetDocumentFromPath(documentPath);
                if (freeDocument != null) {
					BasicUtils.TheWorkspace.FreeDocumentsProject.RemoveDocumentAndAssociatedHarnessFile(freeDocument, true);
                    AddLogicalDocumentWithAssociatedHarnessFile(freeDocument);
                    BasicUtils.TheWorkspace.NotifyWorkspace(RT_Workspace.TWorkspaceNotification.WorkspaceUpdated,null);
                    return freeDocument;
                }
			}

			SourceDocument sDoc = AddLogicalDocumentFromPath(documentPath, WS_BasicDeclarations.TDocumentMode.eDocumentMode_SourceDocument, false);
            BasicUtils.TheWorkspace.NotifyWorkspace(RT_Workspace.TWorkspaceNotification.ProjectUpdated, this);
            BasicUtils.TheWorkspace.NotifyWorkspace(RT_Workspace.TWorkspaceNotification.DocumentAdded, sDoc);
            return sDoc;
        }
        private bool FPGADesignSupported()
        {
		    return  EDP.GlobalVars.ProductFeatures.GetSystemFeatures().FPGADesign()
				&& DXP.GlobalVars.Client.GetServerRecordByName("FpgaFlow") != null;
        }
        /// <summary>
        /// The design vault's repository type is used first. Only when there is no vault does the
        /// method fall back to the server repository lookup. It returns false when neither is
        /// found.
        /// </summary>
        public bool HasExternalVCSRepository() {
		    RT_VcsInterfaces.IVcsDesignVault vcsDesignVault = GetVCSDesignVault();

		    if (vcsDesignVault != null) {
                return vcsDesignVault.GetRepositoryType() == RT_VcsInterfaces.TRepositoryType.External;
            }

		    var repository = GetVCSRepository(); 
            return repository != null && repository.GetKind() == RT_VcsInterfaces.TRepositoryType.External;
        }

        private RT_VcsInterfaces.IVcsDesignVault GetVCSDesignVault()
		{
            return FVCSProject is RT_VcsInterfaces.IVcsProject project ? project.DesignVault() : null;
		}   
		
         /// <summary>
         /// Uses the VCS project's aux project address. It returns the first server repository, in
         /// index order, whose provider matches and whose path is a prefix of that address. For
         /// example, address "repo/a/b" matches repository path "repo/a". It returns null when
         /// there is no VCS project, no address, no server or VCS manager, or no match.
         /// </summary>
         private Rt_EDMS.IVCSRepository GetVCSRepository()
        {
			Rt_EDMS.IVCSRepository FindServerRepositoryByProjectAddress(string aAddress, RT_VcsInterfaces.TProviderType aProviderType) {
                Rt_EDMS.IEDMS_DXPServerManager serverManager;
                Rt_EDMS.IEDMS_VCSManager vcsManager;
                Rt_EDMS.IVCSRepository vcsRepository;
                serverManager = DXP.Edms.GetDxpServerManager();
                if (serverManager == null) {
                    return null;
                }
                vcsManager = serverManager.GetVCSManager();
                if (vcsManager == null) {
                    return null;
                }
                for (int _i = 0, _u = vcsManager.GetVCSRepositoriesCount(); _i < _u; ++_i) {
                    int repositoryIndex = 0 + _i;
					vcsRepository = vcsManager.GetVCSRepositoryByIndex(repositoryIndex);
                    // StartsWith with a plain string argument compares case-sensitively and by
                    // culture. Null repository entries are skipped.
                    if (vcsRepository != null && vcsRepository.GetProvider() == aProviderType && aAddress.StartsWith(vcsRepository.GetPath())) {
                        return vcsRepository;
                    }
                }
                return null;
            }

			RT_VcsInterfaces.IVcsProject vcsProject = FVCSProject as RT_VcsInterfaces.IVcsProject;
            if (vcsProject == null) {
                return null;
            }

			string auxProj = vcsProject.GetAuxProj();
			if (!string.IsNullOrEmpty(auxProj)) {
                return FindServerRepositoryByProjectAddress(auxProj, vcsProject.ProviderType());
            }
			return null;
        }

        /// <summary>
        /// The base class never treats a document as a primary implementation document. Descendants
        /// can override this.
        /// </summary>
        public virtual bool IsPrimaryImplementationDocument(SourceDocument document)
        {
            return false;
        }
        // This method should be used in connection with the Configurations property to
        // ensure that the standard configurations (this is only the Default Configuration
        // is is always recreated in case it has been deleted in the meantime.
        public virtual void EnsureStandardConfigurations()
        {
        }

		/// <summary>
		/// Called by Export_ToIniFile right after the release naming lists are written. The base
		/// version adds no keys.
		/// </summary>
		public virtual void Export_ToFileReleaseSettings(RT_ClientServerInterface.IOptionsWriter iniFile){
				            //Redefined in descendents classes
		}

		
        public virtual void Import_FromFileReleaseSettings(RT_ClientServerInterface.IOptionsReader iniFile)
        {
            //Redefined in descendents classes
        }

        /// <summary>
        /// True only when a vault fileless link exists, it carries a non-empty revision GUID, and
        /// its content type GUID matches the fixed GUID below.
        /// </summary>
        public bool IsReuseBlock() {
            return VaultFileless != null && string.IsNullOrEmpty(VaultFileless.GetRevisionGUID()) == false && DXP.StringUtils.SameText(VaultFileless.GetContentTypeGUID(), "E9AD78C4-DF30-4278-A945-7C2E422802EA");
        }
 
		/// <summary>
		/// Rebuilds the whole kind list on every call, so repeated checks cost a full scan of the
		/// logical documents each time.
		/// </summary>
		public bool HasLogicalDocumentOfKind(string aKind)
        {
			return !(LogicalDocumentKinds().IndexOf(aKind)==-1);
		}

        /// <summary>
        /// Clears and refills the shared fLogicalDocumentKinds list, and returns that same list
        /// object. A list returned by an earlier call changes when this runs again. Kinds are
        /// collected from present documents and then from missing ones, with each kind added once
        /// in order of first appearance.
        /// </summary>
        public DXP.TStringList LogicalDocumentKinds()
        {
			fLogicalDocumentKinds.Clear();

            LogicalDocuments.ForEach(delegate (object item) {
                    SourceDocument document = item as SourceDocument;
                    if (document != null) {
						if (fLogicalDocumentKinds.IndexOf(document.DocumentKind())==-1) {
							fLogicalDocumentKinds.Add(document.DocumentKind());
                        }
                    }
                });
            LogicalDocuments.ForEachMissingDoc(delegate (object aItem) {
                    SourceDocument document = (SourceDocument)aItem;
					if (fLogicalDocumentKinds.IndexOf(document.DocumentKind())==-1) {
						fLogicalDocumentKinds.Add(document.DocumentKind());
                    }
                });
			return fLogicalDocumentKinds;
        }
        /// <summary>
        /// Returns false and changes nothing when the configuration is not in the list. If the
        /// removed configuration was the default, fDefaultConfiguration is cleared, so
        /// GetDefaultConfigurationName has no default to report.
        /// </summary>
        public virtual bool RemoveConfiguration(Configuration configuration) {
		    bool result = false;

		    if (Configurations.IndexOf(configuration) >= 0) {
                Configurations.Remove(configuration);
                result = true;
                if (fDefaultConfiguration == configuration) {
                    fDefaultConfiguration = null;
                }
            }
		    return result;
        }
        /// <summary>
        /// Nothing is written for view-only projects or when there is no server document. The
        /// server document's modified flag is cleared before the file is written.
        /// </summary>
        public virtual void Export_ToFile(string fileName) {
            if (IsViewOnly()) {
                return;
            }
            if (ServerDocument() == null) {
                return;
            }
            ServerDocument().SetModified(false);
            try {
                // The file is written as UTF-8, with the Version key in the PrimaryFileId section
                // written ahead of all other settings.
                Melnotro.Dxp.Classes.IniFileWriter iniFile = new Melnotro.Dxp.Classes.IniFileWriter(fileName, System.Text.Encoding.UTF8);
                iniFile.WriteString(PrimaryFileId, "Version", FileVersion);
                Export_ToIniFile(iniFile);
                iniFile.SaveToFile(true);
            } finally {
                // VFS_IOResult runs in the finally block, so it runs even if writing throws.
                Melnotro.Dxp.Classes.VFSAPI.VFS_IOResult();
            }
        }

        /// <summary>
        /// fIsLoading stays true for the whole load and is reset in the finally block. A missing or
        /// zero-length file only gets the default contents. Its return passes through that finally,
        /// so the cProjectLoaded broadcast at the end is skipped. Any exception is caught below,
        /// reported to the message list, and not rethrown.
        /// </summary>
        public virtual void Import_FromFile(string fileName) {
            try {
                fIsLoading = true;
                try {
                    if (!DXP.RtUtils.IsFullPathToExistingFile(fileName) || new System.IO.FileInfo(fileName).Length == 0L) {
                        AddDefaultStuff(false);
                        return;
                    }

                    // Clear input/output buffers
                    Melnotro.Dxp.Classes.VFSAPI.VFS_IOResult();

					// This only warns. The load goes on even if locking reports that another
					// instance holds the project.
					if (EDP.GlobalVars.ProductFeatures.GetWSMFeatures().GetWarnIfVcsProjectOpenInAnotherInstance() && FVCSProject is RT_VcsInterfaces.IVcsProject && SetProjectLocking(ProjectFullPath(), true) == false) {
						DXP.Utils.ShowWarning("Project \"" + ProjectFullPath() + "\" is open in another program instance. It's not recommended to work with a project in different Melnotro Designer instances.", "");
                    }

                    DXP.Utils.BeginHourGlass(DXP.CursorIndex.crHourGlass);
                    BeginViewUpdate();
                    RT_ClientServerInterface.IOptionsReader iniFile = Melnotro.Dxp.Classes.OptionsManager.Instance.GetOptionsReader_FromIniFile(ProjectFullPath());
                    try {
                        // The order matters: settings are read first, then the structure file,
                        // then device sheets built from the structure, then owned projects.
                        // Document structure and the derived shared, active and VCS states are
                        // updated after those.
                        Import_FromIniFile(iniFile);

                        Structure.LoadFromFile();
                        UpdateDeviceSheetsFromStructure();
                        UpdateOwnedProjects(false);
                        UpdateDocumentStructure();
                        UpdateIsSharedState();
                        UpdateIsActiveState();
                        UpdateVCSStatuses();
                        this.AddConflictingDocumentsToProject();
                    } finally {
                        EndViewUpdate();
                        DXP.Utils.EndHourGlass();
                        // AddDefaultStuff sits in the finally block, so defaults are filled in
                        // even after a partial or failed import. The exception then goes to the
                        // outer catch.
                        AddDefaultStuff(false);
                    }
                    // ProjectViewBuildDone is broadcast only when the import finishes without
                    // throwing. cProjectLoaded follows after fIsLoading has been cleared.
                    DXP.GlobalVars.Client.BroadcastNotification(new DXP.ViewNotification(DXP.NotificationCode.ViewNotificationCode.ProjectViewBuildDone));
                } finally {
                    fIsLoading = false;
                }
                DXP.GlobalVars.Client.BroadcastNotification(new DXP.DocumentNotification(RT_ClientServerInterface.Consts.cProjectLoaded, ServerDocument(), ProjectFullPath()));
            } 
            catch (System.Exception E) {
                // Replace the full file path in the message with the bare file name
                string message = E.Message.Replace(fileName, System.IO.Path.GetFileName(fileName), System.StringComparison.OrdinalIgnoreCase);
                // The error is logged at error level and the message panel is brought forward. The
                // method then returns normally, so callers see no exception.
                WorkspaceUtils.AddErrorMessage("Failed to load project: " + message, fileName, RT_ClientServerInterface.TErrorLevel.eErrorLevelError, false);
                WorkspaceUtils.BringPanelToFront(null, WS_BasicDeclarations.TPanelKind.ePanel_MessageList, true);
            }
        }

		
        /// <summary>
        /// Writes all project settings to the writer, or nothing if it is null. Enum settings are
        /// stored as their integer values, so changing an enum's order changes how existing files
        /// are read. Some keys are written only when they have a value or when a product feature is
        /// on.
        /// </summary>
        public virtual void Export_ToIniFile(RT_ClientServerInterface.IOptionsWriter f) {
            // The section is erased first so that no keys from an earlier export remain. Keys are
            // 1-based: three nets give Net1, Net2 and Net3, and an old Net4 is gone.
            void Export_ToFileNetInfos(string sectionId) {
                f.EraseSection(sectionId);
                for (int _i = 0, _u = this.ProjectAdapter().DM_GetNetInfosToExportCount(); _i < _u; ++_i) {
                    int i = 0 + _i;
                    string valueId = "Net" + (i + 1).ToString();
                    string value = this.ProjectAdapter().DM_GetNetInfoToExport(i);
                    f.WriteString(sectionId, valueId, value);
                }
            }

            if (f == null) {
                return;
            }
            string fsmcodingStyle = FSMCodingStyle.ToString();
			string fsmencodingStyle = FSMEncodingStyle.ToString();

			// These two keys go to the Preferences section. Everything else here goes to
			// PrimaryFileId or a named section.
			f.WriteString("Preferences", "PrefsVaultGUID", PrefsVaultGUID);
			f.WriteString("Preferences", "PrefsRevisionGUID", PrefsRevisionGUID);
			f.WriteInteger(PrimaryFileId, "HierarchyMode", ((System.Int32)HierarchyMode));
			f.WriteInteger(PrimaryFileId, "ChannelRoomNamingStyle", ((System.Int32)ChannelRoomNamingStyle));
			f.WriteString(PrimaryFileId, "ReleasesFolder", RelativeReleasesFolder);
            f.WriteString(PrimaryFileId, "ChannelDesignatorFormatString", ChannelDesignatorFormat);
			f.WriteString(PrimaryFileId, "ChannelRoomLevelSeperator", ChannelRoomLevelSeperator);
			f.WriteBoolean(PrimaryFileId, "OpenOutputs", OpenOutputs);
			f.WriteBoolean(PrimaryFileId, "ArchiveProject", ArchiveProject);
			f.WriteBoolean(PrimaryFileId, "TimestampOutput", TimeStampedOutputFolder);
			f.WriteBoolean(PrimaryFileId, "SeparateFolders", SeparateFolderForEachOutput);
			f.WriteString(PrimaryFileId, "TemplateLocationPath", TemplateLocationPath);
			f.WriteBoolean(PrimaryFileId, "PinSwapBy_Netlabel", PinSwapBy_Netlabel);
			f.WriteBoolean(PrimaryFileId, "PinSwapBy_Pin", PinSwapBy_Pin);
			f.WriteBoolean(PrimaryFileId, "AllowPortNetNames", AllowPortNetNames);
			f.WriteBoolean(PrimaryFileId, "AllowSheetEntryNetNames", AllowSheetEntryNetNames);
			f.WriteBoolean(PrimaryFileId, "AppendSheetNumberToLocalNets", AppendSheetNumberToLocalNets);
			f.WriteBoolean(PrimaryFileId, "NetlistSinglePinNets", NetlistSinglePinNets);

            // This writes the default configuration name or an empty string if there is no
            // default configuration 

            f.WriteString(PrimaryFileId, "DefaultConfiguration", GetDefaultConfigurationName());
			f.WriteString(PrimaryFileId, "UserID", UserID);
			f.WriteBoolean(PrimaryFileId, "DefaultPcbCylelor", DefaultPcbCylelor);
			f.WriteBoolean(PrimaryFileId, "DefaultPcbPcad", DefaultPcbPcad);
			f.WriteBoolean(PrimaryFileId, "ReorderDocumentsOnCompile", ReorderDocumentsOnCompile);
			f.WriteBoolean(PrimaryFileId, "NameNetsHierarchically", NameNetsHierarchically);
			f.WriteBoolean(PrimaryFileId, "PowerPortNamesTakePriority", PowerPortNamesTakePriority);
			f.WriteBoolean(PrimaryFileId, "AutoSheetNumbering", AutoSheetNumbering);
			
			// A value of -1 is not written, so the key is absent from the file.
			if (AutoCrossReferences != -1) {
                f.WriteInteger(PrimaryFileId, "AutoCrossReferences", AutoCrossReferences);
            }
			f.WriteBoolean(PrimaryFileId, "NewIndexingOfSheetSymbols", NewIndexingOfSheetSymbols);
			f.WriteBoolean(PrimaryFileId, "PushECOToAnnotationFile", PushECOToAnnotationFile);
			f.WriteString(PrimaryFileId, "DItemRevisionGUID", ItemRevisionGUID);
			f.WriteBoolean(PrimaryFileId, "ReportSuppressedErrorsInMessages", ReportSuppressedErrorsInMessages);
			f.WriteString(PrimaryFileId, "FSMCodingStyle", fsmcodingStyle);
			f.WriteString(PrimaryFileId, "FSMEncodingStyle", fsmencodingStyle);
            f.WriteBoolean(PrimaryFileId, "IsProjectConflictPreventionWarningsEnabled", IsEnableConflictNotifications);
			f.WriteBoolean(PrimaryFileId, "ConstraintManagerFlow", fConstraintManagerFlow);
            if (EDP.GlobalVars.ProductFeatures.GetBOMFeatures().ActiveBOMDesignPreview()) {
                f.WriteBoolean(PrimaryFileId, "IsVirtualBomDocumentRemoved", IsVirtualBomDocumentRemoved);
            }

			f.WriteString(PrimaryFileId, "OutputPath", RelativeOutputPath);
			f.WriteString(PrimaryFileId, "LogFolderPath", RelativeLogFolderPath);
			// ManagedProjectGUID is written even when empty. The GUID keys below are written only
			// when they are non-empty.
			f.WriteString(PrimaryFileId, "ManagedProjectGUID", ManagedProjectGUID);

			if (!string.IsNullOrEmpty(VaultGUID)) {
                f.WriteString(PrimaryFileId, "VaultGUID", VaultGUID);
            }
            if (!string.IsNullOrEmpty(ReleaseVaultName)) {
                f.WriteString(PrimaryFileId, "ReleaseVaultName", ReleaseVaultName);
            }
            if (!string.IsNullOrEmpty(RevisionGUID)) {
                f.WriteString(PrimaryFileId, "RevisionGUID", RevisionGUID);
            }
            if (!string.IsNullOrEmpty(ItemGUID)) {
                f.WriteString(PrimaryFileId, "ItemGUID", ItemGUID);
            }
            if (!string.IsNullOrEmpty(VcsMigrated)) {
                f.WriteString(PrimaryFileId, "VcsMigrated", VcsMigrated);
            }
            if (!string.IsNullOrEmpty(TemplateLink))  {
                f.WriteString(PrimaryFileId, "Template", TemplateLink);
            }

			f.WriteBoolean(PrimaryFileId, "IncludeDesignInRelease", fIncludeDesignInRelease);
            // The cross-reference keys are written only when automatic cross references are a
            // product feature.
            if (EDP.GlobalVars.ProductFeatures.GetSchematicFeatures().UseAutomaticCrossReferences()) {
                f.WriteInteger(PrimaryFileId, "CrossRefSheetStyle", ((System.Int32)CrossRefSheetStyle));
                f.WriteInteger(PrimaryFileId, "CrossRefLocationStyle", ((System.Int32)CrossRefLocationStyle));
                f.WriteInteger(PrimaryFileId, "CrossRefPorts", ((System.Int32)CrossRefPorts));
                f.WriteBoolean(PrimaryFileId, "CrossRefCrossSheets", CrossRefCrossSheets);
                f.WriteBoolean(PrimaryFileId, "CrossRefSheetEntries", CrossRefSheetEntries);
                f.WriteBoolean(PrimaryFileId, "CrossRefFollowFromMainSettings", CrossRefFollowFromMainSettings);
            }

			if (IsConstraintManagerFlowEnabled) {
                f.WriteString(PrimaryFileId, "XNetsSourceDestinationPrefixes", XNetsSourceDestinationPrefixes);
                f.WriteString(PrimaryFileId, "XNetsDiscretesPrefixes", XNetsDiscretesPrefixes);
            }

			// A baseline version of 0 is not written.
			if (SystemDataModelBaselineVersion != default(int)) {
				f.WriteInteger(PrimaryFileId, "SDMBaselineVersion", SystemDataModelBaselineVersion);
			}

			// The current variant is stored by its description, not by an index.
			if (VariantManager.DM_CurrentProjectVariant()!=null) {
                f.WriteString(PrimaryFileId, "CurrentVariant", VariantManager.DM_CurrentProjectVariant().DM_Description());
            }

			Export_ToIniFile_DelimitedText(f, ProjectReleaseNamingTemplates, ReleaseNamingTemplates);
			Export_ToIniFile_DelimitedText(f, ProjectReleaseNamings, ReleaseNamings);
            Export_ToFileReleaseSettings(f);

			// Documents, including missing ones, get consecutive section numbers from 1, with the
			// excluded kinds skipped so the numbers have no gaps. Example: documents Sch,
			// VirtualBOM, Pcb are written as sections 1 and 2.
			int sectionNumber = 1;
            for (int _i = 0, _u = LogicalDocuments.ProjectDocumentInclMissingCount; _i < _u; ++_i) {
                int i = 0 + _i;
                SourceDocument sDoc = LogicalDocuments.ProjectDocumentsInclMissing(i);
                if (!DXP.StringUtils.SameText(sDoc.DocumentKind(), "VirtualBOM") && !DXP.StringUtils.SameText(sDoc.DocumentKind(), "VariantManager") && !DXP.StringUtils.SameText(sDoc.DocumentKind(), "CmPcbDoc") && !DXP.StringUtils.SameText(sDoc.DocumentKind(), "CstrPCB") && !DXP.StringUtils.SameText(sDoc.DocumentKind(), "CstrSCH")) {
					Export_ToFileDocument(sectionNumber, f, sDoc);
					sectionNumber += 1;
				}
			}


            VariantManager.Export_ToFile(f, EDP.GlobalVars.ProductFeatures.GetPCBFeatures().Pad_PasteMask_OutputForVariants());

            // Generated documents, search paths, device sheet folders, parameters, device sheets
            // and diff pair suffixes each get their own 1-based numbering, taken from the list
            // index plus one.
            for (int _i = 0, _u = GeneratedDocuments.Count; _i < _u; ++_i) {
                int i = 0 + _i;
                Export_ToFileGeneratedDocument(i + 1, f, (SourceDocument)GeneratedDocuments[i]);
            }
            for (int _i = 0, _u = SearchPaths.Count; _i < _u; ++_i) {
                int i = 0 + _i;
				Export_ToFileSearchPath(i + 1, f, (SearchPath)SearchPaths[i]);
            }
            for (int _i = 0, _u = DeviceSheetFolders.Count; _i < _u; ++_i) {
                int i = 0 + _i;
				Export_ToFileDeviceSheetFolder(i + 1, f, (DeviceSheetFolder)DeviceSheetFolders[i]);
            }
            for (int _i = 0, _u = Parameters.Count; _i < _u; ++_i) {
                int i = 0 + _i;
				Export_ToFileParameter(i + 1, f, (Parameter)Parameters[i]);
            }

            // DeviceSheet documents are listed in LogicalDocuments, not as
            // DeviceSheetId([i+1) under the Design section
            for (int _i = 0, _u = LogicalDocuments.DeviceSheetCount; _i < _u; ++_i) {
                int i = 0 + _i;
                Export_ToFileDeviceSheet(i + 1, f, LogicalDocuments.DeviceSheets(i));
            }
            for (int _i = 0, _u = DiffPairSuffixes.Count; _i < _u; ++_i) {
                int i = 0 + _i;
                Export_ToFileDiffPairSuffixes(i + 1, f, DiffPairSuffixes[i]);
            }
			// Configuration numbering starts again at 1, and the default configuration is skipped
			// because its name is already stored as DefaultConfiguration. Example: Default, A, B
			// are written as A=1 and B=2.
			sectionNumber=1;
            for (int _i = 0, _u = Configurations.Count; _i < _u; ++_i) {
                int i = 0 + _i;
                if (!GetConfiguration(i).IsDefaultConfiguration()) {
					Export_ToFileConfiguration(sectionNumber, f, (Configuration)Configurations[i]);
					sectionNumber += 1;
                }
            }
            Export_ToFileExternalParameters(f);
            // One output group is written for each category from Fabrication to Simulator
            // inclusive, numbered by the enum value plus one.
            for (int i = (int)RT_Workspace.TOutputCategory.eOutput_Fabrication; i <= (int)RT_Workspace.TOutputCategory.eOutput_Simulator; ++i) {
                Export_ToFileOutputGroup(i + 1, f, OutputJobs((RT_Workspace.TOutputCategory)i));
            }
            // Each modification kind from Unknown through ChangeHarnessComponent is written as key
            // "Type" plus its enum value plus one, with the level cast to a byte.
            for (int i = (int)RT_Workspace.TModificationKind.eModification_Unknown; i <= (int)RT_Workspace.TModificationKind.eModification_ChangeHarnessComponent; ++i) {
                f.WriteInteger("Modification Levels", "Type" + (i + 1).ToString(), (System.Byte)ModificationLevels[i]);
            }
            for (int i = (int)RT_Workspace.TDifferenceKind.eDifference_Undefined; i <= (int)RT_Workspace.TDifferenceKind.eDifference_HarnessComponent; ++i) {
                f.WriteInteger("Difference Levels", "Type" + (i + 1).ToString(), ((System.Int32)DifferenceLevels[i]));
            }
			RT_ClientServerInterface.TErrorLevel errorLevel;
            // ERC keys use the stored name of each error kind rather than a number. Duplicate
            // identifiers take DuplicateUniqueIDsErrorLevelToExport instead of their ErrorLevels
            // entry.
            for (int i = (int)RT_Workspace.TErrorKind.natClassificationFirst; i <= (int)RT_Workspace.TErrorKind.natFabricationLayerPairsNotAlignedReached; ++i) {
				if (i == (int)RT_Workspace.TErrorKind.natDuplicateIdentifiers) {
                    errorLevel = DuplicateUniqueIDsErrorLevelToExport;
                } else {
                    errorLevel = ErrorLevels[i];
                }
                f.WriteInteger("Electrical Rules Check", WorkspaceUtils.GetErrorKindEnumNameForStore((RT_Workspace.TErrorKind)i), (System.Int32)errorLevel);
            }
            // Each row i of the connection matrix becomes key "L" plus i+1. Its value holds one
            // character per column j, looked up from ErrorLevelChars by that cell's error level.
            // With N connection codes there are N keys of N characters each.
            for (int i = (int)RT_Workspace.TConnectionCode.eCC_PinInput; i <= (int)RT_Workspace.TConnectionCode.CC_NoReport; ++i) {
                string keyId = "L" + (i + 1).ToString();
                string valueStr = string.Empty;
                for (int j = (int)RT_Workspace.TConnectionCode.eCC_PinInput; j <= (int)RT_Workspace.TConnectionCode.CC_NoReport; ++j) {
					valueStr += System.Convert.ToString(BasicDeclarations.ErrorLevelChars[(int)ErrorLevelsForConnections[i, j]]);
                }
                f.WriteString("ERC Connection Matrix", keyId, valueStr);
            }
            ProjectAnnotateOptions.Export_ToFile(f);
            ProjectClassGenOptions.Export_ToFile(f);
            LibUpdateOptions.Export_ToFile(f, "LibraryUpdateOptions");
            DatabaseUpdateOptions.Export_ToFile(f, "DatabaseUpdateOptions");
            this.ToDoManager.Export_ToFile(f, "ToDoManager");
            Export_ToFileNetInfos("NetInfos");
			Export_ToFileUniqueIdsMappings(f);
            // These keys are numbered from 0, unlike the 1-based lists above: ComparisonOptions0,
            // ComparisonOptions1, and so on.
            for (int i = 0; i < fComparisonOptions.Count; ++i) {
                f.WriteString("Comparison Options", "ComparisonOptions" + i.ToString(), GetComparisonOptions(i).ExportToParameterString());
            }
			Export_ToFileSmartPDF(f);
			ManagedOutputJobs.Export_ToFile("ManagedOutputJobs", f);

			// Each custom column order entry is written as one key and value in the
			// SectionColOrder section.
			foreach (var item in this.ParameterManagerCustomColumnOrder) {
                f.WriteString(SectionColOrder, item.Key, item.Value);
            }
		}
    }
}
