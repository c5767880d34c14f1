using System;
using System.Collections.Generic;




namespace Melnotro.WorkspaceManager.DataModel
{
    /// <summary>
    /// fSDEntity stays null until the document is loaded. SmartLoad treats any non-null entity as
    /// loaded.
    /// </summary>
    abstract class DocumentSystemDesign_Base : SourceDocument
    {
        #region protected variables

        protected ConnectiveList fModules;
        protected ConnectiveList fConnections;
        protected ConnectiveList fPhysicalConnections;
        protected SystemDesignDocumentEntity fSDEntity = null;
        protected ConnectiveList fHarnessDefinitions;

        #endregion protedted variables

        #region public properties

        public ConnectiveList Modules
        {
            get { return fModules; }
        }
        public ConnectiveList Connections
        {
            get { return fConnections; }
        }
        public ConnectiveList PhysicalConnections
        {
            get { return fPhysicalConnections; }
        }

        /// <summary>
        /// A list of unique harness connection names and their DMSystemDesignConnection connective. 
        /// </summary>
        public Dictionary<String, DMSystemDesignConnection> HarnessConnections { get; private set; }

        /// <summary>
        /// A list of all of the harness definitions in this document.
        /// </summary>
        public ConnectiveList HarnessDefinitions { get { return fHarnessDefinitions; } }

        #endregion public properties;

        #region constructor

        public DocumentSystemDesign_Base(Connective aOwnerProject, String aFullPath)
            : base(aOwnerProject, aFullPath)
        {
            ObjectKind = GetDocumentObjectId();
            CreateLists();
            fSDEntity = null;
        }

        public DocumentSystemDesign_Base(Connective aSourceDocument, Connective aSource)
            : base(aSourceDocument, aSource)
        {
            CreateLists();
        }

        /// <summary>
        /// Module and connection lists are ordered by their comparers and accept duplicates. The
        /// harness definition list has no comparer.
        /// </summary>
        private void CreateLists()
        {
            fModules = new ConnectiveList(this, SystemDesignUtils.CompareSdModules, DXP.Types.TDuplicates.dupAccept, 10, 10);
            fConnections = new ConnectiveList(this, SystemDesignUtils.CompareSdConnections, DXP.Types.TDuplicates.dupAccept, 10, 10);
            fPhysicalConnections = new ConnectiveList(this, SystemDesignUtils.CompareSdPhysicalConnections, DXP.Types.TDuplicates.dupAccept, 10, 10);
            HarnessConnections = new Dictionary<String, DMSystemDesignConnection>();
            fHarnessDefinitions = new ConnectiveList();
        }

        protected abstract RT_Workspace.TWorkspaceObjectId GetDocumentObjectId();

        #endregion constructor

        /// <summary>
        /// This is only to support VL layer, should not be called in the client process.
        /// </summary>
        protected override WS_Interfaces.IAdapter DoCreateAdapter()
        {
            return new DocumentSystemDesign_BaseAdapter(this);
        }

        protected override void FinalizeInstance()
        {
            base.FinalizeInstance();
            fModules.FreeAll();
            fConnections.FreeAll();
            fPhysicalConnections.FreeAll();
            fHarnessDefinitions.FreeAll();
        }

        /// <summary>
        /// On a project change, the old project's data model drops this path and the entity is
        /// cleared before the new project is stored. Re-setting the same project reloads only when
        /// it is a project object; SmartLoad returns at once if an entity exists.
        /// </summary>
        protected override void SetProject(Connective value)
        {
            if (fProject != value)
            {
                if (fProject != null)
                {
                    (fProject as Project).DataModel.RemoveDocumentByPath(FullPath);
                    SetSDEntity(null);
                }
                fProject = value;
                if (value != null)
                    SmartLoad();
            }
            else if (value != null && value.ObjectKind == RT_Workspace.TWorkspaceObjectId.eWorkspaceObject_Project)
            {
                SmartLoad();
            }
        }

