/*
 * Provides the workspace data-model classes for several project document kinds. Each class derives
 * from SourceDocument, directly or through DocumentConstraints or DocumentGeneric, and its path
 * constructor sets ObjectKind. The three harness document classes share one lifecycle with the
 * DataModel. They load or reuse a server document when loaded or attached to a project, keep its
 * unique id through TrySetDocumentID, refresh it inside a BeginWrite/EndWrite pair when properties
 * change, and remove it by id or by path when unloaded or moved. The harness definitions document
 * makes its Project free the definitions it owns, while the PCAD and netlist classes supply their
 * own Compile steps.
 */
using Melnotro.DelphiScriptImplementation;
using Melnotro.ISourceControlService;
using Melnotro.WorkspaceManager.Core;
using DXP.IntegratedLibrary;
using Pcb;
using RT_ClientServerInterface;
using SCH;
using System.Collections.Generic;
using System.Linq;
using DXP;
using DXP.FreeDocuments.Genealogy;
using Rt_Base;
using WSInterfacesRoutes;
using WSInterfacesRoutes.Routes;
using Melnotro.ISourceControlService.Common;
using Melnotro.WorkspaceManager.Query;
using Rt_TreeListAdapter;

namespace Melnotro.WorkspaceManager.DataModel
{
    #region DocumentGeneric

    /// <summary>
    /// Generic project document.
    /// </summary>
    class DocumentGeneric : SourceDocument
    {
        #region CTOR

        /// <summary>
        /// Path constructor used for a new document in a project; it fixes ObjectKind to the
        /// generic document kind.
        /// </summary>
        public DocumentGeneric(Connective aOwnerProject, string aFullPath) : base(aOwnerProject, aFullPath)
        {
            ObjectKind = RT_Workspace.TWorkspaceObjectId.eIdDocumentGeneric;
        }

        /// <summary>
        /// Copy constructor passes both connectives to the base and sets no ObjectKind here, unlike
        /// the path constructor.
        /// </summary>
        public DocumentGeneric(Connective aSourceDocument, Connective aSource) : base(aSourceDocument, aSource)
        {
        }

        #endregion

        #region IConnective

        /// <summary>
        /// Builds a fresh instance from the owning project and path only, so state beyond what the
        /// path constructor sets is not carried to the replica.
        /// </summary>
        public override SourceDocument Replicate()
        {
            return new DocumentGeneric(this.Project, FullPath);
        }

        #endregion

        public override void Compile()
        {
            // Nothing to compile for the generic document
        }

        /// <summary>
        /// Image index comes from the document kind; the lookup's second argument is passed as
        /// false.
        /// </summary>
        public override int ImageIndex()
        {
            int vDocumentsImageIndex = DMObjectHelper.GetImageIndexFromDocumentKind(this.DocumentKind(), false);
            // A negative result from the kind lookup is replaced by a fixed fallback index, so
            // callers never receive a negative image index.
            if (vDocumentsImageIndex < 0)
            {
                vDocumentsImageIndex = 62; // iword_Untitled
            }
            return vDocumentsImageIndex;
        }

        /// <summary>
        /// The kind string shown for this object is the description registered for its
        /// DocumentKind, not a fixed text.
        /// </summary>
        public override string GetState_ObjectKindString()
        {
            return WMBasicUtils.GetDescriptionForDocumentKind(DocumentKind());
        }
    }

    #endregion

    #region DocumentHarnessDefinitions

    /// <summary>
    /// Harness definitions document; it is built on DocumentConstraints and sets its own ObjectKind
    /// in both constructors.
    /// </summary>
    class DocumentHarnessDefinitions : DocumentConstraints
    {
        #region CTOR

        public DocumentHarnessDefinitions(Connective aOwnerProject, string aFullPath) : base(aOwnerProject, aFullPath)
        {
            this.ObjectKind = RT_Workspace.TWorkspaceObjectId.eIdDocumentHarnessDefinitions;
        }

        public DocumentHarnessDefinitions(Connective aSourceDocument, Connective aSource) : base(aSourceDocument, aSource)
        {
            this.ObjectKind = RT_Workspace.TWorkspaceObjectId.eIdDocumentHarnessDefinitions;
        }

