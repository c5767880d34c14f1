/*
 * Base workspace document for PCB files, holding a PCB entity that is loaded on demand from the
 * project's data model. SmartLoad reuses an existing entity or calls LoadPCBDocument, which
 * subclasses override, and it runs whenever the owning project is set. The entity is released on
 * reset, on navigation and on reload, and dropped on unload. Replicas share the entity and mark it
 * replicated, so releasing a replicated entity leaves the data model alone. ResetDuplicateIDs
 * scans a loaded board under a data-model read lock and renews repeated unique IDs.
 */
using System;
using System.IO;
using System.Xml;
using Melnotro.Dm.Services;
using Melnotro.WorkspaceManager.Core.Services;
using Melnotro.Edp.Utilities;
using Melnotro.WorkspaceManager.DataModel;
using Melnotro.WorkspaceManager.DataModelBase.SchSvsPcb;
using Melnotro.WorkspaceManager.Workspaces;
using Melnotro.Dm.IO;
using Melnotro.Dm.ProjectManagement;
using Melnotro.Edp.Scripting;
using Melnotro.Edp.Threading;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class DocumentBasePCB : SourceDocument
    {
        /// <summary>
        /// Set from the entity version in CreatePCBEntity; when true, closing the document does not
        /// invalidate it for navigation.
        /// </summary>
        protected bool fValidEvenWhenClosed = false;

        public DocumentBasePCB(Connective aProject, string aFullPath)
            : base(aProject, aFullPath)
        {
        }

        public DocumentBasePCB(Connective aSourceDocument, Connective aSource)
            : base(aSourceDocument, aSource)
        {
        }


        /// <summary>
        /// On a new project, the document is removed by path from the old project's data model and
        /// its entity dropped before loading against the new one. If the same object is passed
        /// again, it reloads only when that object's kind is eIdDocumentGeneric.
        /// </summary>
        protected override void SetProject(Connective value)
        {
            if (!ReferenceEquals(fProject, value))
            {
                if (fProject != null)
                {
                    ((Melnotro.WorkspaceManager.DataModel.Project)fProject).DataModel.RemoveDocumentByPath(FullPath);
                    PCBEntity = null;
                }
                fProject = value;
                if (value != null)
                {
                    SmartLoad();
                }
            }
            else if (value != null && value.ObjectKind == RT_Workspace.TWorkspaceObjectId.eIdDocumentGeneric)
            {
                SmartLoad();
            }
        }

        public override void Reset()
        {
            base.Reset();
            ReleasePCBDocument();
        }

        /// <summary>
        /// Factory used by Replicate so that subclasses can copy as their own type.
        /// </summary>
        protected virtual DocumentBasePCB CreateInstance(Connective aProject, string aFullPath)
        {
            return new DocumentBasePCB(aProject, aFullPath);
        }

        public override SourceDocument Replicate()
        {
            DocumentBasePCB dup = CreateInstance(Project, FullPath);
            dup.TrySetDocumentID(DocumentID);
            // The copy holds the same entity, and the flag set next makes ReleasePCBDocument skip
            // the data-model release or unload for it.
            dup.PCBEntity = PCBEntity;  //Share PCBEntity 
            if (dup.PCBEntity != null)
                ((DocumentPCBEntity)dup.PCBEntity).Replicated = true;
            dup.fValidEvenWhenClosed = fValidEvenWhenClosed;
            return dup;
        }


        public override void CreatePCBEntity(RT_PCB.IPCB_Primitive aPCBObject)
        {
            FPCBEntity = new DocumentPCBEntity(aPCBObject);
            // Example: version 5.01 or 6.0 keeps the document valid when closed, while 5.0 does
            // not.
            fValidEvenWhenClosed = ((DocumentPCBEntity)FPCBEntity).Version >= 5.01;
        }

        public override bool SmartLoad()
        {
            // Short-circuits, so an existing entity counts as loaded without touching the data
            // model.
            return (PCBEntity != null) || LoadPCBDocument();
        }

        public override void InvalidateForNavigation()
        {
            // The entity is always released; base invalidation follows only when the document does
            // not stay valid when closed.
            ReleasePCBDocument();
            if (InvalidateOnClose())
            {
                base.InvalidateForNavigation();
            }
        }

        public override bool InvalidateOnClose()
        {
            return !fValidEvenWhenClosed;
        }

        public override void DocumentLoaded()
        {
            // Skipped while the data model is itself loading this path; otherwise the old entity
            // is unloaded, not merely released, before a fresh load.
            if (DataModel.InDocumentLoading(FullPath)) return;
            ReleasePCBDocument(true);
            SmartLoad();
        }


        public override void DocumentUnloaded()
        {
            base.DocumentUnloaded();
            if (DataModel != null)
            {
                // Removal by ID comes first; the path is the fallback when there is no ID or
                // removal by ID reports failure.
                if (string.IsNullOrEmpty(DocumentID) || !DataModel.RemoveDocument(DocumentID))
                {
                    DataModel.RemoveDocumentByPath(FullPath);
                }

                PCBEntity = null;
            }
        }
        /**
        *  Resets all duplicated unique ids found in the PCB document and recreates the document's handles.
        */
        public override void ResetDuplicateIDs()
        {
            // Adds a warning naming the primitive's identifier and the file name.
            void ReportMessage(RT_PCB.IPCB_Primitive pcbObject)
            {
                EDP.GlobalVars.EDPWorkspace.DM_MessagesManager()
                    .AddMessage("[Warning]",
                        ("Duplicate ID found " + pcbObject.GetState_Identifier()), "PCB",
                        Path.GetFileName(FullPath), string.Empty, string.Empty, 72);
            }

            if (DataModel == null)
            {
                return;
            }
            DataModel.BeginRead();
            try
            {
                // Returning here still runs EndRead in the outer finally block.
                if (!SmartLoad())
                {
                    return;
                }
                object doc; // RT_PCB.IPCB_Document
                if (DataModel.SupportsDocumentInterface(DocumentID, out doc))
                {
                    var pcbDocument = doc as RT_PCB.IPCB_Board;
                    if (pcbDocument != null)
                    {
                        int newUIDs = 0;
                        RT_PCB.IPCB_BoardIterator pcbIterator = pcbDocument.BoardIterator_Create();
                        DXP.TStringList uniqueIDs = new DXP.TStringList();
                        EDP.GlobalVars.EDPWorkspace.DM_MessagesManager().BeginUpdate();
                        try
                        {
                            pcbIterator.AddFilter_Method(RT_PCB.TIterationMethod.eProcessAll);
                            pcbIterator.AddFilter_LayerSet(ref EDP.RtPcbUtils.V6AllLayers);
                            pcbIterator.AddFilter_ObjectSet(new RT_PCB.TObjectSet(RT_PCB.Consts.AllPrimitives));
                            uniqueIDs.Sorted = true;
                            RT_PCB.IPCB_Primitive pcbObject = pcbIterator.FirstPCBObject();
                            while (pcbObject != null)
                            {
                                if (!string
                                        .IsNullOrEmpty(pcbObject
                                        .GetState_UniqueId()))
                                {
                                    // The first object with a given ID keeps it; each later one
                                    // gets a new ID from the board, and the new ID is the one
                                    // recorded. Example: IDs A, B, A renew only the third object,
                                    // giving newUIDs = 1.
                                    if (uniqueIDs.IndexOf(pcbObject.GetState_UniqueId()) >= 0)
                                    {
                                        pcbObject.SetState_UniqueID(pcbDocument.GenerateUniqueID());
                                        ReportMessage(pcbObject);
                                        newUIDs++;
                                    }

                                    uniqueIDs.Add(pcbObject.GetState_UniqueId());
                                }

                                pcbObject = pcbIterator.NextPCBObject();
                            }
                        }
                        finally
                        {
                            // Runs even if the scan throws, closing the BeginUpdate and destroying
                            // the iterator.
                            EDP.GlobalVars.EDPWorkspace.DM_MessagesManager().EndUpdate();
                            uniqueIDs = null;
                            pcbDocument.BoardIterator_Destroy(ref pcbIterator);
                        }

                        if (newUIDs > 0)
                        {
                            // Handles are rebuilt and the open client document marked modified
                            // only when at least one ID changed.
                            pcbDocument.RecreateHandles();
                            DXP.GlobalVars.Client.GetDocumentByPath(FullPath)?.SetModified(true);
                        }

                        // Shown whenever a board was found, including a count of 0.
                        DXP.Utils.ShowWarning(newUIDs.ToString() + " Duplicate IDs found!", "");
                    }
                }
            }
            finally
            {
                DataModel.EndRead();
            }
        }

        public override void DocumentPathChanged(string oldPath)
        {
            if (DataModel != null)
            {
                DataModel.DocumentPathChanged(oldPath, FullPath);
            }
        }

        /// <summary>
        /// Each key joins DocumentID and the part's unique ID as a path, e.g. D and U1 give D\U1 on
        /// Windows; inferred parts are skipped.
        /// </summary>
        public override void GatherUniqueIDs(DXP.TStrings ids)
        {
            int count = Parts.Count;

            for (int index = 0; index < count; index++)
            {
                Part part = (Part)Parts[index];

                if (!part.IsInferredObject)
                {
                    ids.AddObject(System.IO.Path.Combine(DocumentID, part.UniqueId), part);
                }
            }
        }
        public override void CheckDifferentialPairs()
        {
            //for PCB nothing to do here
        }

        /// <summary>
        /// A replicated entity, or no data model, leaves the data model untouched, but the local
        /// reference is still cleared. unload selects UnloadDocument over ReleaseDocument.
        /// </summary>
        protected virtual void ReleasePCBDocument(bool unload = false)
        {
            if (PCBEntity != null)
            {
                if (!((DocumentPCBEntity)PCBEntity).Replicated && DataModel != null)
                {
                    if (unload)
                    {
                        DataModel.UnloadDocument(DocumentID);
                    }
                    else
                    {
                        DataModel.ReleaseDocument(DocumentID);
                    }
                }

                PCBEntity = null;
            }
        }

        /// <summary>
        /// Loads nothing here, so SmartLoad fails unless an entity already exists or a subclass
        /// overrides this.
        /// </summary>
        protected virtual bool LoadPCBDocument()
        {
            return false;
        }
    }
}
