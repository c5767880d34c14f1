/*
 * Base workspace document for schematic files, holding a schematic entity that SmartLoad obtains
 * on demand through the data model. The entity is released on reset, navigation and reload, and
 * dropped on unload; replicas share one entity marked replicated. Loading first tries the
 * interface registered under the current DocumentID and falls back to loading by path when the ID
 * is empty or names a different file. The class also supplies read-only support, renews duplicate
 * unique IDs, gathers handles of net items and part parameters, and refreshes DocumentID when
 * document properties change. DocumentBaseSheet asks the schematic server directly whether its
 * sheet is loaded.
 */
using Melnotro.CTE.Scripting;
using Melnotro.Dm.DomainInterfaces;
using Melnotro.Dm.IO;
using Melnotro.Dm.ProjectManagement;
using Melnotro.Edp.Scripting;
using Melnotro.Edp.Utilities;
using Melnotro.WorkspaceAPI;
using Melnotro.WorkspaceManager.Core.Services;
using Melnotro.WorkspaceManager.DataModelBase.SchSvsPcb;
using System;
using System.IO;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class DocumentBaseSCH : SourceDocument
    {
        /// <summary>
        /// Set in CreateSCHEntity when the entity's minor version is above 1; when true, closing
        /// does not invalidate the document for navigation.
        /// </summary>
        protected bool fValidEvenWhenClosed = false;

        public DocumentBaseSCH(Connective aProject, string aFullPath)
            : base(aProject, aFullPath)
        {   }

        public DocumentBaseSCH(Connective aSourceDocument, Connective aSource)
            : base(aSourceDocument, aSource)
        {   }

        /// <summary>
        /// Finalization releases the entity through Reset.
        /// </summary>
        protected override void FinalizeInstance()
        {
            Reset();
        }

        protected override RT_ClientServerInterface.IReadonlySupportDocument GetReadonlySupportDocument()
        {
            // A schematic-specific support object is created for the path only when the base
            // returns none.
            var doc = base.GetReadonlySupportDocument();
            if (doc == null)
                doc = new SCHDoc_ReadonlySupport(FullPath);
            return doc;
        }

        protected override void SetProject(Connective value)
        {
            // A new project means removing the document by path from the old data model and
            // dropping the entity before loading again. The same object reloads only when its kind
            // is eIdDocumentGeneric.
            if (!ReferenceEquals(fProject, value))
            {
                if (fProject != null)
                {
                    ((Project)fProject).DataModel.RemoveDocumentByPath(FullPath);
                    SCHEntity = null;
                }
                fProject = value;
                if (value != null)
                {
                    SmartLoad();
                }
            }
            else
            {
                if (value != null && value.ObjectKind == RT_Workspace.TWorkspaceObjectId.eIdDocumentGeneric)
                {
                    SmartLoad();
                }
            }
        }

        /// <summary>
        /// Virtual factory used by Replicate, so a subclass can override it to copy as its own
        /// type.
        /// </summary>
        public virtual DocumentBaseSCH CreateInstance(Connective aProject, string aFullPath)
        {
            return new DocumentBaseSCH(aProject, aFullPath);
        }

        public override SourceDocument Replicate()
        {
            DocumentBaseSCH dup = CreateInstance(Project, FullPath);
            dup.TrySetDocumentID(DocumentID);
            // The copy holds the same entity, and the flag set next stops ReleaseSchDocument from
            // releasing or unloading it in the data model.
            dup.SCHEntity = SCHEntity;  //Share SCHEntity
            if (dup.SCHEntity != null)
                ((DocumentSCHEntity)dup.SCHEntity).Replicated = true;
            dup.fValidEvenWhenClosed = fValidEvenWhenClosed;
            return dup;
        }

        public override void Reset()
        {
            // Releases the entity first, then resets the base state.
            ReleaseSchDocument();
            base.Reset();
        }

        public override void InvalidateForNavigation() 
        {
            // The entity is always released; base invalidation happens only when the document is
            // not valid when closed.
            ReleaseSchDocument();
            if (InvalidateOnClose())
            {
                base.InvalidateForNavigation();
            }
        }

        public override bool SmartLoad()
        {
            // An existing entity counts as loaded without a data-model call.
            return (SCHEntity != null) || LoadSchDocument();
        }

        public override void CreateSCHEntity(Rt_Schematic.ISch_BasicContainer aSchObject, bool elaborated = true) 
        {
            FSCHEntity = new DocumentSCHEntity(aSchObject, elaborated);
            // Example: minor version 2 makes the document valid when closed, while 0 or 1 does
            // not.
            fValidEvenWhenClosed = ((DocumentSCHEntity)FSCHEntity).MinorVersion > 1;
        }

        public override bool InvalidateOnClose()
        {
            return !fValidEvenWhenClosed;
        }

        public override void DocumentLoaded()
        {
            // Ignored while the data model is loading this path; otherwise the entity is released,
            // not unloaded, and then reloaded.
            if (DataModel.InDocumentLoading(FullPath)) return;
            ReleaseSchDocument();
            SmartLoad();
        }

        public override void DocumentUnloaded()
        {
            base.DocumentUnloaded();
            if (DataModel != null)
            {
                // Removal by ID first; the path is the fallback when the ID is empty or removal
                // fails.
                if (string.IsNullOrEmpty(DocumentID) || !DataModel.RemoveDocument(DocumentID))
                {
                    DataModel.RemoveDocumentByPath(FullPath);
                }

                SCHEntity = null;
            }
        }
        public override void CheckDifferentialPairs()
        {
            //diff pairs only checked if there's no Project or the Project isn't being compiled
            if (!(Project != null && ((Project)Project).InProjectCompile()))
                base.CheckDifferentialPairs();
        }

        public override void ResetDuplicateIDs()
        {
            // The warning text uses the object's description string.
            void ReportMessage(Rt_Schematic.ISch_BasicContainer schObject)
            {
                EDP.GlobalVars.EDPWorkspace.DM_MessagesManager()
                    .AddMessage("[Warning]",
                        "Duplicate ID found " + schObject.GetState_DescriptionString(), "Schematic",
                        Path.GetFileName(FullPath), string.Empty, string.Empty, 72);
            }
            if (DataModel == null)
            {
                return;
            }

            DataModel.BeginRead();
            try
            {
                // An early return here still reaches EndRead in the finally block.
                if (!SmartLoad())
                {
                    return;
                }

                object doc; // RT_Schematic.ISch_Document
                if (DataModel.SupportsDocumentInterface(DocumentID, out doc))
                {
                    var schDocument = doc as Rt_Schematic.ISch_Document;
                    if (schDocument != null)
                    {
                        Rt_Schematic.ISch_Iterator schIterator = schDocument.SchIterator_Create();
                        DXP.TStringList uniqueIDs = new DXP.TStringList();
                        int newUIDs = 0;
                        EDP.GlobalVars.EDPWorkspace.DM_MessagesManager().BeginUpdate();
                        try
                        {
                            uniqueIDs.Sorted = true;
                            Rt_Schematic.ISch_BasicContainer schObject = schIterator.FirstSchObject();
                            while (schObject != null)
                            {
                                if (!string.IsNullOrEmpty(schObject.GetState_UniqueId()))
                                {
                                    // The first holder of an ID keeps it, and later holders get a
                                    // fresh ID from the document, which is then recorded. Example:
                                    // A, A, B renews only the second object, so newUIDs = 1.
                                    if (uniqueIDs.IndexOf(schObject.GetState_UniqueId()) >= 0)
                                    {
                                        schObject.SetState_UniqueId(schDocument.GenerateUniqueID());
                                        ReportMessage(schObject);
                                        newUIDs++;
                                    }

                                    uniqueIDs.Add(schObject.GetState_UniqueId());
                                }

                                schObject = schIterator.NextSchObject();
                            }
                        }
                        finally
                        {
                            // Always runs, pairing BeginUpdate and destroying the iterator even if
                            // the scan throws.
                            EDP.GlobalVars.EDPWorkspace.DM_MessagesManager().EndUpdate();
                            uniqueIDs = null;

                            schDocument.SchIterator_Destroy(ref schIterator);
                        }

                        if (newUIDs > 0)
                        {
                            // Only when an ID changed are handles rebuilt and the client document
                            // marked modified.
                            schDocument.RecreateHandles();
                            DXP.GlobalVars.Client.GetDocumentByPath(FullPath)?.SetModified(true);
                        }
                        // Shown whenever a schematic document was found, including a count of 0.
                        DXP.Utils.ShowWarning(newUIDs.ToString() + " Duplicate IDs found!", "");
                    }
                }
            }
            finally
            {
                DataModel.EndRead();
            }
        }

        public override void GatherUniqueIDs(DXP.TStrings iDs)
        {
            base.GatherUniqueIDs(iDs);
            int count = Nets.Count;

            for (int index = 0; index < count; index++)
            {
                Net net = (Net)Nets[index];
                if (!net.IsInferredObject && !net.IsAutoGenerated && !net.IsMultiChannelExpansion)
                {
                   for (int index2 = 0, count2 = net.NetItems.Count; index2 < count2; index2++)
                      {
                      NetItem netItem = (NetItem)net.NetItems[index2];
                      // Items inferred directly or from a harness, and sheet-symbol items of
                      // multi-channel expansions, are excluded as well.
                      if (!netItem.IsInferredObject && !netItem.IsInferredFromHarness && !IsMultiChannelSheetSymbolItem(ref netItem) &&
                            !string.IsNullOrEmpty(netItem.SchHandle()))
                      {
                            iDs.AddObject(netItem.SchHandle(), netItem);
                      }
                   }
                }
            }

            count = Parts.Count;

            for (int index = 0; index < count; index++)
            {
                Part part = (Part)Parts[index];

                if (!part.IsInferredObject)
                {
                    for (int index2 = 0, count2 = part.Parameters.Count; index2 < count2; index2++)
                    {
                        Parameter parameter = (Parameter)part.Parameters[index2];

                        if (!parameter.IsInferredObject && !string.IsNullOrEmpty(parameter.SchHandle()))
                        {
                            iDs.AddObject(parameter.SchHandle(), parameter);
                        }
                    }
                }
            }
        }

        public override void DocumentPathChanged(string oldPath)
        {
            if (DataModel != null)
            {
                DataModel.DocumentPathChanged(oldPath, FullPath);
            }
        }

        public override void DocumentPropertiesChanged(string fullPath)
        {
            if (DataModel != null)
            {
                // Under a write lock, this finds the schematic interface for the given path,
                // reports the change with its current unique ID, and adopts that ID as DocumentID.
                // Nothing happens without a data model or a schematic interface.
                DataModel.BeginWrite();
                try
                {
                    object doc;
                    if (DataModel.FindDocumentInterfaceByPath(fullPath, out doc))
                    {
                        var sch_document = doc as Rt_Schematic.ISch_Document;
                        if (sch_document != null)
                        {
                            DataModel.DocumentChanged(fullPath, sch_document.GetState_UniqueId());
                            TrySetDocumentID(sch_document.GetState_UniqueId());
                        }
                    }
                }
                finally
                {
                    DataModel.EndWrite();
                }
            }
        }


        protected virtual void ReleaseSchDocument(bool unload = false)
        {
            // A replicated entity, or no data model, leaves the data model untouched, but the
            // local reference is cleared either way; unload picks UnloadDocument over
            // ReleaseDocument.
            if (SCHEntity != null)
            {
                if (!((DocumentSCHEntity)SCHEntity).Replicated && DataModel != null)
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

                SCHEntity = null;
            }
        }

        protected virtual bool LoadSchDocument()
        {
            //if there's no Schematic Server Interface, return.
            if (SCH.GlobalVars.SchServer == null)
            {
                return false;
            }

            if (DataModel == null)
            {
                return false;
            }

            object doc; // RT_Schematic.ISch_Document
            // When DocumentID yields a schematic whose name matches FullPath by SameText, that
            // interface is used as is; otherwise a load by path supplies it.
            Rt_Schematic.ISch_Document schDocument;
            //this can be time consuming - if the doc doesn't match the ID, look up doc schDocument by path
            if (!string.IsNullOrEmpty(DocumentID) && DataModel.SupportsDocumentInterface(DocumentID, out doc) 
               && ((schDocument = doc as Rt_Schematic.ISch_Document) != null) && DXP.StringUtils.SameText(schDocument.GetState_DocumentName(), FullPath))
            {
            }
            else
            {
                // Yields null when the path gives no schematic document, and the method then
                // returns false.
                schDocument = DataModel.LoadDocumentByPath(FullPath) as Rt_Schematic.ISch_Document;
            }
            bool result = schDocument != null;

            if (schDocument != null)
            {
                // DocumentID is refreshed from the loaded document before the entity is created,
                // so a load by path replaces a stale ID.
                TrySetDocumentID(schDocument.GetState_UniqueId());
                CreateSCHEntity(schDocument);
            }

            return result;
        }

        internal static bool IsMultiChannelSheetSymbolItem(ref NetItem netItem1)
        {
           // True only for sheet-symbol items whose sheet symbol is present and is a multi-channel
           // expansion.
           return netItem1.ObjectKind == RT_Workspace.TWorkspaceObjectId.eIdSheetSymbol && netItem1.SheetSymbol != null && ((SheetSymbol)netItem1.SheetSymbol).IsMultiChannelExpansion;
        }

    }

    /// <summary>
    /// Sheet document that judges whether it is loaded by asking the schematic server for a
    /// document at its path.
    /// </summary>
    class DocumentBaseSheet : DocumentBaseSCH
    {
        public DocumentBaseSheet(Connective aProject, string aFullPath)
            : base(aProject, aFullPath)
        {
        }
        public DocumentBaseSheet(Connective aSourceDocument, Connective aSource)
            : base(aSourceDocument, aSource)
        {
        }


        public override bool DocumentIsLoaded()
        {
            // False when the server module is not loaded or the agile server is null.
            if (ServerModuleIsLoaded())
            {
                return SCH.GlobalVars.SchServerAgile?.GetSchDocumentByPath(FullPath) != null;
            }

            return false;
        }

        public override bool LoadDocument()
        {
            if (!DocumentIsLoaded())
            {
                // Loads through the base only when not already loaded, then asks the server again,
                // so a load that leaves nothing open returns false.
                base.LoadDocument();
            }
            return DocumentIsLoaded();
        }

    }
}
