/*
 * Represents an electronics-system-design document kept registered with the data model, with its
 * DocumentID synced to the schematic interface's unique id. Loading is skipped when there is no
 * schematic server or data model, or while the data model is already loading this path. A project
 * change and loading both go through LoadElectronicsSystemDesign. That method reuses the interface
 * for the current id when its document name matches FullPath and otherwise loads by path.
 * Unloading removes the entry by id, with the path as a fallback.
 */
using RT_Workspace;
using System;

namespace Melnotro.WorkspaceManager.DataModel
{
    using RtSchTransforms;

    internal class DocumentElectronicsSystemDesign : SourceDocument
    {
        public DocumentElectronicsSystemDesign(Connective aOwnerProject, string aFullPath) : base(aOwnerProject, aFullPath)
        {
            this.ObjectKind = RT_Workspace.TWorkspaceObjectId.eIdDocumentElectronicsSystemDesign;
        }

        public DocumentElectronicsSystemDesign(Connective aSourceDocument, Connective aSource) : base(aSourceDocument, aSource)
        {

        }

        #region Overriden methods

        public override void DocumentLoaded()
        {
            // DocumentLoaded does not call the base here and returns early while InDocumentLoading
            // reports this path.
            if (this.DataModel == null || this.DataModel.InDocumentLoading(this.FullPath))
            {
                return;
            }
            this.LoadElectronicsSystemDesign();
        }

        public override void DocumentUnloaded()
        {
            base.DocumentUnloaded();
            if (this.DataModel != null)
            {
                // Removal falls back to the path when there is no id or when removal by id returns
                // false.
                if (String.IsNullOrEmpty(DocumentID) || !this.DataModel.RemoveDocument(DocumentID))
                {
                    this.DataModel.RemoveDocumentByPath(this.FullPath);
                }
            }
        }

        public override void DocumentPropertiesChanged(string fullPath)
        {
            if (this.DataModel != null)
            {
                // The write lock is held for the lookup and update and is released in finally.
                this.DataModel.BeginWrite();
                try
                {
                    if (this.DataModel.FindDocumentInterfaceByPath(fullPath, out var serverDocObj))
                    {
                        // Only an electronics-system-design interface triggers the update; other
                        // objects leave the state unchanged.
                        if (serverDocObj is Rt_Schematic.ISch_ElectronicsSystemDesignDocument designDocument)
                        {
                            // The same unique id is both reported to DocumentChanged and stored as
                            // DocumentID.
                            this.DataModel.DocumentChanged(fullPath, designDocument.GetState_UniqueId());
                            this.TrySetDocumentID(designDocument.GetState_UniqueId());
                        }
                    }
                }
                finally
                {
                    this.DataModel.EndWrite();
                }
            }
        }

        protected override void SetProject(Connective value)
        {
            if (!Object.ReferenceEquals(fProject, value))
            {
                if (fProject != null)
                {
                    // The old project's entry is removed by path before fProject is replaced.
                    this.DataModel.RemoveDocumentByPath(this.FullPath);
                }

                fProject = value;

                if (value != null)
                {
                    // A null project only detaches the document; a non-null one loads it.
                    this.LoadElectronicsSystemDesign();
                }
            }
            else if (value != null && value.ObjectKind == RT_Workspace.TWorkspaceObjectId.eWorkspaceObject_Project)
            {
                // For the same project, the document reloads only when that project is of the
                // project kind.
                this.LoadElectronicsSystemDesign();
            }
        }

        public override SourceDocument Replicate()
        {
            DocumentElectronicsSystemDesign newDocument = new DocumentElectronicsSystemDesign(this.Project, this.FullPath);
            // The constructor does not copy the id, so it is set here.
            newDocument.TrySetDocumentID(this.DocumentID);

            return newDocument;
        }

        #endregion

        #region Private methods

        private void LoadElectronicsSystemDesign()
        {
            // Without a schematic server, nothing loads and DocumentID stays as it is.
            if (SCH.GlobalVars.SchServer == null)
            {
                return;
            }
            if (this.DataModel == null)
            {
                return;
            }
            Rt_Schematic.ISch_ElectronicsSystemDesignDocument esdDocument = null;
            if (!String.IsNullOrEmpty(DocumentID) && this.DataModel.SupportsDocumentInterface(DocumentID, out var esdDocumentObj))
            {
                esdDocument = esdDocumentObj as Rt_Schematic.ISch_ElectronicsSystemDesignDocument;

                // If the interface known under the id names another file, it is discarded and the
                // file is loaded by path instead.
                if (esdDocument != null && !DXP.StringUtils.SameText(esdDocument.GetState_DocumentName(), FullPath))
                {
                    esdDocument = null;
                }
            }
            if (esdDocument == null)
            {
                // A direct cast, so a non-null result of another type throws InvalidCastException.
                esdDocument = (Rt_Schematic.ISch_ElectronicsSystemDesignDocument)this.DataModel.LoadDocumentByPath(this.FullPath);
            }

            if (esdDocument != null)
            {
                // DocumentID takes the document's unique id whichever way the interface was
                // obtained.
                this.TrySetDocumentID(esdDocument.GetState_UniqueId());
            }
        }


        #endregion
    }
}