        #endregion

        #region DTOR

        /// <summary>
        /// Definitions are only freed on the managed disposing path; base.Dispose runs in every
        /// case afterwards.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                DestroyOwnHarnessDefinitions();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Required because the DataModel has a Dictionary<Document*UniqueName, HarnessDefinition ref> which will keep
        /// allocate memory for all the HarnessDefinitions as long as the docuemnt is open in the editor.
        /// </summary>
        private void DestroyOwnHarnessDefinitions()
        {
            // A document with no project has no definitions registered anywhere, so nothing is
            // freed; otherwise the owner is cast to Project, which holds the definitions keyed by
            // their owner.
            if ((this.Project != null))
            {
                ((Project)Project).FreeAndClearHarnessDefinitionsByTheirOwner(this);
            }
        }

        #endregion

        #region IConnective

        /// <summary>
        /// Freeing happens before base.SetProject because DestroyOwnHarnessDefinitions reads
        /// this.Project; after the base call it would ask the new project, and the old project
        /// would keep this document's definitions.
        /// </summary>
        protected override void SetProject(Connective aValue)
        {
            // Reassigning the same project keeps the definitions; only a real change, including to
            // null, frees them.
            if (Project != aValue)
            {
                // Destroy harness definitions objects owned by this, before the document is removed from Project
                DestroyOwnHarnessDefinitions();
            }

            base.SetProject(aValue);
        }

        #endregion
    }

    #endregion

    #region DocumentHarnessLayoutDrawing

    /// <summary>
    /// Harness layout drawing document whose content lives as a server document in the DataModel,
    /// tracked by DocumentID and by FullPath.
    /// </summary>
    class DocumentHarnessLayoutDrawing : SourceDocument
    {
        #region Constructor methods

        public DocumentHarnessLayoutDrawing(Connective aOwnerProject, string aFullPath) : base(aOwnerProject, aFullPath)
        {
            this.ObjectKind = RT_Workspace.TWorkspaceObjectId.eIdDocumentHarnessLayoutDrawing;
        }

        public DocumentHarnessLayoutDrawing(Connective aSourceDocument, Connective aSource) : base(aSourceDocument,
            aSource)
        {
        }

        #endregion

        #region ISourceDocument

        /// <summary>
        /// Called when the editor has loaded the document; it makes sure the DataModel has a
        /// matching layout drawing and records its id.
        /// </summary>
        public override void DocumentLoaded()
        {
            // suppress load if given connective has been replicated after document loading
            if (DataModel == null || DataModel.InDocumentLoading(FullPath))
            {
                return;
            }

            LoadLayoutDrawing();
        }

        /// <summary>
        /// Base unload runs first; afterwards the DataModel entry is dropped by id, and by path
        /// when there is no id or removal by id fails.
        /// </summary>
        public override void DocumentUnloaded()
        {
            base.DocumentUnloaded();
            if (DataModel != null)
            {
                // DocumentID is added to DataModel on load by correct key
                if (string.IsNullOrEmpty(DocumentID) || !DataModel.RemoveDocument(DocumentID))
                {
                    DataModel.RemoveDocumentByPath(FullPath);
                }
            }
        }

        /// <summary>
        /// The path argument, not FullPath, selects the DataModel entry; the change is only
        /// reported and the id only updated when that entry is a harness layout drawing.
        /// </summary>
        public override void DocumentPropertiesChanged(string fullPath)
        {
            if (DataModel != null)
            {
                // The write section wraps lookup and update together, and EndWrite sits in finally
                // so the DataModel is released even when the lookup or notification throws.
                DataModel.BeginWrite();
                try
                {
                    if (DataModel.FindDocumentInterfaceByPath(fullPath, out var documentIntf))
                    {
                        if (documentIntf is Rt_Schematic.ISch_HarnessLayoutDrawing harnessLayoutDrawing)
                        {
                            DataModel.DocumentChanged(fullPath, harnessLayoutDrawing.GetState_UniqueId());
                            TrySetDocumentID(harnessLayoutDrawing.GetState_UniqueId());
                        }
                    }
                }
                finally
                {
                    DataModel.EndWrite();
                }
            }
        }

        #endregion

        #region IConnective

