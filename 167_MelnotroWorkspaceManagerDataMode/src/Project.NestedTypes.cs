/*
 * Holds the nested helpers of Project. Small structs carry state that is passed by ref between
 * steps, a delegate type describes per-index project-file readers, and an enum names selection
 * scopes. Private methods link a sheet's ports to the nets of matching sheet entries in the parent
 * sheet, copy a template's outside documents into its folder, and keep the last "remove from
 * project" choice in global options. The sealed helper classes hold the state for per-item
 * callbacks, such as a running net number, a sheet index or a compile queue, so their methods can
 * be passed to ForEach over documents, nets and net items.
 */
namespace Melnotro.WorkspaceManager.DataModel
{
    using System.Collections.Generic;

    internal partial class Project : Connective, EDMS_UtilitiesInterfaces.IVaultFileless, RT_ClientServerInterface.INotificationHandler
    {
        private struct TDocConnectionLine
        {
            public Project FProject;
            public uint FColor;
        }

        private struct TDocConnections
        {
            public DXP.AdvancedList FConnectedNets;
        }

        private struct TRemoveChoices
        {
            public string[] cChoiceNames;
        }

        private struct TOptionsReaderData
        {
            public RT_ClientServerInterface.IOptionsReader FIniFile;
        }

        private delegate void ProjectFileReadMethod(int index, RT_ClientServerInterface.IOptionsReader iniFile, ref bool aIsModified);

        public enum TXSelectionScope : int
        {
            eXSS_None = 0,
            eXSS_AllPhysicalDoc = 1,
            eXSS_ActivePhysicalDoc = 2,
        }

