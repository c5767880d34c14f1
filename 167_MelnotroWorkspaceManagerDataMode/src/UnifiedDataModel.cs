/*
 * Keeps an in-memory registry that maps logical document IDs to loaded design documents
 * (schematic, PCB board, PCB library, multi-board assembly, system-design and drawing documents),
 * and maps generated handles to schematic objects made global. LoadDocumentByPath is the main
 * entry point: it asks the client for the document kind and starts the matching server. It then
 * loads the document while listing it as loading, settles on a document ID through the
 * LogicalDocumentList, writes that ID back when the document carries a different one, and records
 * the server's integer handle through AddDocument. Supports and SupportsDocument later turn a
 * handle of the form documentID\objectID, or a bare document ID, back into a live interface via
 * GetInterface. Changes to the two dictionaries are made between BeginWrite and EndWrite, and
 * lookups of fDocuments between BeginRead and EndRead, on one shared synchronizer.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using DXP;
using EDP;
using RT_ClientServerInterface;
using RT_MBA;
using Rt_Schematic;
using Rt_SystemDesign.Interfaces;
using RT_PCB;
using Rt_UnifiedDataModel;
using RT_Workspace;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class UnifiedDataModel : IUnifiedDataModel
    {
        /// <summary>
        /// Marks a handle as global: MakeGlobal builds handles as GlobalDocument + "\" + a new
        /// unique ID, and IsGlobalHandle recognises them by comparing the directory part of a
        /// handle with this value.
        /// </summary>
        public const string GlobalDocument = "!___Global Document___!";

        /// <summary>
        /// Registers a document given as a live interface by asking it for its integer document,
        /// board or library ID and passing that to the integer overload. ISch_Document is tested
        /// before the PCB and other cases, and an object of none of the listed types is ignored.
        /// </summary>
        public void AddDocument(string argDocumentID, string argFullPath, object argIntf)
        {
            switch (argIntf)
            {
                case ISch_Document schDocument:
                    AddDocument(argDocumentID, argFullPath, schDocument.GetState_SchDocID());
                    break;
                case IPCB_Board board:
                    AddDocument(argDocumentID, argFullPath, board.GetState_BoardID());
                    break;
                case IPCB_Library library:
                    AddDocument(argDocumentID, argFullPath, library.GetState_LibraryID());
                    break;
                case IMBA_ServerDocument mbaDocument:
                    AddDocument(argDocumentID, argFullPath, mbaDocument.GetState_DocumentID());
                    break;
                case ISdDocument sdDocument:
                    AddDocument(argDocumentID, argFullPath, sdDocument.GetDocumentId());
                    break;
            }
        }

        /// <summary>
        /// The read and write brackets wrap the shared synchronizer and also count entries in
        /// fCount. Each Begin call must be paired with the matching End call, which the rest of the
        /// class does in finally blocks.
        /// </summary>
        public void BeginRead()
        {
            Interlocked.Increment(ref fCount);
            fSync.BeginRead();
        }

        public void BeginWrite()
        {
            Interlocked.Increment(ref fCount);
            fSync.BeginWrite();
        }

        /// <summary>
        /// Creates a schematic object of the given object ID through the schematic server and
        /// registers it, and the children its iterator yields, as global objects. The result is
        /// null for a document kind outside the schematic kinds, or when the factory returns null.
        /// </summary>
        public object CreateGlobalObject(string argDocumentKind, int argObjectId)
        {
            BeginWrite();
            try
            {
                if (IsSchDocumentKind(argDocumentKind))
                {
                    ISch_BasicContainer schContainer = SCH.GlobalVars.SchServer.SchObjectFactory((Rt_Schematic.TObjectId) argObjectId, Rt_Schematic.TObjectCreationMode.eCreate_Default);

                    if (schContainer != null)
                        MakeGlobal(schContainer);

                    return schContainer;
                }
            }
            finally
            {
                EndWrite();
            }

            return null;
        }

        /// <summary>
        /// Destroys the schematic object registered under a global handle and then forgets the
        /// handle; a handle that is not registered leaves everything unchanged.
        /// </summary>
        public void DestroyGlobalObject(string argHandle)
        {
            BeginWrite();
            try
            {
                if (SupportsObject(argHandle, out var intf))
                {
                    if (intf is ISch_BasicContainer schObject) 
                        SCH.GlobalVars.SchServer.DestroySchObject(ref schObject);
                }
                
                if (fGlobalObjects.ContainsKey(argHandle))
                    fGlobalObjects.Remove(argHandle);
            }
            finally
            {
                EndWrite();
            }
        }

        /// <summary>
        /// Moves the record for a path to a new document ID, keeping the same record object with
        /// its path and handle. Nothing happens when no record has that path or when it is already
        /// stored under argNewID.
        /// </summary>
        public void DocumentChanged(string argFullPath, string argNewID)
        {
            BeginWrite();
            try
            {                
                DocumentRecord rec = DocumentByPath(argFullPath, out var key);
                if (rec != null && !string.Equals(key, argNewID))
                {
                    fDocuments.Remove(key);
                    fDocuments.Add(argNewID, rec);
                }
            }
            finally
            {
                EndWrite();
            }            
        }

        /// <summary>
        /// Points an existing record at a new path while keeping its document ID and handle; an
        /// unknown old path is ignored.
        /// </summary>
        public void DocumentPathChanged(string argOldPath, string argNewPath)
        {
            BeginWrite();
            try
            {        
                DocumentRecord rec = DocumentByPath(argOldPath, out _);
                if (rec != null)
                    rec.FullPath = argNewPath;
            }
            finally
            {
                EndWrite();
            }
        }

        public void EndRead()
        {
            Interlocked.Decrement(ref fCount);
            fSync.EndRead();
        }

        public void EndWrite()
        {
            Interlocked.Decrement(ref fCount);
            fSync.EndWrite();
        }

        /// <summary>
        /// Finds the record by path, resolves it to a live interface through GetInterface and
        /// queries that interface for argIID. Returns false when the path is not registered or the
        /// query fails.
        /// </summary>
        public bool FindDocumentByPath(string argFullPath, Guid argIID, out object argIntf)
        {
            argIntf = null;
            
            DocumentRecord rec = DocumentByPath(argFullPath, out _);
            return rec != null && DXP.Utils.COMObjectSupports(GetInterface(rec), argIID, out argIntf);
        }

        public bool FindDocumentInterfaceByPath(string argFullPath, out object argIntf)
        {
            return FindDocumentByPath(argFullPath, DXP.Utils.IID_IUnknown, out argIntf);
        }

        /// <summary>
        /// Returns the path of the document that owns an object handle: the handle's document ID
        /// part, as RtUtils.GetDirectoryName extracts it, is looked up in fDocuments. Global
        /// handles, handles lacking either part and unknown document IDs all give an empty string.
        /// </summary>
        public string GetDocumentPath(string argHandle)
        {
            string result = string.Empty;
            
            if (!IsGlobalHandle(argHandle))
            {
                string documentID = null, id = null;
                if (DecodeHandle(argHandle, ref documentID, ref id))
                {
                    string key = documentID;
                    BeginRead();
                    try
                    {
                        if (fDocuments.TryGetValue(key, out DocumentRecord rec))
                            result = rec.FullPath;
                    }
                    finally
                    {
                        EndRead();
                    }
                }
            }
            
            return result;
        }

        /// <summary>
        /// True while any load started by LoadDocumentByPath has not yet finished.
        /// </summary>
        public bool InDocumentLoading()
        {
            return fLoading > 0;
        }

        /// <summary>
        /// Also requires the given path to be in the loading list, as found by TStrings.IndexOf.
        /// </summary>
        public bool InDocumentLoading(string argFullPath)
        {
            return fLoading > 0 && !(fLoadingDocuments.IndexOf(argFullPath) < 0);
        }

        /// <summary>
        /// Returns the registered document for the path if one exists; otherwise loads it with the
        /// server for its kind and registers it under a resolved document ID. Returns null when
        /// there is no client, the kind is not handled or the server load yields nothing. Drawing
        /// kinds also need the client to hold the document already and the file to yield a stored
        /// ID.
        /// </summary>
        public object LoadDocumentByPath(string argFullPath)
        {
            // Drawing kinds are not loaded through a data server here; they go through the
            // client's server document and the ID stored in the file.
            bool IsDraftsmanDocumentKind(string aKind)
            {
                return StringUtils.SameText(aKind, "PcbDrawing")
                    || StringUtils.SameText(aKind, "HarnessDrawing")
                    || StringUtils.SameText(aKind, "MultiBoardDrawing");
            }

            object result = null;
            if (FindDocumentByPath(argFullPath, DXP.Utils.IID_IUnknown, out result))
                return result;

            // Without a client the kind cannot be determined and no server can be started, so
            // nothing is loaded.
            if (DXP.GlobalVars.Client == null)
                return result;

            // The document kind is derived from the path alone, and every branch below chooses its
            // server from it.
            string documentKind = DXP.GlobalVars.ClientAPIAgile.GetDocumentKindFromDocumentPath(argFullPath);
            
            if (IsSchDocumentKind(documentKind))
            {
                // Starts the schematic server when none is running yet, before its loader is
                // called.
                if (SCH.GlobalVars.SchServer == null)
                    DXP.GlobalVars.Client.StartServer("SCH");

                // The path is added to the loading list under the write lock, but the lock is
                // released before the server reads the file, so the load runs without holding the
                // synchronizer while InDocumentLoading reports the document.
                BeginWrite();
                try
                {
                    BeginDocumentLoading(argFullPath);
                }
                finally
                {
                    EndWrite();
                }
               
                ISch_Document schDoc = null;
                try
                {
                    schDoc = SCH.GlobalVars.SchServerAgile.LoadSchDocumentByPath(argFullPath);
                }
                finally
                {
                    // Runs even when the load throws, so the loading counter and list are restored
                    // in every case.
                    BeginWrite();
                    EndDocumentLoading(argFullPath);
                    EndWrite();
                }

                if (schDoc != null)
                {
                    BeginWrite();
                    try
                    {
                        // ID resolution order: an ID already stored for this path in the
                        // LogicalDocumentList wins. Otherwise the document's own unique ID is used
                        // if it is non-empty and TrySetDocumentID accepts it for this path.
                        // Otherwise a new ID is generated from kind and path and registered. So a
                        // file whose own ID is rejected by TrySetDocumentID ends up with a
                        // generated ID.
                        string documentID = fDocsIDsManager.GetDocumentID(argFullPath);
                        if (string.IsNullOrEmpty(documentID))
                        {
                            documentID = schDoc.GetState_UniqueId();
            
                            if (string.IsNullOrEmpty(documentID) || !fDocsIDsManager.TrySetDocumentID(documentID, argFullPath))
                            {
                                documentID = fDocsIDsManager.GenerateUniqueDocumentID(documentKind, argFullPath);
                
                                fDocsIDsManager.TrySetDocumentID(documentID, argFullPath);
                            }
                        }

                        // Sheets not managed by DDM keep the ID they carry. They are only flagged
                        // modified when the sheet reports unsaved unique-ID changes and the file
                        // lies outside the managed sheets folder.
                        bool isSheetDoc = schDoc is ISch_Sheet sheetDoc;
                        if (isSheetDoc && !(schDoc as ISch_Sheet).IsManagedByDDM())
                        {
                            if ((schDoc as ISch_Sheet).GetState_HasUnsavedUniqueIdsChanges())
                            {
                                if (!IsManagedDoc(argFullPath))
                                    DXP.GlobalVars.ClientAPIAgile.GetDocumentByPath(argFullPath)?.SetModified(true);
                            }
                        }
                        else
                        {
                            // Other schematic documents, and DDM-managed sheets, receive the
                            // resolved ID when it differs. Only non-sheet documents outside the
                            // managed sheets folder are then marked modified in the client.
                            if (!string.Equals(schDoc.GetState_UniqueId(), documentID))
                            {
                                schDoc.SetState_UniqueId(documentID);
                                if (!isSheetDoc && !IsManagedDoc(argFullPath))
                                {
                                    DXP.GlobalVars.ClientAPIAgile.GetDocumentByPath(argFullPath)?.SetModified(true);
                                }
                            }
                        }
                
                        // Registers the document under the resolved ID with its integer SchDocID,
                        // which GetInterface later hands back to the schematic server to find the
                        // document.
                        AddDocument(documentID, argFullPath, schDoc.GetState_SchDocID());
                    }
                    finally
                    {
                        EndWrite();
                    }
                }

                // Null here means the load returned nothing, and no record was added.
                result = schDoc;
            }
            else if (IsPCBDocumentKind(documentKind))
            {
                if (PCB.GlobalVars.PCBServer == null)
                    DXP.GlobalVars.Client.StartServer("PCB");

                // Boards and libraries use different loader calls and are registered with
                // different integer IDs: BoardID for PCB and Pcb3DR, LibraryID for PCBLIB.
                if (StringUtils.SameText(documentKind, "PCB") || StringUtils.SameText(documentKind, "Pcb3DR"))
                {
                    IPCB_Board board = null;
                    BeginWrite();
                    try
                    {
                        BeginDocumentLoading(argFullPath);
                    }
                    finally
                    {
                        EndWrite();
                    }
                    
                    try
                    {
                        board = PCB.GlobalVars.PCBServer.LoadPCBBoardByPath(argFullPath);
                    }
                    finally
                    {
                        BeginWrite();
                        EndDocumentLoading(argFullPath);
                        EndWrite();
                    }
                    // Unlike the schematic branch, a board always gets the resolved ID written
                    // back when it differs, and it is never marked modified here.
                    if (board != null)
                    {                    
                        string documentID = fDocsIDsManager.GetDocumentID(argFullPath);
                        if (string.IsNullOrEmpty(documentID))
                        {
                            documentID = board.GetState_UniqueId();

                            if (string.IsNullOrEmpty(documentID) || !fDocsIDsManager.TrySetDocumentID(documentID, argFullPath))
                            {
                                documentID = fDocsIDsManager.GenerateUniqueDocumentID(documentKind, argFullPath);
                
                                fDocsIDsManager.TrySetDocumentID(documentID, argFullPath);
                            }
                        }

                        if (!string.Equals(board.GetState_UniqueId(), documentID))
                        {
                            board.SetState_UniqueID(documentID);
                        }
                        
                        AddDocument(documentID, argFullPath, board.GetState_BoardID());
                    }

                    result = board;
                }
                else if (StringUtils.SameText(documentKind, "PCBLIB"))
                {
                    IPCB_Library lib = null;
                    BeginWrite();
                    try
                    {
                        BeginDocumentLoading(argFullPath);
                    }
                    finally
                    {
                        EndWrite();
                    }
                    
                    try
                    {
                        lib = PCB.GlobalVars.PCBServer.LoadPCBLibraryByPath(argFullPath);
                    }
                    finally
                    {
                        BeginWrite();
                        EndDocumentLoading(argFullPath);
                        EndWrite();
                    }
                    if (lib != null)
                    {
                        string documentID = fDocsIDsManager.GetDocumentID(argFullPath);
                        if (string.IsNullOrEmpty(documentID))
                        {
                            // A library keeps its unique ID on its board object, so both reading
                            // and writing the ID go through GetState_Board.
                            documentID = lib.GetState_Board().GetState_UniqueId();

                            if (string.IsNullOrEmpty(documentID) || !fDocsIDsManager.TrySetDocumentID(documentID, argFullPath))
                            {
                                documentID = fDocsIDsManager.GenerateUniqueDocumentID(documentKind, argFullPath);
                
                                fDocsIDsManager.TrySetDocumentID(documentID, argFullPath);
                            }
                        }
                        
                        if (!string.Equals(lib.GetState_Board().GetState_UniqueId(), documentID))
                        {
                            lib.GetState_Board().SetState_UniqueID(documentID);
                        }
                        
                        // Registered with the LibraryID, matching the PCBLIB lookup in
                        // GetInterface.
                        AddDocument(documentID, argFullPath, lib.GetState_LibraryID());
                    }

                    result = lib;
                }
            }
            else if (StringUtils.SameText(documentKind, "MultiBoardAssembly"))
            {
                // Assemblies follow the same start-server, load, resolve-ID and register sequence,
                // using the assembly's own unique ID.
                if (MBA.GlobalVars.MBAServer == null)
                    DXP.GlobalVars.Client.StartServer("MultiBoardAssembly");

                IMBA_ServerDocument mba = null;
                BeginWrite();
                try
                {
                    BeginDocumentLoading(argFullPath);
                }
                finally
                {
                    EndWrite();
                }
                
                try
                {
                    mba = MBA.GlobalVars.MBAServer.LoadAssemblyByPath(argFullPath);
                }
                finally
                {
                    BeginWrite();
                    EndDocumentLoading(argFullPath);
                    EndWrite();
                }
                
                if (mba != null)
                {                    
                    string documentID = fDocsIDsManager.GetDocumentID(argFullPath);
                    if (string.IsNullOrEmpty(documentID))
                    {
                        documentID = mba.GetState_UniqueID();
                        if (string.IsNullOrEmpty(documentID) || !fDocsIDsManager.TrySetDocumentID(documentID, argFullPath))
                        {
                            documentID = fDocsIDsManager.GenerateUniqueDocumentID(documentKind, argFullPath);
                
                            fDocsIDsManager.TrySetDocumentID(documentID, argFullPath);
                        }
                    }
                    
                    if (!string.Equals(mba.GetState_UniqueID(), documentID))
                    {
                        mba.SetState_UniqueID(documentID);
                        // The assembly is marked modified only when HasUniqueIDLoadedFromFile is
                        // true and the file is outside the managed sheets folder.
                        if (mba.HasUniqueIDLoadedFromFile() && !IsManagedDoc(argFullPath))
                        {
                            DXP.GlobalVars.ClientAPIAgile.GetDocumentByPath(argFullPath)?.SetModified(true);
                        }
                    }
                    
                    AddDocument(documentID, argFullPath, mba.GetState_DocumentID());
                }

                result = mba;
            }
            else if (StringUtils.SameText(documentKind, "SdDoc"))
            {
                // System-design documents are fetched through GetDocumentDataByPath and later
                // registered under GetDocumentId.
                if (SystemDesign.GlobalVars.SystemDesignServer == null)
                    DXP.GlobalVars.Client.StartServer("SystemDesigner");

                ISdDocument sdDoc = null;
                BeginWrite();
                try
                {
                    BeginDocumentLoading(argFullPath);
                }
                finally
                {
                    EndWrite();
                }
                
                try
                {
                    sdDoc = SystemDesign.GlobalVars.SystemDesignServer.GetDocumentDataByPath(argFullPath);
                }
                finally
                {
                    BeginWrite();
                    EndDocumentLoading(argFullPath);
                    EndWrite();
                }
                
                if (sdDoc != null)
                {                    
                    string documentID = fDocsIDsManager.GetDocumentID(argFullPath);
                    if (string.IsNullOrEmpty(documentID))
                    {
                        documentID = sdDoc.GetUniqueId();

                        if (string.IsNullOrEmpty(documentID) || !fDocsIDsManager.TrySetDocumentID(documentID, argFullPath))
                        {
                            documentID = fDocsIDsManager.GenerateUniqueDocumentID(documentKind, argFullPath);
                
                            fDocsIDsManager.TrySetDocumentID(documentID, argFullPath);
                        }
                    }
                    
                    if (!string.Equals(sdDoc.GetUniqueId(), documentID))
                    {
                        sdDoc.SetUniqueId(documentID);
                    }
                    
                    AddDocument(documentID, argFullPath, sdDoc.GetDocumentId());
                }

                result = sdDoc;
            }
            else if (IsDraftsmanDocumentKind(documentKind))
            {
                //PcbDrawing, HarnessDrawing, MultiBoardDrawing
                IServerDocument document = DXP.GlobalVars.ClientAPIAgile.GetDocumentByPath(argFullPath);
                // Drawings are not opened here: without a server document held by the client, or
                // without an ID read from the file, null is returned.
                if (document == null)
                    return result;

                if (!RtDraftsmanUtils.TryGetDraftsmanDocumentId(argFullPath, out string documentIdFromDocument))
                {
                    return result;
                }

                // The same resolution order as the other kinds applies, with the ID read from the
                // file taking the place of the document's own unique ID.
                BeginWrite();
                try
                {
                    string documentID = fDocsIDsManager.GetDocumentID(argFullPath);
                    if (string.IsNullOrEmpty(documentID))
                    {
                        documentID = documentIdFromDocument;

                        if (string.IsNullOrEmpty(documentID) || !fDocsIDsManager.TrySetDocumentID(documentID, argFullPath))
                        {
                            documentID = fDocsIDsManager.GenerateUniqueDocumentID(documentKind, argFullPath);
                
                            fDocsIDsManager.TrySetDocumentID(documentID, argFullPath);
                        }
                    }

                    // When the resolved ID differs from the one in the file, it is written into
                    // the file through RtDraftsmanUtils and the open document is marked modified.
                    if (!string.Equals(documentIdFromDocument, documentID))
                    {
                        RtDraftsmanUtils.SetDraftsmanDocumentId(argFullPath, documentID);
                        
                        document.SetModified(true);
                    }
                    
                    // Registered with handle 0; GetInterface resolves PcbDrawing records by path
                    // instead, and returns null for the other two drawing kinds.
                    AddDocument(documentID, argFullPath, 0);
                }
                finally
                {
                    EndWrite();
                }
                
                result = document;
            }
            
            return result;
        }

        public void MakeGlobal(object argObject) { void DoMakeGlobal(ISch_BasicContainer schContainer1, bool recursive) 
            {
                // The object's previous unique ID is overwritten; the dictionary key is read back
                // from the object so it is exactly the stored ID.
                schContainer1.SetState_UniqueId(GlobalDocument + "\\" + GenerateUniqueID());
                fGlobalObjects[schContainer1.GetState_UniqueId()] = schContainer1;
                
                if (recursive)
                {
                    ISch_Iterator schIterator = schContainer1.SchIterator_Create();
                    try
                    {
                        schIterator.SetState_FilterAll();
                        Rt_Schematic.TObjectSet objectSet = new Rt_Schematic.TObjectSet(Rt_Schematic.TObjectId.eArc, Rt_Schematic.TObjectId.eParameter);
                        schIterator.AddFilter_ObjectSet(ref objectSet);
                        
                        for (ISch_BasicContainer container = schIterator.FirstSchObject(); container != null; container = schIterator.NextSchObject())
                            DoMakeGlobal(container, false);
                    }
                    finally
                    {
                        // The iterator is destroyed through its container even if marking a child
                        // throws.
                        schContainer1.SchIterator_Destroy(ref schIterator);
                    }
                }
            }

            BeginWrite();
            try
            {
                ISch_BasicContainer schContainer = (ISch_BasicContainer) argObject;
                if (schContainer != null)
                    DoMakeGlobal(schContainer, true);
            }
            finally
            {
                EndWrite();
            }
        }

        /// <summary>
        /// Unloads a document only when it has no owning server document. Returns true whenever the
        /// ID is registered, including when the document is kept because an owner exists; an
        /// unknown ID returns false.
        /// </summary>
        public bool ReleaseDocument(string argDocumentID)
        {
            bool result;

            BeginWrite();
            try
            {
                string key = argDocumentID;
                result = fDocuments.TryGetValue(key, out DocumentRecord rec);
                if (result)
                {
                    // A document still owned by a server document keeps both its record and its
                    // loaded object.
                    if (HasOwnerDocument(rec))
                        return result;
                    UnloadDocument(argDocumentID);
                }                
            }
            finally
            {
                EndWrite();
            }

            return result;
        }

        /// <summary>
        /// Forgets the record without destroying the loaded document, unlike UnloadDocument;
        /// returns whether the ID was registered.
        /// </summary>
        public bool RemoveDocument(string argDocumentID)
        {
            bool result = false;

            BeginWrite();
            try
            {                
                string key = argDocumentID;
                result = fDocuments.TryGetValue(key, out DocumentRecord _);
                if (result)
                {
                    fDocuments.Remove(key);
                }
            }
            finally
            {
                EndWrite();
            }
            
            return result;
        }

        /// <summary>
        /// Removes the first record whose path matches, found by the same scan as DocumentByPath;
        /// the document object itself is left alone.
        /// </summary>
        public bool RemoveDocumentByPath(string argFullPath)
        {
            BeginWrite();
            try
            {
                bool result = DocumentByPath(argFullPath, out string key) != null;
                if (result) 
                    fDocuments.Remove(key);
                
                return result;
            }
            finally
            {
                EndWrite();
            }
        }

        /// <summary>
        /// Resolves a handle to an object interface. Global handles are looked up in
        /// fGlobalObjects. Other handles are split into document ID and object ID, the document is
        /// found through SupportsDocument, and the object is requested from that document by ID.
        /// Returns false when the handle cannot be decoded or the document is unknown.
        /// </summary>
        public bool Supports(string argHandle, Guid argIID, out object argIntf)
        {
            argIntf = null;
            
            bool result = false;

            if (IsGlobalHandle(argHandle))
            {
                result = SupportsObject(argHandle, out object argObject) && DXP.Utils.COMObjectSupports(argObject, argIID, out argIntf);
            }
            else
            {
                string documentID = null, id = null;
                if (DecodeHandle(argHandle, ref documentID, ref id))
                {
                    if (SupportsDocument(documentID, DXP.Utils.IID_IUnknown, out object intf))
                    {
                        switch (intf)
                        {
                            case ISch_Document schDoc:
                            {
                                // The schematic lookup yields a container, which is then queried
                                // again for argIID to produce the returned interface.
                                result = schDoc.SupportsObject(id, argIID, out ISch_BasicContainer container);
                                if (result)
                                    result = DXP.Utils.COMObjectSupports(container, argIID, out argIntf);
                                break;
                            }
                            case IPCB_Board pcbBoard:
                                result = pcbBoard.SupportsObjectInterface(id, argIID, out argIntf);
                                break;
                            // A library without a board object matches no case, and the result
                            // stays false.
                            case IPCB_Library lib when lib.GetState_Board() != null:
                                result = lib.GetState_Board().SupportsObjectInterface(id, argIID, out argIntf);
                                break;
                            case IMBA_ServerDocument:
                                result = false;
                                throw new NotImplementedException("TUnifiedDataModel.Supports");
                            case ISdDocument:
                                result = false;
                                throw new NotImplementedException("TUnifiedDataModel.Supports");
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// An ID that starts with "!!" is treated as a path: for "!!Board.PcbDoc" the text after
        /// the two characters, "Board.PcbDoc", is matched against stored paths and loaded through
        /// LoadDocumentByPath when absent. Any other value is looked up directly as a document ID.
        /// </summary>
        public bool SupportsDocument(string argDocumentID, Guid argIID, out object argIntf)
        {
            argIntf = null;
            
            bool result = false;

            string argFullPath = StringUtils.Unnull(argDocumentID);
            
            BeginRead();
            try
            {
                if ((argFullPath.Length > 1) && (argFullPath[0] == '!') && (argFullPath[1] == '!'))
                {
                    argFullPath = argFullPath.Substring(2, argFullPath.Length - 2);
                    
                    foreach (DocumentRecord rec in fDocuments.Values)
                    {
                        if (StringUtils.SameText(rec.FullPath, argFullPath))
                        {
                            result = DXP.Utils.COMObjectSupports(GetInterface(rec), argIID, out argIntf);
                            return result;
                        }
                    }
                    // Only reached when no record has the path; a successful load also registers
                    // the document, so later calls find it in fDocuments.
                    result = DXP.Utils.COMObjectSupports(LoadDocumentByPath(argFullPath), argIID, out argIntf);
                    return result;
                }
            
                if (fDocuments.TryGetValue(argFullPath, out DocumentRecord rec1))
                    result = DXP.Utils.COMObjectSupports(GetInterface(rec1), argIID, out argIntf);
            }
            finally
            {
                EndRead();
            }
            return result;
        }

        public bool SupportsDocumentExt(string argDocumentID, string argIID, out object argIntf)
        {
            return SupportsDocument(argDocumentID, new Guid(argIID), out argIntf);
        }

        public bool SupportsDocumentInterface(string argDocumentID, out object argIntf)
        {
            return SupportsDocument(argDocumentID, DXP.Utils.IID_IUnknown, out argIntf);
        }

        public bool SupportsExt(string argHandle, string argIID, out object argIntf)
        {
            return Supports(argHandle, new Guid(argIID), out argIntf);
        }

        public bool SupportsInterface(string argHandle, out object argIntf)
        {
            return Supports(argHandle, DXP.Utils.IID_IUnknown, out argIntf);
        }

        /// <summary>
        /// Destroys the loaded document through its server and removes the record, zeroing the
        /// handle before destruction. Documents of any other type, or ones that no longer resolve,
        /// only lose their record. Returns false for an unknown ID.
        /// </summary>
        public bool UnloadDocument(string argDocumentID)
        {
            bool result;

            BeginWrite();
            try
            {                
                string key = argDocumentID;
                result = fDocuments.TryGetValue(key, out DocumentRecord rec);
                if (result)
                {
                    object intf = GetInterface(rec);
                    switch (intf)
                    {
                        case ISch_BasicContainer schContainer:
                            rec.IntfHandle = 0;
                            intf = null;
                            SCH.GlobalVars.SchServer.DestroySchObject(ref schContainer);
                            break;
                        case IPCB_Board pcbBoard:
                            rec.IntfHandle = 0;
                            intf = null;
                            // DestroyPCBObject takes an IPCB_Primitive by reference, so the board
                            // is passed through a variable of that type.
                            IPCB_Primitive boardPrimitive = pcbBoard;
                            pcbBoard = null;
                            PCB.GlobalVars.PCBServer.DestroyPCBObject(ref boardPrimitive);
                            break;
                        case IPCB_Library pcbLib:
                            rec.IntfHandle = 0;
                            intf = null;
                            PCB.GlobalVars.PCBServer.DestroyPCBLibrary(ref pcbLib);
                            break;
                        default:
                            rec.IntfHandle = 0;
                            intf = null;
                            break;
                    }
                    
                    fDocuments.Remove(key);
                }
            }
            finally
            {
                EndWrite();
            }
            return result;
        }

        /// <summary>
        /// Inserts or updates: an existing ID keeps its record object but gets the new handle and
        /// path. Two IDs can hold the same path, and DocumentByPath then returns whichever comes
        /// first in enumeration.
        /// </summary>
        public void AddDocument(string aDocumentID, string aFullPath, int intfHandle)
        {
            BeginWrite();
            try
            {
                string key = aDocumentID;
                if (fDocuments.TryGetValue(key, out DocumentRecord record))
                {
                    record.IntfHandle = intfHandle;
                    record.FullPath = aFullPath;
                }
                else
                {
                    fDocuments.Add(key, new DocumentRecord(intfHandle, aFullPath));
                }
            }
            finally
            {
                EndWrite();
            }            
        }

        /// <summary>
        /// Searches only fGlobalObjects, keyed by the full global handle; intf is null when the
        /// handle is absent.
        /// </summary>
        protected bool SupportsObject(string uniqueID, out object intf)
        {
            bool result = fGlobalObjects.TryGetValue(uniqueID, out ISch_BasicContainer schContainer);
            if (result)
            {
                intf = schContainer;
                return result;
            }

            intf = null;
            return result;
        }

        /// <summary>
        /// Kinds handled by the schematic server, compared with StringUtils.SameText.
        /// LoadDocumentByPath, GetInterface and CreateGlobalObject all branch on this list.
        /// </summary>
        protected static bool IsSchDocumentKind(string aDocumentKind)
        {
            return StringUtils.SameText(aDocumentKind, "SCH")
                || StringUtils.SameText(aDocumentKind, "SCHLIB")
                || StringUtils.SameText(aDocumentKind, "HarnessWiringDiagram")
                || StringUtils.SameText(aDocumentKind, "HarnessLayoutDrawing")
                || StringUtils.SameText(aDocumentKind, "OPENBUS")
                || StringUtils.SameText(aDocumentKind, "FSM")
                || StringUtils.SameText(aDocumentKind, "ESD");
        }

        /// <summary>
        /// PCB and Pcb3DR are handled as boards and PCBLIB as a library; callers test the exact
        /// kind after this check.
        /// </summary>
        protected static bool IsPCBDocumentKind(string aDocumentKind)
        {
            return StringUtils.SameText(aDocumentKind, "PCB")
                || StringUtils.SameText(aDocumentKind, "PCBLIB")
                || StringUtils.SameText(aDocumentKind, "Pcb3DR");
        }

        /// <summary>
        /// Scans every record under the read lock and returns the first whose path matches, passing
        /// its dictionary key out through key. When nothing matches, key is empty and the result is
        /// null.
        /// </summary>
        protected DocumentRecord DocumentByPath(string aFullPath, out string key)
        {
            BeginRead();
            try
            {
                key = string.Empty;
                foreach (KeyValuePair<string, DocumentRecord> pair in fDocuments)
                {
                    DocumentRecord rec = pair.Value;
                    if (StringUtils.SameText(rec.FullPath, aFullPath))
                    {
                        key = pair.Key;
                        return rec;
                    }
                }
            }
            finally
            {
                EndRead();
            }

            return null;
        }

        /// <summary>
        /// Turns a record back into a live interface, choosing the server by the kind derived from
        /// the stored path and passing it the stored integer handle. Kinds with no branch below
        /// return null.
        /// </summary>
        protected object GetInterface(DocumentRecord rec)
        {
            string documentKind = DXP.GlobalVars.ClientAPIAgile.GetDocumentKindFromDocumentPath(rec.FullPath);
            
            if (IsSchDocumentKind(documentKind))
                return SCH.GlobalVars.SchServerAgile.GetSchDocumentBySchDocID(rec.IntfHandle);
            
            if (StringUtils.SameText(documentKind, "PCB") || StringUtils.SameText(documentKind, "Pcb3DR"))
                return PCB.GlobalVars.PCBServerAgile.GetPCBBoardByBoardID(rec.IntfHandle);
            
            if (StringUtils.SameText(documentKind, "PCBLIB"))
                return PCB.GlobalVars.PCBServerAgile.GetPCBLibraryByLibraryID(rec.IntfHandle);
            
            if (StringUtils.SameText(documentKind, "MultiBoardAssembly"))
                return MBA.GlobalVars.MBAServer.GetAssemblyByDocumentId(rec.IntfHandle);
            
            if (StringUtils.SameText(documentKind, "SdDoc"))
                return SystemDesign.GlobalVars.SystemDesignServer.GetDocumentDataByDocumentId(rec.IntfHandle);
            
            // Drawing records carry handle 0, so the open client document is fetched by path
            // instead.
            if (StringUtils.SameText(documentKind, "PcbDrawing"))
                return DXP.GlobalVars.ClientAPIAgile.GetDocumentByPath(rec.FullPath);

            return null;
        }

        /// <summary>
        /// True for handles made by MakeGlobal, whose directory part equals GlobalDocument; null or
        /// empty handles are never global.
        /// </summary>
        public static bool IsGlobalHandle(string handle)
        {
            return !string.IsNullOrEmpty(handle) && StringUtils.SameText(DXP.RtUtils.GetDirectoryName(handle), GlobalDocument);
        }

        /// <summary>
        /// Splits a handle into id, taken by Path.GetFileName after the last separator, and
        /// documentID, taken by RtUtils.GetDirectoryName. For "DOC1\OBJ7" id is "OBJ7". A handle
        /// ending in a separator, such as "DOC1\", gives an empty id and returns false.
        /// </summary>
        public static bool DecodeHandle(string handle, ref string documentID, ref string id)
        {
            id = Path.GetFileName(handle);
            documentID = DXP.RtUtils.GetDirectoryName(handle);
            return !string.IsNullOrEmpty(id) && !string.IsNullOrEmpty(documentID);
        }

        /// <summary>
        /// A path counts as managed when it starts with the current project's managed sheets path,
        /// ignoring case; with no workspace, no project or an empty path it is not managed.
        /// </summary>
        protected bool IsManagedDoc(string aFullPath)
        {
            string managedSheetsPath = BasicUtils.TheWorkspace?.CurrentProject?.GetManagedSheetsPath();

            if (string.IsNullOrEmpty(managedSheetsPath))
                return false;
            
            return aFullPath.StartsWith(managedSheetsPath, StringComparison.OrdinalIgnoreCase);
        }
        
        protected string GenerateUniqueID()
        {
            string result = WorkspaceUtils.GenerateNewUniqueId();
            
            while (!IsIDUnique(result))
                result = WorkspaceUtils.GenerateNewUniqueId();
            
            return result;
        }

        /// <summary>
        /// True when the resolved schematic document, board or library reports a server document.
        /// False when the record no longer resolves to an interface, or for types not listed.
        /// </summary>
        protected bool HasOwnerDocument(DocumentRecord rec)
        {
            bool result = false;

            object localDoc = GetInterface(rec);
            if (localDoc == null)
                return result;

            switch (localDoc)
            {
                case ISch_Document sCHDocument:
                    result = sCHDocument.HasServerDocument();
                    break;
                case IPCB_Board pCBBoard:
                    result = pCBBoard.HasServerDocument();
                    break;
                case IPCB_Library pCBLibrary:
                    result = pCBLibrary.HasServerDocument();
                    break;
                case IMBA_ServerDocument:
                    throw new NotImplementedException("TUnifiedDataModel.HasOwnerDocument");
                case ISdDocument:
                    throw new NotImplementedException("TUnifiedDataModel.HasOwnerDocument");
                default:
                    result = false;
                    break;
            }

            return result;
        }

        protected bool IsIDUnique(string iD)
        {
            return !fGlobalObjects.ContainsKey(iD);
        }

        private void BeginDocumentLoading(string aFullPath)
        {
            fLoading = fLoading + 1;
            fLoadingDocuments.Add(aFullPath);
        }

        /// <summary>
        /// Removes only the first matching entry found by IndexOf, and decrements the counter even
        /// when no entry matched.
        /// </summary>
        private void EndDocumentLoading(string aFullPath)
        {
            int index = fLoadingDocuments.IndexOf(aFullPath);
            if (index >= 0)
                fLoadingDocuments.Delete(index);
            fLoading = fLoading - 1;
        }

        public delegate bool TShouldDocumentBeMarkedAsModifiedFunc();

        public delegate void TUpdateUniqueIDProc(string aUniqueIDToUse);

        /// <summary>
        /// Number of Begin calls not yet matched by an End call, changed atomically.
        /// </summary>
        private int fCount;

        private MultiReadExclusiveWriteSynchronizer fSync;

        /// <summary>
        /// Global schematic objects keyed by their full GlobalDocument\ handle.
        /// </summary>
        private Dictionary<string, ISch_BasicContainer> fGlobalObjects;

        /// <summary>
        /// Loaded documents keyed by logical document ID; each record holds the path and the
        /// server's integer handle.
        /// </summary>
        private Dictionary<string, DocumentRecord> fDocuments;

        /// <summary>
        /// Number of loads in progress, together with their paths in fLoadingDocuments; both are
        /// changed under the write lock.
        /// </summary>
        private int fLoading;

        private TStrings fLoadingDocuments;
        
        /// <summary>
        /// Stores which document ID belongs to which path; it is consulted first whenever a
        /// document is loaded.
        /// </summary>
        private LogicalDocumentList fDocsIDsManager;

        /// <summary>
        /// All registries start empty; the ID manager is supplied by the caller.
        /// </summary>
        public UnifiedDataModel(LogicalDocumentList aDocsIDsManager)
        {
            fCount = 0;
            
            fSync = new MultiReadExclusiveWriteSynchronizer();
            
            fDocuments = new Dictionary<string, DocumentRecord>();
            fGlobalObjects = new Dictionary<string, ISch_BasicContainer>();

            fLoadingDocuments = new TStringList();
            this.fDocsIDsManager = aDocsIDsManager;
        }
    }
}