        /// <summary>
        /// Sets fProject directly instead of calling base.SetProject, so the base project-change
        /// steps do not run for this class.
        /// </summary>
        protected override void SetProject(Connective value)
        {
            // On a real change the entry loaded under the old project is removed by path before
            // the field changes, then the drawing is loaded again for the new project. Moving to
            // null only removes it.
            if (fProject != value)
            {
                // remove the document if we load once with another project
                if (fProject != null)
                {
                    DataModel.RemoveDocumentByPath(FullPath);
                }

                fProject = value;

                // reload now with new project
                if (value != null)
                {
                    LoadLayoutDrawing();
                }
            }
            else if (value != null && value.ObjectKind == RT_Workspace.TWorkspaceObjectId.eWorkspaceObject_Project)
            {
                LoadLayoutDrawing();
            }
        }

        #endregion

        #region ISourceDocument

        public override SourceDocument Replicate()
        {
            var clone = new DocumentHarnessLayoutDrawing(Project, FullPath);
            clone.TrySetDocumentID(DocumentID);
            return clone;
        }

        #endregion

        #region Load Stuff

        /// <summary>
        /// Needs both the schematic server and the DataModel; with either missing nothing is loaded
        /// and DocumentID stays as it is.
        /// </summary>
        private void LoadLayoutDrawing()
        {
            if (SCH.GlobalVars.SchServer == null)
            {
                return;
            }

            if (DataModel == null)
            {
                return;
            }

            Rt_Schematic.ISch_HarnessLayoutDrawing harnessLayoutDrawing = null;
            bool alreadyLoaded = false;
            // Reuse requires a known id whose DataModel interface is a layout drawing with a
            // document name matching FullPath by SameText. Example: id set and name equal to
            // FullPath gives alreadyLoaded true and no new load. Id set but name pointing at
            // another path gives a fresh load by FullPath.
            if (!string.IsNullOrEmpty(DocumentID) && DataModel.SupportsDocumentInterface(DocumentID, out var documentIntf))
            {
                harnessLayoutDrawing = documentIntf as Rt_Schematic.ISch_HarnessLayoutDrawing;
                alreadyLoaded = harnessLayoutDrawing != null && StringUtils.SameText(harnessLayoutDrawing.GetState_DocumentName(), FullPath);
            }

            // The direct cast means LoadDocumentByPath must return null or a harness layout
            // drawing; any other type throws here.
            if (!alreadyLoaded)
            {
                // start new server document
                harnessLayoutDrawing = (Rt_Schematic.ISch_HarnessLayoutDrawing)DataModel.LoadDocumentByPath(FullPath);
            }

            // A null result leaves DocumentID unchanged; otherwise the server document's unique id
            // is passed to TrySetDocumentID.
            if (harnessLayoutDrawing != null)
            {
                TrySetDocumentID(harnessLayoutDrawing.GetState_UniqueId());
            }
        }

        #endregion
    }

    #endregion

    #region DocumentHarnessLibrary

    /// <summary>
    /// Harness library document; same lifecycle as the layout drawing, except that attaching to a
    /// project only loads while no DocumentID is known.
    /// </summary>
    class DocumentHarnessLibrary : SourceDocument
    {
        #region Constructor methods

        public DocumentHarnessLibrary(Connective aOwnerProject, string aFullPath) : base(aOwnerProject, aFullPath)
        {
            this.ObjectKind = RT_Workspace.TWorkspaceObjectId.eIdDocumentHarnessLibrary;
        }

        public DocumentHarnessLibrary(Connective aSourceDocument, Connective aSource) : base(aSourceDocument, aSource)
        {
        }

        #endregion

        #region ISourceDocument

        /// <summary>
        /// Skips while the DataModel is missing or already loading this path, otherwise loads or
        /// reuses the library.
        /// </summary>
        public override void DocumentLoaded()
        {
            // suppress load if given connective has been replicated after document loading
            if (DataModel == null || DataModel.InDocumentLoading(FullPath))
            {
                return;
            }

            LoadHarnessLibrary();
        }

