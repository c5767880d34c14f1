using System;


using Melnotro.WorkspaceManager.Core;
using Melnotro.WorkspaceManager.Core.CommonFoundation;
using Melnotro.WorkspaceManager.Core.SCH;
using Melnotro.WorkspaceManager.Core.SCH.LibraryDocumentServer;



namespace Melnotro.WorkspaceManager.DataModel
{
    internal class NetNameChecker
    {
        protected delegate string TStringFromNetItemFunc(NetItem aNetItem);

        private SourceDocument fDocument;
        private Net fNet;
        private ConnectiveList fConnectiveListNamingObjects;

        private bool fCanPortsNameNets;
        private bool fCanSheetEntriesNameNets;
        private bool fCanPowerObjectNameNets;
        private bool fNetLabelObjectNameNets;

        /// <summary>
        /// Constructor of a NetsNameChecker
        /// </summary>
        /// <param name="aDocument">Source document containing the nets to be checked</param>
        /// 
        public NetNameChecker(SourceDocument aDocument)
        {
            fDocument = aDocument;

            // These defaults hold when the document has no project: ports do not name nets, while
            // sheet entries do.
            fCanPortsNameNets = false;
            fCanSheetEntriesNameNets = true;

            fCanPowerObjectNameNets = true;
            fNetLabelObjectNameNets = true;

            Project project = (Project)fDocument.Project;
            if (project != null)
            {
                fCanPortsNameNets = project.AllowPortNetNames;
                fCanSheetEntriesNameNets = project.AllowSheetEntryNetNames;
            }
        }

        /// <summary>
        /// Execute the check on the netlist of the document
        /// </summary>
        public void CheckDocument()
        {
            // A fresh list is created per check and released in the finally block, so helper
            // methods reached outside CheckDocument see a null list and FindNamingNetItems returns
            // without doing anything.
            fConnectiveListNamingObjects = new ConnectiveList(fDocument);
            try
            {
                fDocument.Nets.ForEach(item =>
                                {
                                    var net = item as Net;
                                    if (net == null)
                                        return;
                                    // CheckNet and its helpers read the current net from this
                                    // field rather than from a parameter, so it must be set before
                                    // each call.
                                    fNet = net;
                                    CheckNet();
                                }
                            );
            }
            finally
            {
                fConnectiveListNamingObjects = null;
            }
        }

        /// <summary>
        /// Check the collections of netitems of this net
        /// This is a generalisation associated with the Net type
        /// Currently is considering any net from any document.
        /// </summary>
        protected void CheckNet()
        {
            //create a connective list containing all items that may contribute to the naming of the given Net
            FindNamingNetItems();

            //return if no naming items found
            if (HasOnlyInferredNames())
                return;

            //check if all NetItems Name consistency by function
            if (!HasConsistentNameByFunction(NameWithChannelFromNetItem) &&
                !HasConsistentNameByFunction(NameWithoutChannelFromNetItem))
            {
                // Reported only when the names differ both with and without channel suffixes, so
                // entries that agree once channels are stripped raise no violation.
                CreateViolations.CreateViolation_MultipleNamesForNet(fDocument, fNet, fConnectiveListNamingObjects);
            }
        }

        /// <summary>
        /// List all the NetItems that can generate a Net Name
        /// </summary>
        protected void FindNamingNetItems()
        {
            if (fConnectiveListNamingObjects == null || fNet == null)
                return;

            // The list is reused across nets and must be emptied first, or naming items from the
            // previous net would be compared with this one.
            fConnectiveListNamingObjects.Clear();

            fNet.NetItems.ForEach(AddNetItemIfNameGenerator);
            // Removed net items are collected as well, so an object taken out of the net still
            // takes part in the name comparison.
            fNet.RemovedNetItems.ForEach(AddNetItemIfNameGenerator);

            //Local functions - more readable
            void AddNetItemIfNameGenerator(object item)
            {
                var netItem = item as NetItem;
                if (netItem == null)
                    return;
                if (CanNetItemGenerateName(netItem))
                    fConnectiveListNamingObjects.Add(netItem);
            }
        }

