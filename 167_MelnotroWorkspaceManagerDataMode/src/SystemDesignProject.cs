/*
 * Defines a project type for system-design documents by overriding the base Project rules: which
 * documents it compiles, which it accepts as implementation documents, which option modes it
 * offers, and which object kinds it takes. Nested project files of board-level, system-design or
 * library kind are tracked as owned projects whenever documents are added, removed, or the
 * structure is rebuilt. Export and import add managed-project identifiers to each document's ini
 * section. On import, those identifiers let a nested project be checked out through the workspace
 * when its local file is missing or does not match. Configurations are created as
 * PCBConfiguration.
 */
using System;
using Melnotro.Dxp.Classes;
using Melnotro.Edp.Classes;
using DXP;
using RT_ClientServerInterface;
using RT_CommonInterfaces;
using RT_CompileDocument;
using RT_PrjApplyDeclarations;
using RT_Workspace;
using WS_BasicDeclarations;
using WS_Utils;
using static DXP.GlobalVars;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class SystemDesignProject : Project
    {
        /// <summary>
        /// Sets the object kind after the base constructor runs, so code that inspects ObjectKind
        /// sees this as a system-design project.
        /// </summary>
        public SystemDesignProject() : base(null)
        {
            base.ObjectKind = TWorkspaceObjectId.eIdProjectSystemDesign;
        }

        /// <summary>
        /// Creates configurations of the same type whose name GetConfigurationClassName returns;
        /// change both together.
        /// </summary>
        protected override Configuration CreateConfiguration(Connective aOwnerProject, string aName)
        {
            return new PCBConfiguration(aOwnerProject, aName);
        }

        protected override string GetConfigurationClassName()
        {
            return typeof(PCBConfiguration).Name;
        }

        /// <summary>
        /// Works in two passes over LogicalDocuments. Every mask is cleared first, so no document
        /// still carries a mask from an earlier run when the compile loop reaches it.
        /// </summary>
        protected override void CompileAllLogicalDocuments()
        {
            void ResetCompilationMaskedFlag(object item)
            {
                if (item is SourceDocument doc)
                {
                    doc.CompilationMasked = false;
                }
            };

            LogicalDocuments.ForEach(ResetCompilationMaskedFlag);

            // Compiles only source documents that pass IsValidForCompile and report
            // RequiresCompile; any other item is skipped.
            LogicalDocuments.ForEach((object item) =>
            {
                if (item is SourceDocument doc && 
                    IsValidForCompile(doc) && 
                    doc.RequiresCompile)
                {
                    // The compiler status shows the file name before its compile starts.
                    CompilerStatus().ShowDocument(doc.FileName);
                    doc.Compile();
                }
            });
        }

        /// <summary>
        /// Difference levels, change-order levels and HDL simulation are not offered for this
        /// project type; every other mode is.
        /// </summary>
        public override bool SupportsOptionsMode(TProjectOptionsMode mode)
        {
            bool result;
            switch (mode)
            {
                case TProjectOptionsMode.eProjectOptions_DifferenceLevels:
                case TProjectOptionsMode.eProjectOptions_ChangeOrderLevels:
                case TProjectOptionsMode.eProjectOptions_HDLSimulation:
                    result = false;
                    break;
                default:
                    result = true;
                    break;
            }
            return result;
        }

        public override bool IsPrimaryImplementationDocument(SourceDocument document)
        {
            // Only system-design documents count as primary; a null document gives false.
            return document != null && document.ObjectKind == TWorkspaceObjectId.eIdDocumentSystemDesign;
        }

        /// <summary>
        /// Accepts library projects, system-design documents and multi-board assembly documents;
        /// any other kind, or null, gives false.
        /// </summary>
        public override bool IsValidImplementationDocument(SourceDocument document)
        {
            if (document == null)
            {
                return false;
            }
            TWorkspaceObjectId objectKind = document.ObjectKind;
            bool result;
            if (objectKind == TWorkspaceObjectId.eIdProjectLibrary || objectKind == TWorkspaceObjectId.eIdDocumentSystemDesign || objectKind == TWorkspaceObjectId.eIdDocumentMBA)
            {
                result = true;
            }
            else
            {
                result = false;
            }
            return result;
        }

        public override bool DocumentKindIsValidToCompile(string documentKind)
        {
            return StringUtils.SameText(documentKind, "SdDoc") || StringUtils.SameText(documentKind, "MultiBoardAssembly");
        }

        /// <summary>
        /// Clears and refills the shared fCompileDocumentKinds field on each call, so every caller
        /// gets the same list instance and a later call replaces its contents.
        /// </summary>
        public override TStringList CompileDocumentKinds()
        {
            fCompileDocumentKinds.Clear();
            fCompileDocumentKinds.Add("SCH");
            fCompileDocumentKinds.Add("SdDoc");
            fCompileDocumentKinds.Add("MultiBoardAssembly");
            return fCompileDocumentKinds;
        }

        public override void UpdateOwnedProjectsFromProjectStructure(bool aUpdateProjectsPanel, ref bool aChanged)
        {
            // The count is read once, before the loop starts.
            for (int documentIndex = 0, count = LogicalDocuments.Count; documentIndex < count; documentIndex++)
            {
                SourceDocument sourceDocument = LogicalDocuments[documentIndex];
                // The kind comes from the document's path rather than its ObjectKind, so a nested
                // project file is recognised by its path.
                TWorkspaceObjectId objectIdFromFullPath = BasicUtils.GetObjectIdFromFullPath(sourceDocument.FullPath);
                // Only board-level, system-design and library project paths are passed to
                // UpdateOwnedProject; other documents are left alone.
                if (objectIdFromFullPath == TWorkspaceObjectId.eIdProjectBoardLevel || objectIdFromFullPath == TWorkspaceObjectId.eIdProjectSystemDesign || objectIdFromFullPath == TWorkspaceObjectId.eIdProjectSystemDesign || objectIdFromFullPath == TWorkspaceObjectId.eIdProjectLibrary)
                {
                    UpdateOwnedProject(sourceDocument.FullPath, aUpdateProjectsPanel, ref aChanged);
                }
            }
        }

        public override bool AddSourceDocuments(IStrings aDocumentPaths)
        {
            // The base class adds the documents first. Its result is returned unchanged, and the
            // change flag gathered below stays local.
            bool added = base.AddSourceDocuments(aDocumentPaths);
            bool aChanged = false;
            for (int pathIndex = 0, count = aDocumentPaths.GetCount(); pathIndex < count; pathIndex++)
            {
                string documentPath = aDocumentPaths.GetItem(pathIndex);
                TWorkspaceObjectId objectIdFromFullPath = BasicUtils.GetObjectIdFromFullPath(documentPath);
                if (objectIdFromFullPath == TWorkspaceObjectId.eIdProjectBoardLevel || objectIdFromFullPath == TWorkspaceObjectId.eIdProjectSystemDesign || objectIdFromFullPath == TWorkspaceObjectId.eIdProjectSystemDesign || objectIdFromFullPath == TWorkspaceObjectId.eIdProjectLibrary)
                {
                    // The projects panel is not refreshed from here.
                    UpdateOwnedProject(documentPath, false, ref aChanged);
                }
            }
            return added;
        }

        public override void RemoveSourceDocument(string fileName)
        {
            // The base removal runs first; only afterwards is the matching owned-project entry
            // dropped.
            base.RemoveSourceDocument(fileName);
            TWorkspaceObjectId objectIdFromFullPath = BasicUtils.GetObjectIdFromFullPath(fileName);
            if (objectIdFromFullPath == TWorkspaceObjectId.eIdProjectBoardLevel || objectIdFromFullPath == TWorkspaceObjectId.eIdProjectSystemDesign || objectIdFromFullPath == TWorkspaceObjectId.eIdProjectSystemDesign || objectIdFromFullPath == TWorkspaceObjectId.eIdProjectLibrary)
            {
                // Expands the file name against the project's full path so it matches the form of
                // key searched in OwnedProjects; if no entry matches, nothing is deleted.
                string key = VFSAPI.VFS_ExpandRelativePath(ProjectFullPath(), fileName);
                int ownedIndex = OwnedProjects.IndexOf(key);
                if (ownedIndex >= 0)
                {
                    OwnedProjects.Delete(ownedIndex);
                }
            }
        }

        public override void Export_ToFileDocument(int index, IOptionsWriter iniFile, SourceDocument document)
        {
            // The base writes its fields first. A null document gets only those, because of the
            // early return below.
            base.Export_ToFileDocument(index, iniFile, document);
            if (document == null)
            {
                return;
            }
            // Section names follow "Document" plus the index, so index 3 writes to "Document3",
            // the same name Import_FromFileDocument reads.
            string section = "Document" + index.ToString();
            // A system-design project document carries its own identifiers and is written from
            // those.
            if (document is DocumentSystemDesign_Project)
            {
                DocumentSystemDesign_Project documentSystemDesign_Project = (DocumentSystemDesign_Project)document;
                iniFile.WriteString(section, "VaultGUID", documentSystemDesign_Project.VaultGUID);
                iniFile.WriteString(section, "ManagedProjectGUID", documentSystemDesign_Project.ManagedProjectGUID);
                iniFile.WriteString(section, "RevisionGUID", documentSystemDesign_Project.RevisionGUID);
                iniFile.WriteString(section, "ProjectName", documentSystemDesign_Project.ProjectName);
                iniFile.WriteString(section, "VaultURL", documentSystemDesign_Project.VaultURL);
                iniFile.WriteString(section, "VaultName", documentSystemDesign_Project.VaultName);
            }
            else if (BasicUtils.PathIsProjectFile(document.FullPath) && BasicUtils.TheWorkspace.GetProjectFromPath(document.FullPath) is Project sourceProject)
            {
                iniFile.WriteString(section, "VaultGUID", sourceProject.VaultGUID);
                iniFile.WriteString(section, "ManagedProjectGUID", sourceProject.ManagedProjectGUID);
                iniFile.WriteString(section, "RevisionGUID", sourceProject.RevisionGUID);
                iniFile.WriteString(section, "ProjectName", sourceProject.ProjectFileName());
                // The vault URL and name are written only when the project has a vault.
                if (sourceProject.Vault() != null)
                {
                    iniFile.WriteString(section, "VaultURL", sourceProject.Vault().GetServiceURL());
                    iniFile.WriteString(section, "VaultName", sourceProject.Vault().GetHRID());
                }
            }
        }

        public override void Import_FromFileDocument(int index, IOptionsReader iniFile, ref bool aIsModified)
        {
            // Reads ManagedProjectGUID from the primary file section, not from the document's
            // section, to decide the shared option for checkout.
            bool GetIsSharedOption() => 
                GetIsSharedProjectOption(StringUtils.Unnull(iniFile.ReadString(PrimaryFileId, "ManagedProjectGUID", string.Empty)));

            string empty = string.Empty;
            string section = "Document" + index.ToString();
            // A section without ManagedProjectGUID is a plain document and is handled entirely by
            // the base import.
            if (!iniFile.ValueExists(section, "ManagedProjectGUID"))
            {
                base.Import_FromFileDocument(index, iniFile, ref aIsModified);
                return;
            }
            string vaultGUID = StringUtils.Unnull(iniFile.ReadString(section, "VaultGUID", string.Empty));
            string managedProjectGUID = StringUtils.Unnull(iniFile.ReadString(section, "ManagedProjectGUID", string.Empty));
            string revisionGUID = StringUtils.Unnull(iniFile.ReadString(section, "RevisionGUID", string.Empty));
            string projectName = StringUtils.Unnull(iniFile.ReadString(section, "ProjectName", string.Empty));
            string vaultURL = StringUtils.Unnull(iniFile.ReadString(section, "VaultURL", string.Empty));
            string vaultName = StringUtils.Unnull(iniFile.ReadString(section, "VaultName", string.Empty));
            string itemPath = StringUtils.Unnull(iniFile.ReadString(section, "DocumentPath", string.Empty));
            string loadPathForDocument = GetLoadPathForDocument(itemPath);
            // A checkout is needed when the stored path resolves to nothing, to a missing file, or
            // to a file that is not the project named by the vault and managed-project GUIDs.
            if (string.IsNullOrEmpty(loadPathForDocument) || !System.IO.File.Exists(loadPathForDocument) || !IsRequiredProjectFile(loadPathForDocument, vaultGUID, managedProjectGUID))
            {
                // Trims the trailing backslash so GetDirectoryName yields the parent of the
                // project folder. For example, "C:\Work\Proj\" becomes "C:\Work\Proj", and that
                // gives "C:\Work".
                string checkoutFolder = RtUtils.GetDirectoryName(FullPathProjectFolder().TrimEnd('\\'));
                if (string.IsNullOrEmpty(projectName))
                {
                    projectName = loadPathForDocument;
                }
                // Falls back to the load path when no name is stored, then keeps only the file
                // name without its extension.
                projectName = System.IO.Path.GetFileNameWithoutExtension(projectName);
                // In no-GUI mode no checkout is tried, and GetIsSharedOption is not evaluated. In
                // that case, or on a failed checkout, the document is not added and the project is
                // marked modified.
                if (ProductFeatures.IsNoGUIMode || !BasicUtils.TheWorkspace.CheckoutManagedProject(managedProjectGUID, revisionGUID, out loadPathForDocument, checkoutFolder, projectName, GetIsSharedOption(), vaultGUID))
                {
                    aIsModified = true;
                    return;
                }
                // When the checked-out location differs from the stored DocumentPath, the new path
                // is written straight back to the same ini file and flushed.
                string savePathForDocument = GetSavePathForDocument(loadPathForDocument);
                if (!StringUtils.SameText(savePathForDocument, itemPath))
                {
                    IOptionsWriter optionsWriter_ForIniFile = OptionsManager.Instance.GetOptionsWriter_ForIniFile(iniFile.GetFileName());
                    optionsWriter_ForIniFile.WriteString(section, "DocumentPath", savePathForDocument);
                    optionsWriter_ForIniFile.Flush();
                    aIsModified = true;
                }
            }
            SourceDocument sourceDocument = AddAsSubManagedProject(loadPathForDocument, vaultGUID, managedProjectGUID, revisionGUID, System.IO.Path.GetFileName(loadPathForDocument), vaultURL, vaultName);
            // When the managed project cannot be added, an error names it, and the project is
            // marked modified, so the missing entry is not kept.
            if (sourceDocument == null)
            {
                Utils.ShowError(projectName + " could not be found and will be removed from the project.", empty);
                aIsModified = true;
                return;
            }
            // The remaining settings of the section are applied to the added document.
            DoImportFromFileDocument(iniFile, section, sourceDocument);
        }

        /// <summary>
        /// Rejects the free-documents project, the workspace and library documents; every other
        /// kind is accepted.
        /// </summary>
        public override bool AcceptObjectKind(TWorkspaceObjectId aObjectKind)
        {
            bool result;
            switch (aObjectKind)
            {
                case TWorkspaceObjectId.eIdProjectFreeDocuments:
                case TWorkspaceObjectId.eIdWorkspace:
                case TWorkspaceObjectId.eIdDocumentMelnotroLibrary:
                    result = false;
                    break;
                default:
                    result = true;
                    break;
            }
            return result;
        }

        public override bool IsViewOnly()
        {
            // View-only is a product-wide system feature setting, so every project of this type
            // gets the same answer.
            return EDP.GlobalVars.ProductFeatures.GetSystemFeatures().SystemLevelDesignViewOnly();
        }
    }
}