        /// <summary>
        /// Same unload order as the other harness documents: base first, then removal by id with
        /// removal by path as the fallback.
        /// </summary>
        public override void DocumentUnloaded()
        {
            base.DocumentUnloaded();
            if (DataModel != null)
            {
                // DocumentID is added to DataModel on load by correct key
                if (string.IsNullOrEmpty(DocumentID) || !DataModel.RemoveDocument(DocumentID))
                {
                    DataModel.RemoveDocumentByPath(FullPath);
                }
            }
        }

        /// <summary>
        /// Only a DataModel entry that is a harness library triggers DocumentChanged and an id
        /// update; other entry types are ignored.
        /// </summary>
        public override void DocumentPropertiesChanged(string fullPath)
        {
            if (DataModel != null)
            {
                DataModel.BeginWrite();
                try
                {
                    if (DataModel.FindDocumentInterfaceByPath(fullPath, out var documentIntf))
                    {
                        if (documentIntf is Rt_Schematic.ISch_HarnessLibrary harnessLibrary)
                        {
                            DataModel.DocumentChanged(fullPath, harnessLibrary.GetState_UniqueId());
                            TrySetDocumentID(harnessLibrary.GetState_UniqueId());
                        }
                    }
                }
                finally
                {
                    DataModel.EndWrite();
                }
            }
        }

        #endregion

        #region IConnective

        /// <summary>
        /// Writes fProject directly; on a real change the old entry is removed by path before the
        /// new project is stored.
        /// </summary>
        protected override void SetProject(Connective value)
        {
            if (fProject != value)
            {
                // remove the document if we load once with another project
                if (fProject != null)
                {
                    DataModel.RemoveDocumentByPath(FullPath);
                }

                fProject = value;

                // reload now with new project id document not already loaded
                if (value != null && string.IsNullOrEmpty(DocumentID))
                {
                    LoadHarnessLibrary();
                }
            }
            else if (value != null && value.ObjectKind == RT_Workspace.TWorkspaceObjectId.eWorkspaceObject_Project && string.IsNullOrEmpty(DocumentID))
            {
                // do not load the document if the document is already in DataModel
                LoadHarnessLibrary();
            }
        }

        #endregion

        #region ISourceDocument

        /// <summary>
        /// Unlike DocumentIntLib or DocumentPCAD, the replica also receives this document's id, so
        /// it points at the same DataModel entry.
        /// </summary>
        public override SourceDocument Replicate()
        {
            var clone = new DocumentHarnessLibrary(Project, FullPath);
            clone.TrySetDocumentID(DocumentID);
            return clone;
        }

        #endregion

        #region Load Stuff

        /// <summary>
        /// Returns early without a schematic server or DataModel. Otherwise it reuses the entry for
        /// DocumentID when that entry is a harness library named like FullPath, and loads one by
        /// path in any other case.
        /// </summary>
        private void LoadHarnessLibrary()
        {
            if (SCH.GlobalVars.SchServer == null)
            {
                return;
            }

            if (DataModel == null)
            {
                return;
            }

            Rt_Schematic.ISch_HarnessLibrary harnessLibrary = null;
            bool alreadyLoaded = false;
            if (!string.IsNullOrEmpty(DocumentID) && DataModel.SupportsDocumentInterface(DocumentID, out var documentIntf))
            {
                harnessLibrary = documentIntf as Rt_Schematic.ISch_HarnessLibrary;
                alreadyLoaded = harnessLibrary != null && StringUtils.SameText(harnessLibrary.GetState_DocumentName(), FullPath);
            }

            // Direct cast: the loaded interface must be null or a harness library, or an exception
            // is thrown.
            if (!alreadyLoaded)
            {
                // start new server document
                harnessLibrary = (Rt_Schematic.ISch_HarnessLibrary)DataModel.LoadDocumentByPath(FullPath);
            }

            // The id from the server document is only passed on when a library was found or
            // loaded.
            if (harnessLibrary != null)
            {
                TrySetDocumentID(harnessLibrary.GetState_UniqueId());
            }
        }

        #endregion
    }

    #endregion

    #region DocumentHarnessWiringDiagram

    /// <summary>
    /// Harness wiring diagram document; its load, unload, property and project handling match the
    /// layout drawing, with the wiring diagram interface type.
    /// </summary>
    class DocumentHarnessWiringDiagram : SourceDocument
    {
        #region Constructor methods