        /// <summary>
        /// Walks from the port's sheet up to its parent structure's document. There it takes each
        /// sheet symbol whose file name matches the sheet's file name, ignoring case, and finds the
        /// first sheet entry whose ID equals the port's ID or its channel-free ID. The nets
        /// connected to that entry are added to aConnections.FConnectedNets. If there is no owner,
        /// parent structure or parent document, the method returns and nothing is added.
        /// </summary>
        private void ConnectDocumentSourcesForDocumentPort(NetItem aPort, DocumentStructure aTopStructure, ref TDocConnectionLine aData, ref TDocConnections aConnections)
        {
            SourceDocument vSourceDocument = (SourceDocument)aPort.OwnerDocument;

            if (vSourceDocument == null)
            {
                return;
            }

            DocumentStructure vConnectedTo = FindParentDocStructure(aTopStructure, vSourceDocument.FullPath);

            if (vConnectedTo == null)
            {
                return;
            }

            SourceDocument vDocument = vConnectedTo.GetDocument();

            if (vDocument == null)
            {
                return;
            }

            // The loop keeps going after a match, so a sheet placed by two symbols in the parent
            // adds nets from both symbols' matching entries.
            for (int vIndex = 0, vLast = vDocument.SheetSymbols.Count - 1; vIndex <= vLast; vIndex++)
            {
                SheetSymbol vSheetSymbol = (SheetSymbol)vDocument.SheetSymbols[vIndex];

                if (DXP.StringUtils.SameText(vSheetSymbol.SheetSymbolFileName, vSourceDocument.FileName))
                {
                    for (int vPortIndex = 0, vPortLast = vSheetSymbol.SheetEntrys.Count - 1; vPortIndex <= vPortLast; vPortIndex++)
                    {
                        NetItem vPortEntry = (NetItem)vSheetSymbol.SheetEntrys[vPortIndex];

                        if (DXP.StringUtils.SameText(aPort.ID, vPortEntry.ID) || DXP.StringUtils.SameText(aPort.IDWithoutChannel, vPortEntry.ID))
                        {
                            CollectConnectedNetsForNetItem(aConnections.FConnectedNets, vPortEntry);
                            // Only the first matching entry of each symbol is used.
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs only for templates and rebuilds the caller's path list. Paths that do not exist on
        /// disk are dropped. A file outside the project folder is copied into that folder under its
        /// own file name, and the new path is listed. A path already under the folder is kept as it
        /// is. For example, a.SchDoc from another folder becomes the project folder plus a.SchDoc.
        /// </summary>
        private void CopyExternalDocumentsIntoTemplateFolder(ref RT_CommonInterfaces.IStrings aDocumentPathList)
        {
            if (!IsTemplate())
            {
                return;
            }

            DXP.TStringList vNewPathList = new DXP.TStringList();

            for (int vIndex = 0, vLast = aDocumentPathList.GetCount() - 1; vIndex <= vLast; vIndex++)
            {
                string vSourceFilePath = aDocumentPathList.GetItem(vIndex);

                if (System.IO.File.Exists(vSourceFilePath))
                {
                    string vNewFilePath;

                    // This is a plain case-insensitive prefix test on the path string against the
                    // project folder.
                    if (!vSourceFilePath.StartsWith(FullPathProjectFolder(), System.StringComparison.OrdinalIgnoreCase))
                    {
                        string vFileName = System.IO.Path.GetFileName(vSourceFilePath);
                        vNewFilePath = System.IO.Path.Combine(FullPathProjectFolder(), vFileName);

                        // If a document or file with that path already exists and the user
                        // declines replacement, the file is neither copied nor listed.
                        if ((GetDocumentFromPath(vNewFilePath) != null || System.IO.File.Exists(vNewFilePath)) && !AskUserToReplaceFile(vFileName))
                        {
                            continue;
                        }

                        // Overwrite is set to true, since replacement was agreed above.
                        System.IO.File.Copy(vSourceFilePath, vNewFilePath, true);
                    }
                    else
                    {
                        vNewFilePath = vSourceFilePath;
                    }

                    vNewPathList.Add(vNewFilePath);
                }
            }

            // The ref parameter is reassigned, so the caller receives the new list in place of the
            // one it passed.
            aDocumentPathList = vNewPathList;
        }

        /// <summary>
        /// Reads the "RecentChoice" key in the "Remove from project" section of the global
        /// "WorkspaceManager" options. If nothing is stored it falls back to cChoiceNames[1], so
        /// the array needs at least two entries.
        /// </summary>
        private static string ReadRecentRemoveFromProjectChoice(ref TRemoveChoices aData)
        {
            return DXP.GlobalVars.Client.GetOptionsManager().GetGlobalOptionsReader("WorkspaceManager").ReadString("Remove from project", "RecentChoice", aData.cChoiceNames[1]);
        }

        /// <summary>
        /// Writes the same section and key that ReadRecentRemoveFromProjectChoice reads.
        /// </summary>
        internal static void WriteRecentRemoveFromProjectChoice(string aChoiceName)
        {
            DXP.GlobalVars.Client.GetOptionsManager().GetGlobalOptionsWriter("WorkspaceManager").WriteString("Remove from project", "RecentChoice", aChoiceName);
        }

        /// <summary>
        /// Completion handler for an asynchronous items query; the result must be an
        /// IULB_ItemsResult or the cast throws. IsActive is updated and stored only when the query
        /// succeeded and returned a first item; in every other case both are left unchanged.
        /// </summary>
        private void IsActiveResultReceived(Rt_EDMS.IEDM_AsyncResult aResult)
        {
            Rt_EDMS.IULB_ItemsResult vItemsResult = (Rt_EDMS.IULB_ItemsResult)aResult;

            if (vItemsResult.GetResult().GetSuccess() && vItemsResult.GetFirstItem() != null)
            {
                IsActive = vItemsResult.GetFirstItem().GetIsActive();
                StoreIsActiveMark();
            }
        }

        /// <summary>
        /// Records a part's full logical designator and the file name of its owning logical
        /// document. InstancesCount starts at two. LogicalDocument stays empty when the part has no
        /// owner document or the owner has no logical document.
        /// </summary>
        private class SharedPart
        {
            public string LogicalDesignator { get; set; }

            public string LogicalDocument { get; set; }

            public int InstancesCount { get; set; }

            public SharedPart(RT_Workspace.IPart aPart)
            {
                LogicalDesignator = aPart.DM_FullLogicalDesignator();
                InstancesCount = 2;
                LogicalDocument = string.Empty;

                if (aPart.DM_OwnerDocument() != null && aPart.DM_OwnerDocument().DM_LogicalDocument() != null)
                {
                    LogicalDocument = aPart.DM_OwnerDocument().DM_LogicalDocument().DM_FileName();
                }
            }
        }

        /// <summary>
        /// Reads the full and short VCS revision strings for one file of Owner's project.
        /// isDataFetched lives on the instance, so on an IVcsProject3 each call tries Fetch until
        /// it succeeds once, and later calls go straight to local revisions. If there is no VCS
        /// manager or the project is not an IVcsProject, both outputs stay empty.
        /// </summary>
        private sealed class VcsRevisionReader
        {
            public Project Owner;
            public bool isDataFetched;

            internal void ReadRevisionIds(string aFullFilePath, out string aVCSRevisionID, out string aVCSShortRevisionID)
            {
                aVCSRevisionID = string.Empty;
                aVCSShortRevisionID = string.Empty;

                RT_VcsInterfaces.IVcsManager vVcsManager = null;

                if (!EDP.RtVcsUtils.GetVCSManager(ref vVcsManager))
                {
                    return;
                }

                RT_VcsInterfaces.IVcsProject vVcsProject = Owner.FVCSProject as RT_VcsInterfaces.IVcsProject;

                if (vVcsProject == null)
                {
                    return;
                }

                RT_VcsInterfaces.IVcsRevisions vRevisions = null;
                RT_VcsInterfaces.IVcsProject3 vVcsProject3 = vVcsProject as RT_VcsInterfaces.IVcsProject3;

                if (vVcsProject3 != null)
                {
                    if (!isDataFetched)
                    {
                        isDataFetched = vVcsProject3.Fetch();
                    }

                    if (isDataFetched)
                    {
                        vRevisions = vVcsProject3.GetLocalRevisions(aFullFilePath);
                    }
                }

                // A remote GetRevisions call is made only when no fetch has succeeded, whether
                // because the project lacks IVcsProject3 or because Fetch returned false.
                if (vRevisions == null && !isDataFetched)
                {
                    vRevisions = vVcsProject.GetRevisions(aFullFilePath, (RT_VcsInterfaces.IVcsBackgroundThread)null);
                }

                // The full string uses the default provider type, while the short one below asks
                // for the short form with the project's own provider type.
                aVCSRevisionID = EDP.RtVcsUtils.GetVcsRevisionString(vRevisions, default(RT_VcsInterfaces.TVCSStatusSet), false, default(RT_VcsInterfaces.TProviderType));
                aVCSShortRevisionID = EDP.RtVcsUtils.GetVcsRevisionString(vRevisions, default(RT_VcsInterfaces.TVCSStatusSet), true, vVcsProject.ProviderType());
            }
        }

        /// <summary>
        /// netNumber is passed by ref to each document, so numbering carries on across documents.
        /// For example, if it starts at 1 and the first document numbers three nets, the next
        /// document can start from the value the first one left behind.
        /// </summary>
        private sealed class NetNumberer
        {
            public int netNumber;

            internal void AutoNumberDocumentNets(object item)
            {
                SourceDocument vDocument = item as SourceDocument;

                if (vDocument != null)
                {
                    vDocument.AutoNumberNets(ref netNumber);
                }
            }
        }

        /// <summary>
        /// For each document that Owner says is valid for compile and that still requires compile,
        /// either queues it in DocumentsToCompile when multithreaded compilation is on, or
        /// elaborates it at once with aCompileMode. DocumentsToCompile must be set before use in
        /// the multithreaded case.
        /// </summary>
        private sealed class DocumentElaborator
        {
            public Project Owner;
            public List<SourceDocument> DocumentsToCompile;
            public RT_Workspace.TCompileMode aCompileMode;

            internal void ElaborateDocument(object item)
            {
                SourceDocument vDocument = item as SourceDocument;

                if (vDocument == null)
                {
                    return;
                }

                if (Owner.IsValidForCompile(vDocument) && vDocument.RequiresCompile)
                {
                    if (Owner.UseMultiThreadedCompilation())
                    {
                        DocumentsToCompile.Add(vDocument);
                        return;
                    }

                    vDocument.Elaborate(aCompileMode);
                }
            }
        }

        /// <summary>
        /// Gives every net item of a document that document's sheet index, using the physical or
        /// logical field as doingPhysical says. Documents are visited as doc, then nets, then net
        /// items.
        /// </summary>
        private sealed class SheetIndexAssigner
        {
            public bool doingPhysical;
            public int sheetIndex;

            internal void AssignDocument(object item)
            {
                SourceDocument vDocument = item as SourceDocument;

                if (vDocument != null)
                {
                    vDocument.Nets.ForEach(new System.Action<object>(AssignNet));
                    // The index is raised only after all of the document's nets are done, so every
                    // item on one sheet shares an index. Starting at 0, three documents get 0, 1
                    // and 2.
                    sheetIndex++;
                }
            }

            internal void AssignNet(object item)
            {
                Net vNet = item as Net;

                if (vNet != null)
                {
                    vNet.NetItems.ForEach(new System.Action<object>(AssignNetItem));
                }
            }

            internal void AssignNetItem(object item)
            {
                NetItem vNetItem = item as NetItem;

                if (vNetItem != null)
                {
                    if (doingPhysical)
                    {
                        vNetItem.SheetIndex_Physical = sheetIndex;
                        return;
                    }

                    vNetItem.SheetIndex_Logical = sheetIndex;
                }
            }
        }
    }
}