        /// <summary>
        /// return true if all NetItems in fConnectiveListNamingObjects are inferred or there is no NetItem.
        /// return false if any NetItem is not inferred.
        /// </summary>
        protected bool HasOnlyInferredNames()
        {
            for (int i = 0, count = fConnectiveListNamingObjects.Count; i < count; i++)
            {
                // A single non-inferred naming item is enough to make the net worth checking; an
                // empty list counts as inferred only.
                if (((NetItem)fConnectiveListNamingObjects[i]).IsInferredObject == false)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Check if all NetItems in fConnectiveListNamingObjects have the same naming string,
        /// using the NetItem function provided
        /// </summary>
        /// <param name="aStringFromNetItemFunc">Delegate function used to get the string representing a NetItem</param>
        protected bool HasConsistentNameByFunction(TStringFromNetItemFunc aStringFromNetItemFunc)
        {
            int count = fConnectiveListNamingObjects.Count;

            //Anything to compare?
            //0 or 1 elements have consistent names
            if (count <= 1)
                return true;

            NetItem netItem = (NetItem)fConnectiveListNamingObjects[0];

            // Every name is compared with the first one, so one mismatch anywhere ends the scan.
            // For example, names "CLK", "CLK", "DATA" return false at the third item.
            string firstName = aStringFromNetItemFunc(netItem);

            for (int idx = 1; idx < count; idx++)
            {
                netItem = (NetItem)fConnectiveListNamingObjects[idx];
                // The comparison is ordinal and case-sensitive, so the name functions upper-case
                // their results to make the check ignore case.
                if (string.Equals(aStringFromNetItemFunc(netItem), firstName) == false)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// get ID String - either base ID or the variation ID with Channel.
        /// if the NetItem is a Sheet Entry and its parent sheet symbol is defined, use the variation ID 
        /// with channel.
        /// </summary>
        /// <param name="aNetItem">Any net item that name comparison is required.</param>
        protected string NameWithChannelFromNetItem(NetItem aNetItem)
        {
            if ((aNetItem.ObjectKind == RT_Workspace.TWorkspaceObjectId.eIdSheetEntry) &&
                (aNetItem.SheetSymbol is SheetSymbol))
            {
                return NameWithChannelFromSheetEntry((SheetEntry)aNetItem);
            }

            return aNetItem.ID.ToUpper();
        }

        /// <summary>
        /// get ID String - base ID or the variation ID without Channel.
        /// if the NetItem is a Sheet Entry and its parent sheet symbol is defined, use the variation ID 
        /// without channel.
        /// </summary>
        /// <param name="aNetItem">Any net item that name comparison is required.</param>
        protected string NameWithoutChannelFromNetItem(NetItem aNetItem)
        {
            var id = aNetItem.IDWithoutChannel.ToUpper();
            // The full ID is used when the channel-free ID is empty, so items without a channel
            // form still have something to compare.
            if (string.IsNullOrEmpty(id))
                id = aNetItem.ID.ToUpper();
            return id;
        }

        /// <summary>
        /// returns true if the NetItem is a Net name generator,
        /// based on preferences of each type, from ProjectClass
        /// </summary>
        /// <param name="aNetItem">The candidate net item</param>
        protected bool CanNetItemGenerateName(NetItem aNetItem)
        {
            switch (aNetItem.ObjectKind)
            {
                // Cross-sheet connectors always name nets, whatever the project settings say.
                case RT_Workspace.TWorkspaceObjectId.eIdCrossSheet:
                    return true;

                case RT_Workspace.TWorkspaceObjectId.eIdPowerObject:
                    return this.fCanPowerObjectNameNets;

                case RT_Workspace.TWorkspaceObjectId.eIdPort:
                    return this.fCanPortsNameNets;

                case RT_Workspace.TWorkspaceObjectId.eIdSheetEntry:
                    return this.fCanSheetEntriesNameNets;

                case RT_Workspace.TWorkspaceObjectId.eIdNetLabel:
                    return this.fNetLabelObjectNameNets;

                default:
                    return false;
            }
        }

        /// <summary>
        /// get string with variation ID and channel instead of base ID, when possible.
        /// </summary>
        /// <param name="aSheetEntry">Sheet entry from which the net name will be inferred</param>
        protected string NameWithChannelFromSheetEntry(SheetEntry aSheetEntry)
        {
            //Get ID
            string itemName = aSheetEntry.ID;

            //if parent sheet symbol is defined
            SheetSymbol sheetSymbol = (SheetSymbol)aSheetEntry.SheetSymbol;
            if (sheetSymbol == null)
                return itemName;

            //get channel number
            int channelIndex = sheetSymbol.ChannelIndex;
            // A positive channel index is appended directly. For example, ID "DATA" with index 3
            // becomes "DATA3".
            if (channelIndex > 0)
            {
                //is there a defined channel?
                itemName = itemName + channelIndex.ToString();
            }
            else
            {
                //or is there a physical document
                SourceDocument physicalDocument = DocumentPhysicalFromSheetSymbol(sheetSymbol);
                if (physicalDocument != null)
                {
                    // This path assumes the document has a project, since the designator format is
                    // read from it without a null check.
                    itemName = SourceDocument.GetNetItemNameForChannel(aSheetEntry, physicalDocument, ((Project)fDocument.Project).ChannelDesignatorFormat);
                }
            }
            // Only this branch upper-cases the result; the early return above keeps the original
            // case of the ID.
            return itemName.ToUpper();
        }

        /// <summary>
        /// return the first Physical document correspondent to this symbol
        /// </summary>
        /// <param name="aSheetSymbol">aSheetSymbol of question</param>
        protected SourceDocument DocumentPhysicalFromSheetSymbol(SheetSymbol aSheetSymbol)
        {
            Project project = (Project)fDocument.Project;
            if ((project == null) || (project.PhysicalDocuments.Count == 0))
                return null;

            for (int i = 0, count = project.PhysicalDocuments.Count; i < count; i++)
            {
                SourceDocument document = (SourceDocument)project.PhysicalDocuments[i];
                if (document.ParentSheetSymbols.Count > 0)
                {
                    // Only the first parent sheet symbol of each physical document is matched, by
                    // reference.
                    if (document.ParentSheetSymbols[0] == (object)aSheetSymbol)
                        return document;
                }
            }
            return null;
        }
    }
}