        public DocumentHarnessWiringDiagram(Connective aOwnerProject, string aFullPath) : base(aOwnerProject, aFullPath)
        {
            this.ObjectKind = RT_Workspace.TWorkspaceObjectId.eIdDocumentHarnessWiringDiagram;
        }

        public DocumentHarnessWiringDiagram(Connective aSourceDocument, Connective aSource) : base(aSourceDocument,
            aSource)
        {
        }

        #endregion

        #region ISourceDocument

        /// <summary>
        /// Skips when there is no DataModel or the path is in the middle of loading, which covers a
        /// replica created during loading.
        /// </summary>
        public override void DocumentLoaded()
        {
            // suppress load if given connective has been replicated after document loading
            if (DataModel == null || DataModel.InDocumentLoading(FullPath))
            {
                return;
            }

            LoadWiringDiagram();
        }

        /// <summary>
        /// Entries added under their id are removed by id; without an id, or if that removal fails,
        /// removal falls back to FullPath.
        /// </summary>
        public override void DocumentUnloaded()
        {
            base.DocumentUnloaded();
            if (DataModel != null)
            {
                // DocumentID is added to DataModel on load by correct key
                if (string.IsNullOrEmpty(DocumentID) || !DataModel.RemoveDocument(DocumentID))
                {
                    DataModel.RemoveDocumentByPath(FullPath);
                }
            }
        }

        /// <summary>
        /// The BeginWrite/EndWrite pair surrounds lookup and notification; only a wiring diagram
        /// entry updates DocumentChanged and the id.
        /// </summary>
        public override void DocumentPropertiesChanged(string fullPath)
        {
            if (DataModel != null)
            {
                DataModel.BeginWrite();
                try
                {
                    if (DataModel.FindDocumentInterfaceByPath(fullPath, out var documentIntf))
                    {
                        if (documentIntf is Rt_Schematic.ISch_HarnessWiringDiagram harnessWiringDiagram)
                        {
                            DataModel.DocumentChanged(fullPath, harnessWiringDiagram.GetState_UniqueId());
                            TrySetDocumentID(harnessWiringDiagram.GetState_UniqueId());
                        }
                    }
                }
                finally
                {
                    DataModel.EndWrite();
                }
            }
        }

        #endregion

        #region IConnective

        /// <summary>
        /// Project changes remove the old path entry and reload for a non-null project. The same
        /// project object being set again also triggers a reload, which reuses the existing entry
        /// when the id still matches.
        /// </summary>
        protected override void SetProject(Connective value)
        {
            if (fProject != value)
            {
                // remove the document if we load once with another project
                if (fProject != null)
                {
                    DataModel.RemoveDocumentByPath(FullPath);
                }

                fProject = value;

                // reload now with new project
                if (value != null)
                {
                    LoadWiringDiagram();
                }
            }
            else if (value != null && value.ObjectKind == RT_Workspace.TWorkspaceObjectId.eWorkspaceObject_Project)
            {
                LoadWiringDiagram();
            }
        }

        #endregion

        #region ISourceDocument

        /// <summary>
        /// The replica is built from project and path and then given this document's id, so it is
        /// linked to the same server document.
        /// </summary>
        public override SourceDocument Replicate()
        {
            var clone = new DocumentHarnessWiringDiagram(Project, FullPath);
            clone.TrySetDocumentID(DocumentID);
            return clone;
        }

        #endregion

        #region Load Stuff

        /// <summary>
        /// Load wiring diagram to server.
        /// </summary>
        private void LoadWiringDiagram()
        {
            // Without the schematic server or DataModel the diagram cannot be loaded and the
            // method does nothing.
            if (SCH.GlobalVars.SchServer == null)
            {
                return;
            }

            if (DataModel == null)
            {
                return;
            }

            Rt_Schematic.ISch_HarnessWiringDiagram harnessWiringDiagram = null;
            bool alreadyLoaded = false;
            // An existing entry is only reused when it is a wiring diagram whose document name
            // matches FullPath by SameText; a mismatch leads to a new load by path.
            if (!string.IsNullOrEmpty(DocumentID) && DataModel.SupportsDocumentInterface(DocumentID, out var documentIntf))
            {
                harnessWiringDiagram = documentIntf as Rt_Schematic.ISch_HarnessWiringDiagram;
                alreadyLoaded = harnessWiringDiagram != null && StringUtils.SameText(harnessWiringDiagram.GetState_DocumentName(), FullPath);
            }

            if (!alreadyLoaded)
            {
                // start new server document
                harnessWiringDiagram = (Rt_Schematic.ISch_HarnessWiringDiagram)DataModel.LoadDocumentByPath(FullPath);
            }

            // After a reuse or a successful load, the server document's unique id is handed to
            // TrySetDocumentID; a null result changes nothing.
            if (harnessWiringDiagram != null)
            {
                TrySetDocumentID(harnessWiringDiagram.GetState_UniqueId());
            }
        }