        /// <summary>
        /// The copy holds its own replica of the entity, marked Replicated. Releasing the copy
        /// therefore never unloads or releases the data model document.
        /// </summary>
        public override SourceDocument Replicate()
        {
            DocumentSystemDesign_Base doc = CreateInstance(Project, FullPath);
            doc.TrySetDocumentID(DocumentID);
            doc.SetSDEntity(this.fSDEntity);
            if (doc.fSDEntity != null)
                doc.fSDEntity.Replicated = true;
            return doc;
        }

        #region Source Document Overrides

        public override bool SmartLoad()
        {
            if (fSDEntity != null)
                return true;
            return LoadDocumentData();
        }

        public override void DocumentLoaded()
        {
            // Nothing happens while the data model is still loading this path. Otherwise the
            // entity is unloaded and loaded again.
            if (DataModel.InDocumentLoading(FullPath))
                return;

            ReleaseDocument(true);
            SmartLoad();
        }

        public override void DocumentUnloaded()
        {
            base.DocumentUnloaded();
            if (DataModel != null)
            {
                // Removal by ID is tried first. The path is the fallback when there is no ID or
                // removal by ID fails.
                if (string.IsNullOrEmpty(DocumentID) || !DataModel.RemoveDocument(DocumentID))
                {
                    DataModel.RemoveDocumentByPath(FullPath);
                }
                SetSDEntity(null);
            }
        }

        public override void DocumentPathChanged(String aOldPath)
        {
            if (DataModel != null)
                DataModel.DocumentPathChanged(aOldPath, FullPath);
        }

        public override void Reset()
        {
            base.Reset();
            fModules.FreeAll();
            fConnections.FreeAll();
            fPhysicalConnections.FreeAll();
            fHarnessDefinitions.FreeAll();
        }

        /// <summary>
        /// Inferred modules are skipped. Each ID is added with its module as the object.
        /// </summary>
        public override void GatherUniqueIDs(DXP.TStrings aIDs)
        {
            base.GatherUniqueIDs(aIDs);
            for (int i = 0, top = fModules.Count; i < top; i++)
            {
                DMSystemDesignModule moduleDoc = (DMSystemDesignModule)fModules[i];
                if (!moduleDoc.IsInferredObject)
                {
                    aIDs.AddObject(moduleDoc.UniqueId, moduleDoc);
                }
            }
        }

        /// <summary>
        /// Replicas of the logical document's modules and connections are appended under this
        /// document. Harness definitions and harness connections are not imported.
        /// </summary>
        public override void ImportContentsFromLogicalDocument(SourceDocument aLogicalDocument)
        {
            base.ImportContentsFromLogicalDocument(aLogicalDocument);

            DocumentSystemDesign_Base doc = aLogicalDocument as DocumentSystemDesign_Base;
            if (doc != null)
            {
                doc.Modules.ForEach(delegate(object item)
                {
                    DMSystemDesignModule realModuleDoc = item as DMSystemDesignModule;
                    if (realModuleDoc != null)
                    {
                        fModules.Add(realModuleDoc.Replicate(this));
                    }
                });

                doc.Connections.ForEach(delegate(object item)
                {
                    DMSystemDesignConnection connection = item as DMSystemDesignConnection;
                    if (connection != null)
                    {
                        fConnections.Add(connection.Replicate(this));
                    }
                });

                doc.PhysicalConnections.ForEach(delegate(object item)
                {
                    DMSystemDesignPhysicalConnection connection = item as DMSystemDesignPhysicalConnection;
                    if (connection != null)
                    {
                        fPhysicalConnections.Add(connection.Replicate(this));
                    }
                });
            }
        }

