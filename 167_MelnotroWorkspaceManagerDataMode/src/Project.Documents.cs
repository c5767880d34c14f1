using System;
using System.Collections.Generic;
using System.IO;
using RT_ClientServerInterface;
using RT_Workspace;
using WS_BasicDeclarations;

namespace Melnotro.WorkspaceManager.DataModel
{
    /// <summary>
    /// The project's documents as its adapter, panels and workspace ask for them and no file of
    /// the first commit held: the group a document is shown in, a missing document replaced,
    /// links that follow a renamed document, scrap documents, harness definitions, managed output
    /// jobs, printing, the option dialogs and annotation. Written from the callers and the members
    /// beside them.
    /// </summary>
    internal partial class Project
    {
        #region Document groups

        private static readonly HashSet<string> DocumentationKinds = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "PDF", "HTML", "HTMLHELP", "RTF", "TEXT", "DATASHEET", "PcbDrawing", "DraftsmanDocumentTemplate", "DraftsmanSheetTemplate",
        };

        private static readonly HashSet<string> SimulationKinds = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "CKT", "MDL", "NSX", "SIMDATA", "SimModel", "SimCfg", "SiModel", "VHDLSIM", "WAVE", "WAVESIM",
        };

        private static readonly HashSet<string> SettingKinds = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "OUTPUTJOB", "HARNESS", "CONSTRAINT", "CONSTRAINTS", "CONSTRAINTSXML", "VENDORCONSTRAINT", "Annotation",
            "PCBPROJECTSTRUCTURE", "PCBPROJECTVARIANTS", "CmPcbDoc", "CstrPCB", "MelnotroLayerStackup",
        };

        /// <summary>C and C++ headers (the kind "H", or a header file's extension).</summary>
        public bool DocumentIsHeader(SourceDocument aDocument)
        {
            string lExtension = Path.GetExtension(aDocument.FullPath);
            return DXP.StringUtils.SameText(aDocument.DocumentKind(), "H") ||
                   DXP.StringUtils.SameText(lExtension, ".h") || DXP.StringUtils.SameText(lExtension, ".hpp");
        }

        public bool DocumentIsDocumentation(SourceDocument aDocument) => DocumentationKinds.Contains(aDocument.DocumentKind() ?? string.Empty);

        public bool DocumentIsSimulation(SourceDocument aDocument) => SimulationKinds.Contains(aDocument.DocumentKind() ?? string.Empty);

        public bool DocumentIsSetting(SourceDocument aDocument) => SettingKinds.Contains(aDocument.DocumentKind() ?? string.Empty);

        /// <summary>A document of no other group: not compiled, not a library or dependency, no documentation, setting, header or simulation.</summary>
        public bool DocumentIsOther(SourceDocument aDocument) =>
            !IsValidForCompile(aDocument) && !DocumentIsDependency(aDocument) && !DocumentIsDocumentation(aDocument) &&
            !DocumentIsSetting(aDocument) && !DocumentIsHeader(aDocument) && !DocumentIsSimulation(aDocument) &&
            !DocumentIsGenerated(aDocument);

        #endregion

        #region Missing, renamed and scrap documents

        /// <summary>A missing document takes the path found for it and comes back into the project's documents.</summary>
        public void ReplaceMissingDocument(SourceDocument aMissingDocument, string aNewDocumentPath)
        {
            if (aMissingDocument == null || string.IsNullOrEmpty(aNewDocumentPath))
                return;
            BeginUpdate();
            try
            {
                aMissingDocument.FullPath = aNewDocumentPath;
                if (DocumentIsMissing(aMissingDocument))
                {
                    MissingFiles.Remove(aMissingDocument);
                    LogicalDocuments.AddProjectDocument(aMissingDocument);
                }
                SetModified();
            }
            finally
            {
                EndUpdate();
            }
        }

        /// <summary>The project's document at the old path follows the file to its new name.</summary>
        public void UpdateProjectLinksForDocumentNameChange(string aOldName, string aNewName)
        {
            SourceDocument lDocument = GetDocumentFromPathInclMissing(aOldName);
            if (lDocument == null)
                return;
            lDocument.FullPath = aNewName;
            if (DocumentIsMissing(lDocument) && DXP.RtUtils.DocumentIsValidInStorage(aNewName))
            {
                MissingFiles.Remove(lDocument);
                LogicalDocuments.AddProjectDocument(lDocument);
            }
            SetModified();
            BasicUtils.TheWorkspace.NotifyWorkspace(TWorkspaceNotification.ProjectUpdated, this);
        }

        /// <summary>The panels show the project's document at the path under its new display name.</summary>
        public void UpdateProjectLinksForDocumentDisplayNameChange(string aFullPath)
        {
            SourceDocument lDocument = GetDocumentFromPath(aFullPath);
            if (lDocument != null)
                BasicUtils.TheWorkspace.NotifyWorkspace(TWorkspaceNotification.DocumentChanged, lDocument);
        }

        /// <summary>A document's properties changed: it is compiled again at the next compile and the panels show it.</summary>
        public void UpdateProjectLinksForDocumentPropertiesChange(string aFullPath)
        {
            SourceDocument lDocument = GetDocumentFromPath(aFullPath);
            if (lDocument == null)
                return;
            lDocument.ClearCompileModifiedDate();
            BasicUtils.TheWorkspace.NotifyWorkspace(TWorkspaceNotification.DocumentChanged, lDocument);
        }

        /// <summary>A scrap document (GetScrapDocument made it for a document open outside the project) forgotten.</summary>
        public void RemoveScrapDocument(SourceDocument aDocument)
        {
            int lIndex = fScrapDocuments.IndexOfObject(aDocument);
            if (lIndex >= 0)
                fScrapDocuments.Delete(lIndex);
        }

        #endregion

        #region Harness definitions and search paths

        /// <summary>The project's harness definitions read again from its harness files.</summary>
        public void LoadAllProjectHarnessDefinitions() => RefreshProjectHarnessDefinitions();

        public IHarnessDefinitionList GetHarnessDefinitionList()
        {
            BasicUtils.ObjectSupports(fHarnessDefinitions, out IHarnessDefinitionList lList);
            return lList;
        }

        /// <summary>A project without search paths searches its own folder and those below it.</summary>
        public void AddDefaultSearchPaths()
        {
            if (SearchPaths.Count == 0 && !string.IsNullOrEmpty(ProjectFullPath()))
                AddSearchPath(FullPathProjectFolder(), true);
        }

        #endregion

        #region Managed output jobs

        /// <summary>
        /// Each managed output job reference fetched into the project's managed folder, and its
        /// document added to the project when it is not there yet.
        /// </summary>
        public void EnsureAllCachedManagedOutputJobs()
        {
            if (ManagedOutputJobs == null || ManagedOutputJobs.Count == 0)
                return;
            string lExtension = DXP.GlobalVars.Client.GetDefaultExtensionForDocumentKind("OUTPUTJOB");
            for (int i = 0, c = ManagedOutputJobs.Count; i < c; i++)
            {
                RevisionReference lRevision = ManagedOutputJobs[i];
                string lPath = EDP.EDMS_RevisionCache.GetDocumentRevisionFromGUIDs(lRevision.VaultGUID, lRevision.RevisionGUID, ProjectFullPath(), lExtension);
                if (!string.IsNullOrEmpty(lPath) && GetDocumentFromPath(lPath) == null)
                    AddLogicalDocumentFromPath(lPath, TDocumentMode.eDocumentMode_SourceDocument, false);
            }
        }

        /// <summary>
        /// The project's managed output job documents checked against its references: a document
        /// no reference points to any more leaves the project. True when all were linked.
        /// </summary>
        public bool ValidateManagedOutputJobs()
        {
            var lUnlinked = new List<SourceDocument>();
            for (int i = 0, c = LogicalDocuments.Count; i < c; i++)
            {
                SourceDocument lDocument = LogicalDocuments[i];
                if (DXP.StringUtils.SameText(lDocument.DocumentKind(), "OUTPUTJOB") &&
                    EDP.EDMS_RevisionCache.IsProjectManagedDocumentsPath(ProjectFullPath(), lDocument.FullPath) &&
                    !FindManagedOutputJobReferenceByDocument(lDocument, out _))
                    lUnlinked.Add(lDocument);
            }
            foreach (SourceDocument lDocument in lUnlinked)
                LogicalDocuments.RemoveDocument(lDocument);
            return lUnlinked.Count == 0;
        }

        /// <summary>The project's document of a managed output job reference (same vault and revision).</summary>
        public bool FindDocumentByManagedOutputJobReference(Rt_RevisionReference.IRevisionReference aRevision, out SourceDocument aDocument)
        {
            aDocument = null;
            if (aRevision == null)
                return false;
            string lExtension = DXP.GlobalVars.Client.GetDefaultExtensionForDocumentKind("OUTPUTJOB");
            string lPath = EDP.EDMS_RevisionCache.GetDocumentRevisionFromGUIDs(aRevision.GetState_VaultGUID(), aRevision.GetState_RevisionGUID(), ProjectFullPath(), lExtension);
            if (string.IsNullOrEmpty(lPath))
                return false;
            aDocument = GetDocumentFromPath(lPath);
            return aDocument != null;
        }

        /// <summary>The user confirms removing the managed output jobs listed (by their item and revision).</summary>
        public static bool ConfirmRemoveManagedOutputJobs(RT_InterfaceListAdapter.IInterfaceListAdapter aRevisionReferences)
        {
            int lCount = aRevisionReferences?.GetCount() ?? 0;
            if (lCount == 0)
                return true;
            var lText = new System.Text.StringBuilder("Remove the managed output jobs below from the project?");
            for (int i = 0; i < lCount; i++)
            {
                if (aRevisionReferences.Get(i) is Rt_RevisionReference.IRevisionReference lRevision)
                    lText.Append(Environment.NewLine).Append("    ").Append(lRevision.GetState_ItemHRID()).Append(' ').Append(lRevision.GetState_RevisionHRID());
            }
            return DXP.Utils.ConfirmNoYesWithCaption("Remove Managed Output Jobs", lText.ToString());
        }

        /// <summary>The user confirms removing one managed output job from the project.</summary>
        private bool ConfirmDeleteManagedOutputJob(RevisionReference aRevision) =>
            DXP.Utils.ConfirmNoYesWithCaption("Remove from Project",
                string.Format("Do you wish to remove the managed output job {0} {1} from the project?", aRevision.ItemHRID, aRevision.RevisionHRID));

        /// <summary>
        /// The user chooses how documents leave the project: Yes deletes the files as well, No
        /// removes them from the project only (the answer the project's callers pass on as
        /// "delete file"); the choice is kept for the next time. False when cancelled.
        /// </summary>
        private static bool ConfirmDeleteOrRemoveFromProject(string aMessage, out bool aDeleteFile, bool aForList)
        {
            var lChoices = new TRemoveChoices { cChoiceNames = new[] { "Delete", "Remove" } };
            string lRecent = ReadRecentRemoveFromProjectChoice(ref lChoices);
            string lText = aMessage + Environment.NewLine + Environment.NewLine +
                           (aForList ? "Yes: delete the files.  No: remove them from the project only." : "Yes: delete the file.  No: remove it from the project only.") +
                           Environment.NewLine + "(Last time: " + lRecent + ")";
            TDialogResult lResult = DXP.Utils.ConfirmNoYesCancelWithCaption("Remove from Project", lText);
            aDeleteFile = lResult == TDialogResult.mrYes;
            if (lResult != TDialogResult.mrYes && lResult != TDialogResult.mrNo)
                return false;
            WriteRecentRemoveFromProjectChoice(lChoices.cChoiceNames[aDeleteFile ? 0 : 1]);
            return true;
        }

        /// <summary>Paths already in the project (as documents) are taken out of the list to add.</summary>
        private void FilterDocumentsToAdd(ref RT_CommonInterfaces.IStrings aDocumentPaths)
        {
            var lKept = new DXP.ADStrings();
            for (int i = 0, c = aDocumentPaths.GetCount(); i < c; i++)
            {
                string lPath = aDocumentPaths.GetItem(i);
                if (GetDocumentFromPath(lPath) == null && !DXP.StringUtils.SameText(lPath, ProjectFullPath()))
                    lKept.Add(lPath);
            }
            aDocumentPaths = lKept;
        }

        #endregion

        #region Outputs and printing

        /// <summary>The project's Smart PDF configuration (read from and written to its SmartPDF section).</summary>
        public OutputConfiguration SmartPDFConfiguration
        {
            get => fSmartPDFConfiguration;
            set => fSmartPDFConfiguration = value;
        }

        /// <summary>
        /// A variant can be used with an output configuration when it is none, or one of the
        /// project's variants.
        /// </summary>
        public bool ProjectVariantValidForOutputConfiguration(string aDescription, OutputConfiguration aOutputConfiguration)
        {
            if (string.IsNullOrEmpty(aDescription) || DXP.StringUtils.SameText(aDescription, "[No Variations]"))
                return true;
            IVariantManager lManager = VariantManager;
            if (lManager == null)
                return false;
            for (int i = 0, c = lManager.DM_VariantCount(); i < c; i++)
            {
                if (DXP.StringUtils.SameText(lManager.DM_Variant(i).DM_Description(), aDescription))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// A document printed through the project's documentation print of it: page and printer
        /// setup open the printer options, a preview or a print with dialog the print dialog, the
        /// other modes print at once.
        /// </summary>
        public void Print(SourceDocument aDocument, TPrintMode aPrintMode)
        {
            OutputConfiguration lView = FindDocumentPrintView(aDocument);
            if (lView == null)
                return;
            BasicUtils.ObjectSupports(lView.OutputGroup, out IOutputJob lGroup);
            BasicUtils.ObjectSupports(lView, out IOutputer lOutputer);
            switch (aPrintMode)
            {
                case TPrintMode.ePrintMode_PageSetup:
                case TPrintMode.ePrintMode_PrinterSetup:
                    BasicUtils.TheWorkspace.DialogManager.RunPrinterOptionsForm(lGroup, default(TPrinterOptionSectionSet), lView.PageOptions, false);
                    break;
                case TPrintMode.ePrintMode_PrintWithDialog:
                case TPrintMode.ePrintMode_PrintPreview:
                    BasicUtils.TheWorkspace.DialogManager.PrintWithDialog(lOutputer, lGroup, default(TPrinterOptionSectionSet), lView.PageOptions, false, 0);
                    break;
                default:
                    new PrintSettingsInfo(lView).Print();
                    break;
            }
        }

        /// <summary>The documentation output of the document (its print), made from the project's documentation outputs.</summary>
        private OutputConfiguration FindDocumentPrintView(SourceDocument aDocument)
        {
            OutputGroup lJobs = OutputJobs(TOutputCategory.eOutput_Documentation);
            if (lJobs == null)
                return null;
            for (int i = 0, c = lJobs.ViewCount; i < c; i++)
            {
                OutputConfiguration lView = lJobs.Views(i);
                if (DXP.StringUtils.SameText(lView.DocumentPath, aDocument.FileName) || DXP.StringUtils.SameText(lView.DocumentPath, aDocument.FullPath))
                    return lView;
            }
            return null;
        }

        #endregion

        #region Dialogs, annotation, constraints

        /// <summary>The project's outputs (all categories) managed in the host's outputs form.</summary>
        public bool Import_FromUser_OutputGroupManagement()
        {
            var lAll = new TOutputCategorySet();
            for (TOutputCategory c = TOutputCategory.eOutput_Netlist; c <= TOutputCategory.eOutput_PostProcess; c++)
                lAll.Set(c);
            return RunProjectDialog(p => DialogManager().RunProjectOutputsForm(p, lAll));
        }

        public bool Import_FromUser_ComponentLinking(IDocument aDocument) =>
            Import_FromUser_Options(OptionsPageName(TProjectOptionsMode.eProjectOptions_ComponentLinking));

        /// <summary>The variant manager over the project; the parameters may name a designator to manage it in context.</summary>
        public bool Import_FromUser_VariantManagement(ref string aParameters)
        {
            string lDesignator = string.Empty;
            if (!string.IsNullOrEmpty(aParameters))
                lDesignator = new DXP.ParameterList(aParameters).GetParameterValueDef("Designator", string.Empty);
            return RunProjectDialog(p => DialogManager().ManageVariants(p, !string.IsNullOrEmpty(lDesignator), false, lDesignator));
        }

        /// <summary>The implementation manager; the parameters may name the model type.</summary>
        public bool Import_FromUser_ImplementationManagement(ref string aParameters)
        {
            string lModelType = string.Empty;
            if (!string.IsNullOrEmpty(aParameters))
                lModelType = new DXP.ParameterList(aParameters).GetParameterValueDef("ModelType", string.Empty);
            return RunProjectDialog(p => DialogManager().RunImplementationManager(lModelType, p, null));
        }

        public bool Import_FromUser_FPGAConfigurationManagement() => Import_FromUser_ProjectConfigurationManagement();

        public bool Import_FromUser_PCBConfigurationManagement() => Import_FromUser_ProjectConfigurationManagement();

        public bool Import_FromUser_LibrarySynch(IDocument aDocument, bool aSilentMode, bool aSelectedPartsOnly, bool aUpdateToLatestRevision) =>
            RunProjectDialog(p => DialogManager().DoLibraryUpdate(p, aDocument, aSilentMode, aSelectedPartsOnly, aUpdateToLatestRevision));

        public bool Import_FromUser_DatabaseUpdate() => RunProjectDialog(p => DialogManager().DoDatabaseUpdate(p, null));

        /// <summary>The page of the project options that a mode names (by the mode's name: no part holds the host's page names).</summary>
        private static string OptionsPageName(TProjectOptionsMode aMode) => aMode.ToString();

        /// <summary>The annotation the mode names, over the whole project.</summary>
        public bool RunAnnotate(TProjectOptionsMode aMode)
        {
            IProject lProject = ProjectAdapter();
            switch (aMode)
            {
                case TProjectOptionsMode.eProjectOptions_AnnotateGUI: return AnnotationUtils.Annotate_RunGUI(lProject, null);
                case TProjectOptionsMode.eProjectOptions_AnnotateResetDesignators: return AnnotationUtils.Annotate_ResetDesignators(lProject, null);
                case TProjectOptionsMode.eProjectOptions_AnnotateResetDuplicates: return AnnotationUtils.Annotate_RunResetDuplicate(lProject, null);
                case TProjectOptionsMode.eProjectOptions_AnnotateQuiet: return AnnotationUtils.Annotate_RunQuiet(lProject, null);
                case TProjectOptionsMode.eProjectOptions_AnnotateQuietAll: return AnnotationUtils.Annotate_RunAll(lProject, null);
                case TProjectOptionsMode.eProjectOptions_BackAnnotate: return AnnotationUtils.Annotate_RunBackAnnotate(lProject, null);
                default: return false;
            }
        }

        /// <summary>Whether ECOs of the project are written to its annotation file (the project option).</summary>
        public bool DoPushECOToAnnotationFile() => PushECOToAnnotationFile;

        /// <summary>The project's configurations (and with them its constraints) read again; true when it has any.</summary>
        public bool UpdateConstraints()
        {
            EnsureStandardConfigurations();
            return GetConfigurationCount() > 0;
        }

        /// <summary>The object a navigation lands on: jumped to in its document, else cross probed.</summary>
        public void BrowseOrJumpOrCrossprobeToDMObject(IServerDocument aServerDocument, IDMObject aObject)
        {
            if (aObject == null)
                return;
            if (aObject.ToClass<Connective>() is Connective lConnective && lConnective.OwnerDocument is SourceDocument lDocument)
                lDocument.DoCrossProbeForObject(lConnective);
            else
                NavigationCrossprober().CrossProbeToObject(aObject, NavigationHighlighter().GetState_HighlightMethodSet(), aServerDocument?.GetFileName() ?? string.Empty);
        }

        #endregion
    }
}