        #endregion
    }

    #endregion

    #region DocumentIntLib

    /// <summary>
    /// Integrated library document; its path constructor gives it the schematic library object
    /// kind.
    /// </summary>
    class DocumentIntLib : SourceDocument
    {
        #region CTOR

        public DocumentIntLib(Connective aOwnerProject, string aFullPath) : base(aOwnerProject, aFullPath)
        {
            ObjectKind = RT_Workspace.TWorkspaceObjectId.eIdDocumentSCHLIB;
        }

        public DocumentIntLib(Connective aSourceDocument, Connective aSource) : base(aSourceDocument, aSource)
        {
        }

        #endregion

        #region IConnective

        public override SourceDocument Replicate()
        {
            return new DocumentIntLib(this.Project, FullPath);
        }

        #endregion

        #region User actions

        /// <summary>
        /// Compile is overridden as a no-op, so the base compile steps do not run for this
        /// document.
        /// </summary>
        public override void Compile()
        {
            // nothing to compile yet
        }

        /// <summary>
        /// Opening runs source extraction on FullPath through the load/save manager, passing true,
        /// and reports true whatever the extraction does.
        /// </summary>
        public override bool OpenAndFocusDocument()
        {
            DelphiServiceConcentrator.Instance.LoadSaveManager().ExtractIntLibSources(FullPath, true);
            return true;
        }

        /// <summary>
        /// Editing properties asks for confirmation first. OK runs the same extraction as opening
        /// and returns its result, while Cancel returns false and extracts nothing.
        /// </summary>
        public override bool DoEditProperties()
        {
            if (DXP.Utils.ConfirmOKCancel("Extract source libraries of this integrated library?"))
            {
                return OpenAndFocusDocument();
            }

            return false;
        }

        #endregion
    }

    #endregion

    #region DocumentLogicAnalyser

    /// <summary>
    /// Logic analyser document; it sets its own kind but takes Compile, ImageIndex, the kind string
    /// and Replicate from DocumentGeneric.
    /// </summary>
    class DocumentLogicAnalyser : DocumentGeneric
    {
        #region CTOR

        public DocumentLogicAnalyser(Connective aOwnerProject, string aFullPath) : base(aOwnerProject, aFullPath)
        {
            ObjectKind = RT_Workspace.TWorkspaceObjectId.eIdDocumentLogicAnalyser;
        }

        public DocumentLogicAnalyser(Connective aSourceDocument, Connective aSource) : base(aSourceDocument, aSource)
        {
        }

        #endregion
    }

    #endregion

    #region DocumentPCAD (sch)

    /// <summary>
    /// PCAD document with its own adapter and a compile that opens the document and then restores
    /// the view.
    /// </summary>
    class DocumentPCAD : SourceDocument
    {
        #region CTOR

        public DocumentPCAD(Connective aOwnerProject, string aFullPath) : base(aOwnerProject, aFullPath)
        {
            ObjectKind = RT_Workspace.TWorkspaceObjectId.eIdDocumentPCadPcb;
        }

        public DocumentPCAD(Connective aSourceDocument, Connective aSource) : base(aSourceDocument, aSource)
        {
        }

        #endregion

        #region Adapter

        /// <summary>
        /// The adapter is a DocumentPCADAdapter bound to this document.
        /// </summary>
        protected override WS_Interfaces.IAdapter DoCreateAdapter()
        {
            return new DocumentPCADAdapter(this);
        }

        #endregion

        #region ISourceDocument