        /// <summary>
        /// Clears only those variables used to navigate object data in the client.
        /// These data constitute all the child contexts, but not the data corresponding
        /// to the document itself and its components. Excludes project and library content since it 
        /// doesn't apply to SD documents.
        /// </summary>
        public override void InvalidateForNavigation()
        {
            void ProcessConnective(object item)
            {
                Connective connective = item as Connective;
                if (connective == null)
                    return;
                connective.InvalidateForNavigation();
            }

            // The base runs first, then each child. The entity is cleared last, so the next
            // SmartLoad loads again.
            base.InvalidateForNavigation();
            fModules.ForEach(ProcessConnective);
            fConnections.ForEach(ProcessConnective);
            fPhysicalConnections.ForEach(ProcessConnective);
            SetSDEntity(null);
        }


        #endregion Source Document Overrides

        #region Protected methods

        /// <summary>
        /// Keeps a replicated copy of the given sdEntity, or clears it when null.
        /// </summary>
        protected void SetSDEntity(SystemDesignDocumentEntity aEntity)
        {
            // Cleared first, so a null argument leaves no entity. When set, the stored entity is
            // always a replica, never the argument itself.
            fSDEntity = null;
            if (aEntity != null)
            {
                fSDEntity = aEntity.Replicate();
            }
        }

        /// <summary>
        /// release sdEntity to the data model.
        /// </summary>
        /// <param name="aUnload">if aUnload is true, the sdEntity will also be unloaded.</param>
        protected void ReleaseDocument(bool aUnload = false)
        {
            if (fSDEntity != null)
            {
                // A replicated entity leaves the data model document alone. Only the original
                // unloads or releases it.
                if (!fSDEntity.Replicated)
                {
                    if (DataModel != null)
                    {
                        if (aUnload)
                        {
                            DataModel.UnloadDocument(DocumentID);
                        }
                        else
                        {
                            DataModel.ReleaseDocument(DocumentID);
                        }
                    }
                }
                // we always set this to null, if aUnload is false, the copy is discarded as well
                SetSDEntity(null);
            }
        }

        /// <summary>
        /// fetch or create an entity instance.
        /// </summary>
        /// <param name="aDocumentIntf">The data model document interface.</param>
        protected void CreateSDEntity(object aDocumentIntf)
        {
            // Unlike SetSDEntity, this stores the created instance directly without replicating
            // it.
            fSDEntity = CreateEntityInstance(aDocumentIntf);
        }

        /// <summary>
        /// Create an instance for derived implementation type.
        /// </summary>
        /// <param name="aOwnerProject">The parent project of the system design document.</param>
        /// <param name="aFullPath">Full path of the document.</param>
        /// <returns>The document instance.</returns>
        protected abstract DocumentSystemDesign_Base CreateInstance(Connective aOwnerProject, String aFullPath);

        /// <summary>
        /// Create the system design document entity instance for the specified system design document interface.
        /// </summary>
        /// <param name="aDocumentIntf">The document interface.</param>
        /// <returns>The newly created entity.</returns>
        protected abstract SystemDesignDocumentEntity CreateEntityInstance(Object aDocumentIntf);

        /// <summary>
        /// Get document Id on specified document interface.
        /// </summary>
        /// <param name="aDocumentIntf">The document interface.</param>
        /// <returns>The document Id.</returns>
        protected abstract string GetDocumentId(object aDocumentIntf);

        /// <summary>
        /// Load document entity.
        /// </summary>
        protected abstract bool LoadDocumentData();
        #endregion Protected methods

        #region Overrides
        public override void Export_ToListView(Rt_TreeListAdapter.ITree aListView)
        {
            base.Export_ToListView(aListView);
            // Counts are written as plain integers, so three modules show as "3".
            BasicUtils.AddListViewParameter(aListView, "Module Count", String.Format("{0}", fModules.Count));
            BasicUtils.AddListViewParameter(aListView, "Schematic Connection Count", String.Format("{0}", fConnections.Count));
            BasicUtils.AddListViewParameter(aListView, "Physical Connection Count", String.Format("{0}", fPhysicalConnections.Count));
        }
        #endregion Overrides
    }
}
