/*
 * Keeps a project's documents in two ordered lists, ordinary project documents and device sheets,
 * and exposes them as one sequence in which project documents come first. Each add registers the
 * document's ID in a sorted set; on a clash the document is asked to take a freshly generated ID,
 * and the add throws if it refuses. When RtUtils.ManageMissingFiles() is on, a second ordering
 * that also holds documents missing from storage is kept in step with the main one through adds,
 * removals, moves and sorts. Changes send a project notification, but only after
 * EnableBroadcasting and only for schematic or unspecified kinds.
 */
using System;
using System.Collections.Generic;
using DXP;
using EDP;
using RT_Workspace;
using RT_ClientServerInterface;
using RtUtils = EDP.RtUtils;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class LogicalDocumentList : AbstractObject
    {
        /// <summary>
        /// Documents present in storage, in project order; they form the front part of the combined
        /// index.
        /// </summary>
        private AdvancedList<SourceDocument> fProjectDocuments;
        /// <summary>
        /// Device sheets, indexed after all project documents.
        /// </summary>
        private AdvancedList fDeviceSheets;
        /// <summary>
        /// Documents flagged IsMissingInStorage; filled only while missing files are managed.
        /// </summary>
        private AdvancedList fNotValidInStorageDocuments;
        /// <summary>
        /// Project documents plus missing ones in one shared order; kept only while missing files
        /// are managed, and never holds device sheets.
        /// </summary>
        private List<SourceDocument> fProjectDocsInclNotValidInStorage;
        /// <summary>
        /// Registered document IDs used for clash checks; a document with an empty ID is never
        /// entered.
        /// </summary>
        private TStringList fDocumentsIDs;
        private bool fBroadcastingEnabled;
        private IProject fProject;
        /// <summary>
        /// Order read by the sort comparer; it is set only while SetProjectDocumentOrder runs.
        /// </summary>
        private ConnectiveList fRequestedDocumentOrder;

        public LogicalDocumentList(IProject aProject) : base(null)
        {
            this.fProject = aProject;
            this.fProjectDocuments = new AdvancedList<SourceDocument>();
            this.fDeviceSheets = new AdvancedList();
            this.fDocumentsIDs = new TStringList();
            // Sorted and case-sensitive so Find can look IDs up, with IDs that differ only in case
            // counted as different.
            this.fDocumentsIDs.Duplicates = DXP.Types.TDuplicates.dupError;
            this.fDocumentsIDs.Sorted = true;
            this.fDocumentsIDs.CaseSensitive = true;
            // Broadcasting starts off, so documents added before EnableBroadcasting send no
            // notifications.
            this.fBroadcastingEnabled = false;
            this.fNotValidInStorageDocuments = new AdvancedList();
            this.fProjectDocsInclNotValidInStorage = new List<SourceDocument>();
        }

        public int Count
        {
            get
            {
                // Missing documents are not counted here; AllDocumentCount includes them.
                return this.fProjectDocuments.Count + this.fDeviceSheets.Count;
            }
        }

        public SourceDocument this[int aIndex]
        {
            get
            {
                // Indices past the project documents map into the device sheets: with 3 project
                // documents, index 4 returns device sheet 1.
                if (aIndex < this.fProjectDocuments.Count)
                {
                    return this.fProjectDocuments[aIndex];
                }
                else
                {
                    return (SourceDocument)(this.fDeviceSheets[aIndex - this.fProjectDocuments.Count]);
                }
            }
        }

        public void AddProjectDocument(SourceDocument aDocument)
        {
            // A clashing ID is replaced before the document is stored, so the document may come
            // out carrying a different DocumentID.
            if (this.CheckDocumentIDAndTryFixItIfNeeded(aDocument))
            {
                this.fProjectDocuments.Add(aDocument);
                if (RtUtils.ManageMissingFiles())
                {
                    // Appended to the end of the combined list as well, keeping both orders in
                    // step.
                    this.fProjectDocsInclNotValidInStorage.Add(aDocument);
                }
                this.BroadcastNotificationIfNeeded(aDocument.DocumentKind());
            }
            else
            {
                throw new Exception("Cannot add a document to the project.");
            }
        }

        public bool RemoveDocument(SourceDocument aDocument)
        {
            bool result;
            // The project list is searched first and the device sheets only when that fails.
            result = this.fProjectDocuments.Remove(aDocument);
            if (!result)
            {
                result = this.fDeviceSheets.Remove(aDocument);
            }
            if (RtUtils.ManageMissingFiles())
            {
                // Missing documents live only in the missing list, so it is tried when neither
                // other list held the document.
                if (!result && aDocument.IsMissingInStorage)
                {
                    result = this.fNotValidInStorageDocuments.Remove(aDocument);
                }
                // Runs whether or not an earlier removal succeeded, so the combined list never
                // keeps a removed document.
                this.fProjectDocsInclNotValidInStorage.Remove(aDocument);
            }
            // The ID is released and a notification sent only when the document was found in one
            // of the lists; an empty ID has nothing to release.
            if (result)
            {
                string lDocumentID = aDocument.DocumentID;
                int index = 0;
                if (!string.IsNullOrEmpty(lDocumentID) && fDocumentsIDs.Find(lDocumentID, ref index))
                {
                    fDocumentsIDs.Delete(index);
                }
                BroadcastNotificationIfNeeded(aDocument.DocumentKind());
            }
            return result;
        }

        private bool CheckDocumentIDAndTryFixItIfNeeded(SourceDocument aDocument)
        {
            int index = 0;
            string aDocumentID = aDocument.DocumentID;
            if (string.IsNullOrEmpty(aDocumentID))
            {
                // Documents without an ID are accepted without registering anything.
                return true;
            }
            else if (!this.fDocumentsIDs.Find(aDocumentID, ref index))
            {
                this.fDocumentsIDs.Add(aDocumentID);
                return true;
            }
            else 
            {
                // The new ID comes from the kind and path and has already been probed against the
                // registered set, so it is free when it is added.
                aDocumentID = GenerateUniqueDocumentID(aDocument.DocumentKind(), aDocument.FullPath);
                if (aDocument.TrySetDocumentID(aDocumentID))
                {
                    this.fDocumentsIDs.Add(aDocumentID);
                    return true;
                }
            }
            
            // Reached only when the document refused the generated ID; both add methods then
            // throw.
            return false;
        }

        private void BroadcastNotificationIfNeeded(string aDocumentKind = "")
        {
            if (this.fBroadcastingEnabled)
            {
                // An empty kind, as passed after a reorder, always notifies; otherwise only "SCH"
                // documents do, compared with SameText.
                if (string.IsNullOrEmpty(aDocumentKind) || StringUtils.SameText(aDocumentKind, "SCH"))
                {
                    DXP.GlobalVars.Client.BroadcastNotification(
                        new DocumentNotification(50, this.fProject.DM_ServerDocument(), this.fProject.DM_ProjectFullPath()));
                }
            }
        }

        public string GenerateUniqueDocumentID(string aDocumentKind, string aDocumentFullPath)
        {
            // Seeds with the path relative to the project directory when the document lies under
            // it (prefix matched ignoring case), otherwise with the full path. For a project
            // directory D and a document at D followed by Sheet.SchDoc, the seed is the part after
            // D.
            string GetSeedToUse()
            {
                string lProjectDirectory = DXP.RtUtils.GetDirectoryName(fProject.DM_ProjectFullPath());
                if (aDocumentFullPath.StartsWith(lProjectDirectory, System.StringComparison.OrdinalIgnoreCase))
                {
                    string relativePath = aDocumentFullPath;
                    relativePath = relativePath.Substring(lProjectDirectory.Length, relativePath.Length - lProjectDirectory.Length);
                    return relativePath;
                }
                return aDocumentFullPath;
            }

            string lDocumentID;
            string lSeed = GetSeedToUse();
            // "SdDoc" and "MultiBoardAssembly" documents get GUID-style IDs; every other kind gets
            // the plain unique-ID form.
            bool lIsDocumentGuid = StringUtils.SameText(aDocumentKind, "SdDoc")
                                 || StringUtils.SameText(aDocumentKind, "MultiBoardAssembly");
            if (!lIsDocumentGuid)
            {
                lDocumentID = Melnotro.Sch.Base.Utils.UniqueIdUtils.GenerateUniqueId(lSeed);
            }
            else
            {
                lDocumentID = Melnotro.Sch.Base.Utils.UniqueIdUtils.GenerateDocumentGUID(lSeed);
            }
            // test if the created id is unique in whole list
            int index = 0;
            // Each clash steps the ID to its successor in the same form until a free one is found;
            // the result is not registered here, callers add it.
            while (this.fDocumentsIDs.Find(lDocumentID, ref index))
            {
                if (!lIsDocumentGuid)
                {
                    lDocumentID = Melnotro.Sch.Base.Utils.UniqueIdUtils.GetNextUniqueId(lDocumentID);
                }
                else
                {
                    lDocumentID = Melnotro.Sch.Base.Utils.UniqueIdUtils.GetNextDocumentGUID(lDocumentID);
                }
            }

            return lDocumentID;
        }

        public int IndexOf(SourceDocument aItem)
        {
            // Combined index: a project document keeps its own position, and device sheet 0 with 5
            // project documents gives 5. A document in neither list gives a negative result.
            int result = this.fProjectDocuments.IndexOf(aItem);
            if (result >= 0)
            {
                return result;
            }
            else
            {
                result = this.fDeviceSheets.IndexOf(aItem);
                if (result >= 0)
                {
                    result += this.fProjectDocuments.Count;
                }
            }
            return result;
        }

        public bool TryRegisterDocumentID(string aDocumentID, SourceDocument aDocument)
        {
            int index = 0;
            // The ID must be non-empty and unregistered, and the document must not yet carry an
            // ID; the document's own DocumentID is not set here.
            if (!string.IsNullOrEmpty(aDocumentID) && string.IsNullOrEmpty(aDocument.DocumentID) 
                && !this.fDocumentsIDs.Find(aDocumentID, ref index))
            {
                // Only documents already in the project or device-sheet lists may register;
                // missing documents fail this check.
                if (IndexOf(aDocument) != -1)
                {
                    this.fDocumentsIDs.Add(aDocumentID);
                    return true;
                }
            }
            return false;
        }

        public int AllDocumentCount()
        {
            if (RtUtils.ManageMissingFiles())
            {
                // With missing files managed, missing documents are counted in the project part,
                // and device sheets still follow.
                return this.fProjectDocsInclNotValidInStorage.Count + this.fDeviceSheets.Count;
            }
            return this.Count;
        }

        public SourceDocument AllDocuments(int aIndex)
        {
            if (RtUtils.ManageMissingFiles())
            {
                // Same split as the indexer, but the project part is the combined list that
                // includes missing documents.
                if (aIndex < this.fProjectDocsInclNotValidInStorage.Count)
                {
                    return this.fProjectDocsInclNotValidInStorage[aIndex];
                }
                else
                {
                    return (SourceDocument)(this.fDeviceSheets[aIndex - this.fProjectDocsInclNotValidInStorage.Count]);
                }
            }
            else
            {
                return (SourceDocument)this[aIndex];
            }
        }

        public int ProjectDocumentCount
        {
            get
            {
                return this.fProjectDocuments.Count;
            }
        }

        public SourceDocument ProjectDocuments(int aIndex)
        {
            return (SourceDocument)(this.fProjectDocuments[aIndex]);
        }

        public void GetAllDocuments(ConnectiveList aResult)
        {
            // Missing documents are not included; results are appended to aResult without clearing
            // it first.
            for (int i = 0, iMax = this.DocumentCount; i < iMax; i++)
            {
                aResult.Add(this.Documents(i));
            }
        }

        public int DocumentCount
        {
            get
            {
                return this.Count;
            }
        }

        public SourceDocument Documents(int aIndex)
        {
            return this[aIndex];
        }

        public int DeviceSheetCount
        {
            get
            {
                return this.fDeviceSheets.Count;
            }
        }
        public SourceDocument DeviceSheets(int aIndex)
        {
            return (SourceDocument)(this.fDeviceSheets[aIndex]);
        }

        public bool IsDeviceSheet(SourceDocument aDocument)
        {
            return (this.fDeviceSheets.IndexOf(aDocument) >= 0);
        }

        /// <summary>
        /// Visits project documents and then device sheets, matching the combined index; missing
        /// documents are skipped.
        /// </summary>
        public void ForEach(Action<object> aAction)
        {
            int i, iMax;
            for (i = 0, iMax = this.fProjectDocuments.Count; i < iMax; i++)
            {
                aAction(this.fProjectDocuments[i]);
            }
            for (i = 0, iMax = this.fDeviceSheets.Count; i < iMax; i++)
            {
                aAction(this.fDeviceSheets[i]);
            }
        }

        public void AddDeviceSheet(SourceDocument aDocument)
        {
            // Device sheets go through the same ID clash handling as project documents but are
            // never added to the combined list.
            if (this.CheckDocumentIDAndTryFixItIfNeeded(aDocument))
            {
                this.fDeviceSheets.Add(aDocument);
                BroadcastNotificationIfNeeded(aDocument.DocumentKind());
            }
            else
            {
                throw new Exception("Cannot add a device-sheet to the project.");
            }
            
        }

        public void AddNotValidInStorageDocument(SourceDocument aDocument)
        {
            // Ignored unless missing files are managed and the document is flagged missing; no ID
            // is registered for it.
            if (!RtUtils.ManageMissingFiles() || !aDocument.IsMissingInStorage)
            {
                return;
            }
            this.fNotValidInStorageDocuments.Add(aDocument);
            // Added to the combined list but not to fProjectDocuments, so Count and the indexer do
            // not see it.
            this.fProjectDocsInclNotValidInStorage.Add(aDocument);
            BroadcastNotificationIfNeeded(aDocument.DocumentKind());
        }

        public void ForEachMissingDoc(Action<object> action)
        {
            if (!RtUtils.ManageMissingFiles())
            {
                return;
            }
            // Visits only missing documents, and nothing at all when missing files are not
            // managed.
            this.fNotValidInStorageDocuments.ForEach(action);
        }

        public int ProjectDocumentInclMissingCount
        {
            get
            {
                if (RtUtils.ManageMissingFiles())
                {
                    return this.fProjectDocsInclNotValidInStorage.Count;
                }
                else
                {
                    return this.ProjectDocumentCount;
                }
            }
        }

        public SourceDocument ProjectDocumentsInclMissing(int aIndex)
        {
            if (RtUtils.ManageMissingFiles())
            {
                return this.fProjectDocsInclNotValidInStorage[aIndex];
            }
            else
            {
                return this.ProjectDocuments(aIndex);
            }
        }

        public void EnableBroadcasting()
        {
            this.fBroadcastingEnabled = true;
        }
        public void DisableBroadcasting()
        {
            this.fBroadcastingEnabled = false;
        }

        /// <summary>
        /// Searches project documents and device sheets by path with SameText and returns the first
        /// match's ID, or empty when none matches; missing documents are not searched.
        /// </summary>
        public string GetDocumentID(string aDocumentFullPath)
        {
            for (int i = 0, iMax = this.DocumentCount; i < iMax; i++)
            {
                SourceDocument lDocument = this.Documents(i);
                if (StringUtils.SameText(lDocument.FullPath, aDocumentFullPath))
                {
                    return lDocument.DocumentID;
                }
            }
            return string.Empty;
        }

        public bool TrySetDocumentID(string aDocumentID, string aDocumentFullPath)
        {
            for (int i = 0, iMax = this.DocumentCount; i < iMax; i++)
            {
                SourceDocument lDocument = this.Documents(i);
                if (StringUtils.SameText(lDocument.FullPath, aDocumentFullPath))
                {
                    // The first matching document decides the outcome; the registered ID set is
                    // not updated here.
                    return lDocument.TrySetDocumentID(aDocumentID);
                }
            }
            return false;
        }

        public void MoveProjectDocument(SourceDocument aDocument, int aNewIndex)
        {
            bool MoveDocInList(List<SourceDocument> aList, int insertIndex)
            {
                int lOldIndex = aList.IndexOf(aDocument);
                if (lOldIndex < 0 || insertIndex < 0)
                {
                    return false;
                }
                aList.RemoveAt(lOldIndex);
                aList.Insert(insertIndex, aDocument);
                return true;
            }

            // The document at the target slot is read before the move, because its combined-list
            // position is where the moved document must land in that list.
            SourceDocument lOriginDocument = this.fProjectDocuments[aNewIndex];
            // Returns without change or notification when the document is not among the project
            // documents.
            if (!MoveDocInList(this.fProjectDocuments, aNewIndex))
            {
                return;
            }
            if (RtUtils.ManageMissingFiles())
            {
                // Example: project [A,B,C] and combined [A,M,B,C], with M missing; moving C to 1
                // reads B, gives project [A,C,B], then inserts C at B's combined index 2, giving
                // [A,M,C,B].
                MoveDocInList(this.fProjectDocsInclNotValidInStorage, this.fProjectDocsInclNotValidInStorage.IndexOf(lOriginDocument));
            }
            this.BroadcastNotificationIfNeeded(aDocument.DocumentKind());
        }

        public int IndexOfAllDocuments(SourceDocument aItem)
        {
            int result;
            // Mirrors IndexOf over the combined list, so indices count missing documents, and
            // device sheets follow after all of them.
            if (RtUtils.ManageMissingFiles())
            {
                result = this.fProjectDocsInclNotValidInStorage.IndexOf(aItem);
                if (result >= 0)
                {
                    return result;
                }
                result = this.fDeviceSheets.IndexOf(aItem);
                if (result >= 0)
                {
                    result += this.fProjectDocsInclNotValidInStorage.Count;
                }
            }
            else
            {
                result = this.IndexOf(aItem);
            }
            return result;
        }

        public void MoveProjectDocumentInclMissing(SourceDocument aDocument, int aNewIndex)
        {
            bool MoveDocInList(List<SourceDocument> aList)
            {
                int lOldIndex = aList.IndexOf(aDocument);
                if (lOldIndex < 0)
                {
                    return false;
                }
                aList.RemoveAt(lOldIndex);
                aList.Insert(aNewIndex, aDocument);
                return true;
            }

            // Without missing-file management there is no combined list, so the plain move is
            // used.
            if (!RtUtils.ManageMissingFiles())
            {
                this.MoveProjectDocument(aDocument, aNewIndex);
                return;
            }

            if (!MoveDocInList(this.fProjectDocsInclNotValidInStorage))
            {
                return;
            }

            // For a present document, fProjectDocuments is rebuilt from the combined order without
            // the missing entries: combined [A,M,B] with B moved to 0 becomes [B,A,M], and project
            // documents become [B,A]. Moving a missing document leaves that list as it was.
            if (!aDocument.IsMissingInStorage)
            {
                this.fProjectDocuments.Clear();
                for (int i = 0, iMax = this.fProjectDocsInclNotValidInStorage.Count; i < iMax; i++)
                {
                    if (!this.fProjectDocsInclNotValidInStorage[i].IsMissingInStorage)
                    {
                        this.fProjectDocuments.Add(this.fProjectDocsInclNotValidInStorage[i]);
                    }
                }
            }
            this.BroadcastNotificationIfNeeded(aDocument.DocumentKind());
        }

        /// <summary>
        /// The comparer sorts by each item's position in aOrderedList, and the combined list is
        /// sorted the same way while missing files are managed.
        /// </summary>
        public void SetProjectDocumentOrder(ConnectiveList aOrderedList)
        {
            // The project adapter passes the host's document interfaces, which are the documents'
            // adapters, so each entry is compared as the document it adapts.
            this.fRequestedDocumentOrder = new ConnectiveList();
            for (int i = 0, n = aOrderedList.Count; i < n; i++)
            {
                this.fRequestedDocumentOrder.Add((aOrderedList[i] as BaseAdapter)?.Adaptee ?? aOrderedList[i]);
            }
            // Both lists use the same comparer, so their relative orders agree after the call.
            this.fProjectDocuments.Sort(SetProjectDocumentOrder_Sort);
            if (RtUtils.ManageMissingFiles())
            {
                this.fProjectDocsInclNotValidInStorage.Sort(SetProjectDocumentOrder_Sort);
            }
            // Cleared after sorting; the comparer depends on it and must run only inside this
            // method.
            this.fRequestedDocumentOrder = null;
            // No kind is passed, so the notification always goes out when broadcasting is enabled.
            this.BroadcastNotificationIfNeeded();
        }

        private int SetProjectDocumentOrder_Sort(SourceDocument aDocument1, SourceDocument aDocument2)
        {
            int result;
            // Example: requested order [B,A] and list [A,C,B] give A=1, B=0 and C=2+100=102, so
            // the sort yields [B,A,C].
            int DocIndex1 = this.fRequestedDocumentOrder.IndexOf(aDocument1);
            int DocIndex2 = this.fRequestedDocumentOrder.IndexOf(aDocument2);
            if (DocIndex1 < 0)
            {
                // A document absent from the requested order gets an index past every listed one,
                // so unlisted documents sort after all listed ones and tie with each other.
                DocIndex1 = this.fRequestedDocumentOrder.Count + 100;
            }
            if (DocIndex2 < 0)
            {
                DocIndex2 = this.fRequestedDocumentOrder.Count + 100;
            }
            result = DocIndex1 - DocIndex2;
            return result;
        }

        public void ExcludeFromMissingDocs(SourceDocument missingDoc)
        {
            // Inserts before the first later entry in the combined order that is present and in
            // fProjectDocuments, or at the end when there is none. Example: combined [A,M,B] and
            // project [A,B]; excluding M finds B at project index 1, giving [A,M,B].
            int Find_IndexForInsert()
            {
                int result = this.fProjectDocuments.Count;
                for (int i = (this.fProjectDocsInclNotValidInStorage.IndexOf(missingDoc) + 1), iMax = this.fProjectDocsInclNotValidInStorage.Count; i < iMax; i++)
                {
                    SourceDocument lDocument = this.fProjectDocsInclNotValidInStorage[i];
                    if (!lDocument.IsMissingInStorage && this.fProjectDocuments.IndexOf(lDocument) >= 0)
                    {
                        result = this.fProjectDocuments.IndexOf(lDocument);
                        return result;
                    }
                }
                return result;
            }

            if (!RtUtils.ManageMissingFiles())
            {
                return;
            }
            // Only documents flagged missing are handled; the combined list already holds them, so
            // only the missing list and fProjectDocuments change.
            if (!missingDoc.IsMissingInStorage)
            {
                return;
            }
            if (this.fProjectDocsInclNotValidInStorage.IndexOf(missingDoc) >= 0)
            {
                this.fNotValidInStorageDocuments.Remove(missingDoc);
                this.fProjectDocuments.Insert(Find_IndexForInsert(), missingDoc);
            }
            // The flag is cleared even when the document was not in the combined list, and its ID
            // is not registered here.
            missingDoc.IsMissingInStorage = false;
        }


    }
}