        public override SourceDocument Replicate()
        {
            return new DocumentPCAD(this.Project, FullPath);
        }

        #endregion

        #region Compile

        /// <summary>
        /// The current view is captured before LoadDocument, which may change the active view, and
        /// receives focus again afterwards when it existed.
        /// </summary>
        public override void Compile()
        {
            // dulplicated of internal project compile
            var vView = DXP.GlobalVars.Client.GetCurrentView();

            // OpenOneDocument
            if (LoadDocument())
            {
                // anything for compiler?
                GetIPCadPcbDesign();
            }

            if (vView != null)
            {
                vView.SetFocus();
            }
        }

        #endregion

        #region Importer callbacks

        /// <summary>
        /// Always returns null, so the call in Compile yields no design object.
        /// </summary>
        public rt_basic.IPCadPcbDesign GetIPCadPcbDesign()
        {
            return null;
        }

        #endregion
    }

    #endregion

    #region DocumentPCADLib (sch)

    /// <summary>
    /// PCAD library document; compile opens it, and the tree export lists its parameters and
    /// components.
    /// </summary>
    class DocumentPCADLib : SourceDocument
    {
        #region CTOR

        public DocumentPCADLib(Connective aOwnerProject, string aFullPath) : base(aOwnerProject, aFullPath)
        {
            ObjectKind = RT_Workspace.TWorkspaceObjectId.eIdDocumentPCadLib;
        }

        public DocumentPCADLib(Connective aSourceDocument, Connective aSource) : base(aSourceDocument, aSource)
        {
        }

        #endregion

        #region ISourceDocument

        public override SourceDocument Replicate()
        {
            return new DocumentPCADLib(this.Project, FullPath);
        }

        #endregion

        #region Compile

        /// <summary>
        /// The LoadDocument result is not checked; focus goes back to the view that was current
        /// before the load whenever there was one.
        /// </summary>
        public override void Compile()
        {
            // dulplicated of internal project compile
            var vView = DXP.GlobalVars.Client.GetCurrentView();

            // OpenOneDocument
            LoadDocument();

            if (vView != null)
            {
                vView.SetFocus();
            }
        }

        #endregion

        #region Export stuff

        /// <summary>
        /// Adds one node for the library, labelled with its descriptor and image and carrying this
        /// object, then puts the parameters and components under it. The library node is returned
        /// so callers can attach further nodes below it.
        /// </summary>
        public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode)
        {
            var libraryNode = BasicUtils.AddTreeNode(treeView, treeNode, GetState_TreeDescriptorString(),
                this.ImageIndex(), this);

            Export_ToTreeViewParameters(treeView, libraryNode);

            // Only components that are FullComponent export themselves; other items in Components
            // are skipped without a node.
            Components.ForEach(item =>
            {
                var comp = item as FullComponent;
                comp?.Export_ToTreeView(treeView, libraryNode);
            });

            return libraryNode;
        }

        #endregion
    }

    #endregion

    #region DocumentPCADNetlist

    /// <summary>
    /// PCAD netlist document; its compile reads the netlist file into the shared containers.
    /// </summary>
    class DocumentPCADNetlist : SourceDocument
    {
        #region CTOR

        public DocumentPCADNetlist(Connective aOwnerProject, string aFullPath) : base(aOwnerProject, aFullPath)
        {
            ObjectKind = RT_Workspace.TWorkspaceObjectId.eIdDocumentPCADNetlist;
        }

        public DocumentPCADNetlist(Connective aSourceDocument, Connective aSource) : base(aSourceDocument, aSource)
        {
        }

        #endregion

        #region ISourceDocument

        public override SourceDocument Replicate()
        {
            return new DocumentPCADNetlist(this.Project, FullPath);
        }

        #endregion

        #region Compile

        /// <summary>
        /// The reader runs before SetOwnerNetsForNetItems_Hierarchical so the net items it creates
        /// exist when their owner nets are assigned.
        /// </summary>
        public override void Compile()
        {
            ReaderPCADNetlist vReader = new ReaderPCADNetlist(this);
            vReader.Run(); // read and update common containers
            SetOwnerNetsForNetItems_Hierarchical();
        }

        #endregion
    }

    #endregion
}
