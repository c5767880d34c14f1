/*
 * Keeps a draftsman document registered with the data model and its DocumentID in step with the
 * file. Loading, a project change and a property change all go through LoadDraftsmanDocument. That
 * method reuses the data model's interface for the current id when its file name matches FullPath,
 * otherwise loads by path, and then reads the id from the file. Unloading removes the entry by id
 * and falls back to removing it by path. Replicate carries the id over to the copy.
 */
using System;
using RT_Workspace;

namespace Melnotro.WorkspaceManager.DataModel
{
    using DataModelInterfaces;
    using INIFileParser;
    using Rt_Schematic;
    using Melnotro.Edp.Classes;
    using RT_ClientServerInterface;
    using INTEROP_DTREE;
    using RT_Lib;
    using RtSchTransforms;

    internal class DocumentDraftsman : SourceDocument
    {
        public DocumentDraftsman(Connective aProject, string aFullPath) : base (aProject, aFullPath)
        {
            
        }

        public DocumentDraftsman(Connective aSourceDocument, Connective aSource) : base(aSourceDocument, aSource)
        {

        }

        public override void DocumentLoaded()
        {
            base.DocumentLoaded();
            // The base handling runs before the data model entry is loaded.
            LoadDraftsmanDocument();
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
                    this.DataModel.RemoveDocumentByPath(FullPath);
                }
            }
        }

        public override void DocumentPropertiesChanged(string fullPath)
        {
            base.DocumentPropertiesChanged(fullPath);

            if (this.DataModel != null)
            {
                // The reload comes before the write lock, so DocumentChanged below sees any
                // refreshed DocumentID.
                LoadDraftsmanDocument();

                // BeginWrite and EndWrite are paired through try/finally, so the lock is released
                // even if DocumentChanged throws.
                this.DataModel.BeginWrite();
                try
                {
                    object serverDocObj;
                    // Change notification happens only when an interface is found for the path and
                    // it is an IServerDocument.
                    if (this.DataModel.FindDocumentInterfaceByPath(fullPath, out serverDocObj) && serverDocObj is IServerDocument)
                    {
                        this.DataModel.DocumentChanged(fullPath, DocumentID);
                        TrySetDocumentID(DocumentID);
                    }
                }
                finally
                {
                    this.DataModel.EndWrite();
                }
            }
        }

        #region Protected methods

        protected override void SetProject(Connective value)
        {
            // For the same project, nothing is removed, and the document reloads only when that
            // project is of the project kind.
            if (!Object.ReferenceEquals(fProject, value))
            {
                if (fProject != null)
                {
                    // The old project's entry is removed by path before fProject is replaced.
                    this.DataModel.RemoveDocumentByPath(FullPath);
                }

                fProject = value;

                if (value != null)
                {
                    // A null project only detaches the document; a non-null one loads it.
                    LoadDraftsmanDocument();
                }
            }
            else if (value != null && value.ObjectKind == RT_Workspace.TWorkspaceObjectId.eWorkspaceObject_Project)
            {
                LoadDraftsmanDocument();
            }
        }

        #endregion

        #region Overriden methods

        public override SourceDocument Replicate()
        {
            DocumentDraftsman newDoc = new DocumentDraftsman(this.Project, FullPath);
            // The constructor does not copy the id, so it is set here.
            newDoc.TrySetDocumentID(DocumentID);
            return newDoc;
        }

        #endregion

        #region Private methods

        private void LoadDraftsmanDocument()
        {
            IServerDocument serverDocument = null;

            // Without a data model, nothing loads and DocumentID stays as it is.
            if (this.DataModel == null)
                return;

            object serverDocObj;

            if (!String.IsNullOrEmpty(DocumentID) && this.DataModel.SupportsDocumentInterface(DocumentID, out serverDocObj))
            {
                serverDocument = serverDocObj as IServerDocument;

                // If the interface known under the id belongs to another file, it is discarded and
                // the file is loaded by path instead.
                if (serverDocument != null && !DXP.StringUtils.SameText(serverDocument.GetFileName(), FullPath))
                {
                    serverDocument = null;
                }
            }

            if (serverDocument == null)
            {
                // A direct cast, so a non-null result of another type throws InvalidCastException.
                serverDocument = (IServerDocument)this.DataModel.LoadDocumentByPath(FullPath);
            }
            if (serverDocument != null)
            {
                // The id comes from the file itself; if it cannot be read, DocumentID is left
                // unchanged.
                if (EDP.RtDraftsmanUtils.TryGetDraftsmanDocumentId(FullPath, out var id))
                {
                    TrySetDocumentID(id);
                }
            }
        }

        #endregion
    }
}
