/*
 * Project kind for solutions, which list other projects as their documents. A solution offers no
 * option pages, is view-only and accepts no object kinds. It refreshes its owned projects from
 * logical documents whose path maps to a project kind. When reading the project file, entries for
 * managed projects are located on disk or checked out before being added as sub-projects, and
 * other entries go to the base reader.
 */
namespace Melnotro.WorkspaceManager.DataModel
{
    using AD_Common;
    using Melnotro.WorkspaceManager.Core;
    using DXP;
    using DXPBasePathItems;
    using EDMS_FileUtilities;
    using IntegratedLibraryUtils;
    using RT_CommonInterfaces;
    using RT_CompilerExtensions.Interfaces;
    using RT_Edif;
    using RT_Workspace;
    using System.IO;
    using System.Linq;

    internal class Solution : Project
    {
        public Solution() :
            base(null)
        {
            ObjectKind = TWorkspaceObjectId.eIdProjectSolution;
        }

        #region Public Methods
        /// <summary>
        /// Solutions don't have options
        /// </summary>
        public override bool SupportsOptionsMode(WS_BasicDeclarations.TProjectOptionsMode mode)
        {
            return false;
        }

        public override void UpdateOwnedProjectsFromProjectStructure(bool aUpdateProjectsPanel, ref bool aChanged)
        {
            // Each logical document whose path maps to a board, FPGA or library project is passed
            // to UpdateOwnedProject; aChanged gathers the result across all calls.
            for (int i = 0; i < this.LogicalDocuments.Count; i++)
            {
                SourceDocument document = this.LogicalDocuments[i];

                TWorkspaceObjectId objectId = BasicUtils.GetObjectIdFromFullPath(document.FullPath);

                if (objectId ==  TWorkspaceObjectId.eWorkspaceObject_Project ||
                    objectId == TWorkspaceObjectId.eIdProjectFPGA ||
                    objectId == TWorkspaceObjectId.eIdProjectFPGA||
                    objectId == TWorkspaceObjectId.eIdProjectLibrary) 
                {
                    UpdateOwnedProject(document.FullPath, aUpdateProjectsPanel, ref aChanged);
                }
            }
        }

        #endregion

        public override void Import_FromFileDocument(int index, RT_ClientServerInterface.IOptionsReader iniFile, ref bool aIsModified)
        {
            // Entries without a ManagedProjectGUID are ordinary documents and are read by the base
            // class.
            string documentName = "Document" + index.ToString();

            if (!iniFile.ValueExists(documentName, "ManagedProjectGUID"))
            {
                base.Import_FromFileDocument(index, iniFile, ref aIsModified);
                return;
            }

            string path = iniFile.ReadString(documentName, "DocumentPath", string.Empty);
            string vVaultGuid = iniFile.ReadString(documentName, "VaultGUID", string.Empty);
            string vFilterDataManagedObjectID = iniFile.ReadString(documentName, "ManagedProjectGUID", string.Empty);
            string vVaultName = iniFile.ReadString(documentName, "VaultName", string.Empty);

            // Read the local file target folder.
            string projectDefaultPath = IoCProvider.Resolve<IWorkspacePreferences>().GetDefaultDocumentPath();
            
            // Without a default path the entry is skipped, and aIsModified is left unchanged.
            if (string.IsNullOrEmpty(projectDefaultPath))
            {
                Utils.ShowError("Default projects path is not defined", string.Empty);
                return;
            }

            string projectFileName = Path.GetFileNameWithoutExtension(path);
            // The expected copy is the default path, then the project name, then the stored path;
            // for example, "Board.PrjPcb" resolves under the default path in a "Board" folder. If
            // the stored path is rooted, Path.Combine returns it unchanged.
            string vExpectedCheckoutPath = Path.Combine(projectDefaultPath, projectFileName, path);
            if (!File.Exists(vExpectedCheckoutPath) || !Project.IsRequiredProjectFile(vExpectedCheckoutPath, vVaultGuid, vFilterDataManagedObjectID))
            {
                // The checkout writes its own resulting path into vExpectedCheckoutPath. With no
                // GUI, or if checkout fails, the entry is dropped.
                if (DXP.ProductFeatures.IsNoGUIMode || !BasicUtils.TheWorkspace.CheckoutManagedProject(
                        vFilterDataManagedObjectID,
                        string.Empty,
                        out vExpectedCheckoutPath,
                        projectDefaultPath,
                        projectFileName,
                        false,
                        vVaultGuid,
                        true))
                {
                    // Marking the project modified lets the dropped entry be left out when the
                    // file is saved again.
                    aIsModified = true;
                    return;
                }
            }

            SourceDocument vNewLogical =
                this.AddAsSubManagedProject(vExpectedCheckoutPath, vVaultGuid, vFilterDataManagedObjectID,
                string.Empty,
                Path.GetFileName(vExpectedCheckoutPath),
                string.Empty,
                vVaultName);
                
            // A null result means the sub-project could not be added; the user is told and the
            // entry is treated as removed.
            if (vNewLogical == null)
            {
                Utils.ShowError(string.Concat(projectFileName, " could not be found and will be removed from the project."), string.Empty);
                aIsModified = true;
                return;
            }

            // Only entries that were found or checked out and then added have their remaining
            // settings read.
            DoImportFromFileDocument(iniFile, documentName, vNewLogical);
        }

        /// <summary>
        /// Solutions accept no object kind and are view-only, so items are not added to them
        /// through these paths.
        /// </summary>
        public override bool AcceptObjectKind(TWorkspaceObjectId aObjectKind)
        {
            return false;
        }
        public override bool IsViewOnly()
        {
            return true;
        }
    }
}
