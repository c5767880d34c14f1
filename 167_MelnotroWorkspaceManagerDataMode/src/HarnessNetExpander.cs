/*
 * Expands signal-harness nets into ordinary child nets, then gives the net items created by that
 * expansion electrical directions. Harness connectors are handled in one of two ways: a
 * connector's master harness net is copied into each non-master entry's net, or each harness
 * entry's net is expanded from its harness definition. Harness nets with no connector are expanded
 * on their own, using the HarnessId that FindHarnessNets copies from their harness-typed entries
 * and ports. Child nets go to a wire or a bus list depending on whether an item ID contains "..".
 * Direction passes then run per net, with eElectricPassive as the shared marker for an unknown
 * direction.
 */
using System;
using DXP;
using DXP.Extenders;
using static DXP.Types;
using static DXP.Utils;
using System.Collections.Generic;
using Melnotro.WorkspaceManager.Core;
using RT_Workspace;
using Sch = Rt_Schematic;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal static partial class HarnessNetExpander
    {
        #region PRIVATE STATE

        /// <summary>
        /// Object kinds whose harness-inferred items receive directions in the abstract HDL passes.
        /// Inferred items of other kinds, such as pins, can be reset to unknown there but are never
        /// collected as harness items.
        /// </summary>
        static readonly HashSet<TWorkspaceObjectId> HarnessNetItemsToInfer = new HashSet<TWorkspaceObjectId>
        {
            TWorkspaceObjectId.eIdSheetEntry,
            TWorkspaceObjectId.eIdPort
        };

        /// <summary>
        /// Passive stands for "direction not known". The setters start items at this value, and the
        /// checks against it treat any passive item as unresolved, so a truly passive item cannot
        /// be told apart from an unknown one.
        /// </summary>
        const TPinElectrical DirectionUnknown = TPinElectrical.eElectricPassive;

        #endregion


        #region PUBLIC METHODS

        /// <summary>
        /// A master entry is a sheet entry whose ID is null or empty. A port, or a sheet entry with
        /// any ID such as "A", is not one. Master entries are skipped by the replication, expansion
        /// and sheet-symbol removal steps below.
        /// </summary>
        public static bool IsMasterEntry(NetItem aNetItem)
        {
            return ((aNetItem.ObjectKind == TWorkspaceObjectId.eIdSheetEntry) && (string.IsNullOrEmpty(aNetItem.ID)));
        }


        /// <summary>
        /// Gives each harness net a HarnessId taken from its sheet entries and ports. Objects that
        /// are not Net are skipped, as are nets whose IsHarness is false. Items of other kinds,
        /// such as pins, are ignored even if they carry a harness type.
        /// </summary>
        public static void FindHarnessNets(ConnectiveList nets)
        {
            nets.ForEach(ProcessNet);

            void ProcessNet(object item)
            {
                if (!(item is Net aNet)) return;

                if (!aNet.IsHarness) return;

                // Set HarnessId from any sheet entry or port that carries a harness type
                int cnt = aNet.NetItems.Count;
                // Every qualifying item is offered, but SetNetHarnessId only writes an empty
                // HarnessId, so the first item in list order wins. With entries typed "H1" then
                // "H2" the net keeps "H1", and a net that already had an ID keeps it.
                for (int idx1 = 0;  idx1 < cnt;  idx1++)
                {
                    NetItem aNetItem = (NetItem)aNet.NetItems[idx1];

                    if ((aNetItem.ObjectKind == TWorkspaceObjectId.eIdSheetEntry || aNetItem.ObjectKind == TWorkspaceObjectId.eIdPort) &&
                        !string.IsNullOrEmpty(aNetItem.HarnessType))
                    {
                        SetNetHarnessId(aNet, aNetItem.HarnessType);
                    }
                }
            }
        }


        /// <summary>
        /// Copies each connector's master net into its other entries' nets. Each element is cast
        /// directly to HarnessConnectorInstance, so the list must hold only connector instances.
        /// </summary>
        public static void ExpandSignalHarnesses_Master(ConnectiveList aHarnessConnectors)
        {
            int cnt = aHarnessConnectors.Count;
            for (int idx1 = 0;  idx1 < cnt;  idx1++)
            {
                HarnessConnectorInstance aHarnessConnector = (HarnessConnectorInstance)aHarnessConnectors[idx1];
                ExpandHarnessConnectorIntoMasterNetItems(aHarnessConnector);
            }
        }


        /// <summary>
        /// Expands every typed, non-master harness entry of every connector against its harness
        /// definition, adding new child nets to aNewWireNets or aNewBusNets. aProject must be a
        /// Project, because it is cast before each call.
        /// </summary>
        public static void ExpandSignalHarnesses_Entry(Connective aProject, ConnectiveList aHarnessConnectors,
                                                       ConnectiveList aNewWireNets, ConnectiveList aNewBusNets)
        {
            // Make sure each net gets expanded only once
            ConnectiveList aExpandedLogicalNets = new ConnectiveList(null,
                                                                     BasicUtils.ComparePointers, TDuplicates.dupIgnore, 20, 10);

            // aExpandedLogicalNets is shared by all connectors and matched with
            // BasicUtils.ComparePointers. A logical net reached through entries on several
            // connectors is therefore expanded on the first visit only.
            int cnt = aHarnessConnectors.Count;
            for (int idx1 = 0;  idx1 < cnt;  idx1++)
            {
                HarnessConnectorInstance aHarnessConnector = (HarnessConnectorInstance)aHarnessConnectors[idx1];
                ExpandSignalHarnessesForConnector((Project)aProject, aHarnessConnector, aExpandedLogicalNets,
                                                  aNewWireNets, aNewBusNets);
            }
            aExpandedLogicalNets = null;
        }


        /// <summary>
        /// Expands harness nets that have no harness connector, driven only by each net's
        /// HarnessId. Null slots, non-harness nets and nets that hold or have removed harness
        /// entries are skipped. The list is packed after all nets have been visited.
        /// </summary>
        public static void ExpandSignalHarnesses_ConnectorFree(Connective aProject, ConnectiveList harnessNets, ConnectiveList newWireNets, ConnectiveList newBusNets)
        {
            int cnt = harnessNets.Count;
            for (int idx = 0;  idx < cnt;  idx++)
            {
                Net aNet = (Net)harnessNets[idx];
                // A direct cast leaves a null slot null, so it is skipped here rather than
                // failing.
                if (aNet == null) continue;

                if (!aNet.IsHarness) continue;
                // Nets that are bound to a connector are left to the connector-based expansions in
                // this class; only free-standing harness nets continue.
                if (NetIsConnectedToHarnessConnector(aNet)) continue;

                ProcessHarnessNet_ConnectorFree(aProject, aNet, newWireNets, newBusNets);
            }

            harnessNets.Pack();
        }


        /// <summary>
        /// Detaches every sheet entry of every connector from its owner net. Harness entries and
        /// plain entries go through different net methods in RemoveNetItemsFromOwnerNets.
        /// </summary>
        public static void RemoveHarnessEntriesFromNets(ConnectiveList aHarnessConnectors)
        {
            int cnt = aHarnessConnectors.Count;
            for (int idx1 = 0;  idx1 < cnt;  idx1++)
            {
                HarnessConnectorInstance aHarnessConnector = (HarnessConnectorInstance)aHarnessConnectors[idx1];
                RemoveHarnessConnectorEntries(aHarnessConnector);
            }
        }

        #endregion


        #region PRIVATE METHODS

        /// <summary>
        /// Writes only when the net has no HarnessId yet. The first type assigned sticks, and later
        /// calls with a different type are ignored.
        /// </summary>
        static void SetNetHarnessId(Net aNet, string aHarnessID)
        {
            if (string.IsNullOrEmpty(aNet.HarnessId))
                aNet.HarnessId = aHarnessID;
        }


        /// <summary>
        /// Copies the connector's master harness net into the net of each non-master entry. The
        /// master net is then marked as expanded, even when the connector has no other entries.
        /// </summary>
        static void ExpandHarnessConnectorIntoMasterNetItems(HarnessConnectorInstance harnessConnector)
        {
            Net aNet = harnessConnector.GetState_MasterHarnessNet();
            
            int cnt = harnessConnector.SheetEntrys.Count;
            for (int idx = 0;  idx < cnt;  idx++)
            {
                // Cast directly, so every element of SheetEntrys must be a SheetEntry.
                SheetEntry aHarnessEntry = (SheetEntry)harnessConnector.SheetEntrys[idx];

                if (!IsMasterEntry(aHarnessEntry))
                    ReplicateMasterNetItemsToHarnessEntryNet(aHarnessEntry, aNet);
            }

            aNet.IsExpanded = true;
        }


        /// <summary>
        /// Expands each typed, non-master entry of one connector. aExpandedLogicalNets ensures each
        /// logical net is visited at most once across calls.
        /// </summary>
        static void ExpandSignalHarnessesForConnector(Project aProject, HarnessConnectorInstance aHarnessConnector,
                                                      ConnectiveList aExpandedLogicalNets,
                                                      ConnectiveList aNewWireNets, ConnectiveList aNewBusNets)
        {
            // Make a copy of the connector's Sheet Entrys list, because it changes during this function
            List<object> connectorItems = new List<object>();

            // The snapshot is filled by index before any expansion starts, so entries added to or
            // removed from the connector during the loop below do not shift the walk.
            int cnt = aHarnessConnector.SheetEntrys.Count;
            for (int idx = 0;  idx < cnt;  idx++)
            {
                connectorItems.Add(aHarnessConnector.SheetEntrys[idx]);
            }

            cnt = connectorItems.Count;
            for (int idx1 = 0;  idx1 < cnt;  idx1++)
            {
                SheetEntry aHarnessEntry = (SheetEntry)connectorItems[idx1];

                // Don't expand a master harness entry
                if ((!string.IsNullOrEmpty(aHarnessEntry.HarnessType)) && (!IsMasterEntry(aHarnessEntry)))
                {
                    // Only expand a logical net once
                    int index = 0;
                    // The net is recorded even when expansion fails. An entry with an unknown
                    // harness type on a net shared by several entries therefore raises its
                    // violation only once, and the later entries on that net are skipped.
                    if (!aExpandedLogicalNets.Find(aHarnessEntry.OwnerNetLogical, ref index))
                    {
                        // Spurious sheet entries are stripped from sheet symbols only after a
                        // successful expansion; when no definition matches they stay in place.
                        if (ExpandSignalHarnessForEntry(aProject, aHarnessEntry, aNewWireNets, aNewBusNets))
                            RemoveSignalHarnessNetItemsFromSheetSymbols(aHarnessEntry);

                        aExpandedLogicalNets.Add(aHarnessEntry.OwnerNetLogical);
                    }
                }
            }

            connectorItems = null;
        }


        /// <summary>
        /// A net counts as connector-bound if any of its sheet entries reports IsHarnessEntry, or
        /// if its RemovedHarnessEntries list is non-empty. ForEach visits every entry even after a
        /// match, and the local function sets the captured result.
        /// </summary>
        static bool NetIsConnectedToHarnessConnector(Net net)
        {
            bool result = false;

            net.SheetEntrys().ForEach(FindHarnessEntry);
            if (!result)
            {
                // Checked only when no live harness entry was found, so a net whose harness
                // entries were already taken off still counts as connected.
                result = net.RemovedHarnessEntries.Count != 0;
            }

            return result;

            void FindHarnessEntry(object item)
            {
                if (!(item is SheetEntry seItem)) return;

                if (seItem.IsHarnessEntry())
                    result = true;

            }
        }


        /// <summary>
        /// Expands one free-standing harness net from the definition named by its HarnessId. A
        /// missing HarnessId or an unknown definition stops the expansion and leaves IsExpanded
        /// unchanged. The matching violation is raised only when the project's ObjectKind is not
        /// eWorkspaceObject_Project.
        /// </summary>
        static void ProcessHarnessNet_ConnectorFree(Connective aProject, Net aNet,
                                                    ConnectiveList aNewWireNets, ConnectiveList aNewBusNets)
        {
            Project project = (Project)aProject;

            // If the net doesn't have a harness ID, report a missing harness type
            if (string.IsNullOrEmpty(aNet.HarnessId))
            {
                if (project.ObjectKind != TWorkspaceObjectId.eWorkspaceObject_Project)
                    CreateViolations.CreateViolation_HarnessNetMissingHarnessType(aNet.OwnerDocument, aNet);

                return;
            }

            HarnessDefinition aHarnessDefn = project.GetHarnessDefinition_ByType(aNet.HarnessId);
            if (aHarnessDefn == null)
            {
                if (project.ObjectKind != TWorkspaceObjectId.eWorkspaceObject_Project)
                    CreateViolations.CreateViolation_UnknownHarnessDefinitionName_OnNet(aNet.OwnerDocument, aNet, aNet.HarnessId);

                return;
            }

            // An empty instance name means top-level entry names are used as they are, without a
            // prefix.
            CreateChildNetsForHarnessDefinition_ConnectorFree(aProject, aNet, aHarnessDefn, string.Empty, aNewWireNets, aNewBusNets);
            aNet.IsExpanded = true;
        }


        /// <summary>
        /// Collects the connector's entries into a separate list created for its document, removes
        /// each one from its owner net, then packs the connector's SheetEntrys list. No entry is
        /// filtered out here, so master entries are removed from their nets too.
        /// </summary>
        static void RemoveHarnessConnectorEntries(HarnessConnectorInstance aHarnessConnector)
        {
            ConnectiveList aRemovedEntries = new ConnectiveList(aHarnessConnector.OwnerDocument);
            int cnt = aHarnessConnector.SheetEntrys.Count;

            for (int idx = 0;  idx < cnt;  idx++)
            {
                SheetEntry aHarnessEntry = (SheetEntry)aHarnessConnector.SheetEntrys[idx];
                aRemovedEntries.Add(aHarnessEntry);
            }

            RemoveNetItemsFromOwnerNets(aRemovedEntries);
            aHarnessConnector.SheetEntrys.Pack();
            aRemovedEntries = null;
        }


        /// <summary>
        /// Fills the net of one non-master harness entry with copies of the master net's items and
        /// lines. If the entry already lives on the master net there is nothing to copy, and
        /// copying would add items to the very list being walked.
        /// </summary>
        static void ReplicateMasterNetItemsToHarnessEntryNet(SheetEntry harnessEntry, Net aMasterNet)
        {
            Net aNetToFill = harnessEntry.OwnerNetLogical;
            if (aNetToFill == aMasterNet)
                return;

            // Copy the master net items to the harness entry's net
            int cnt1 = aMasterNet.NetItems.Count;
            // The count is read once. Copies go to aNetToFill, which the check above guarantees is
            // a different net, so the master list does not grow during the walk.
            for (int idx1 = 0;  idx1 < cnt1;  idx1++)
            {
                NetItem aNetItem = (NetItem)aMasterNet.NetItems[idx1];
                
                // Skip the master entry itself
                if (IsMasterEntry(aNetItem))
                    continue;

                // Each copy keeps the original's document, gets an ID chained from the original's
                // ID and the entry's ID, takes the entry's harness type and is flagged as
                // inferred. SetState_HashID runs only after ID and HarnessType hold their final
                // values.
                NetItem aNetItem_Child = aNetItem.Replicate(aNetItem.OwnerDocument);
                aNetItem_Child.ID = WMBasicUtils.ChainHarnessStrings(aNetItem.ID, harnessEntry.ID);
                aNetItem_Child.HarnessType = harnessEntry.HarnessType;
                aNetItem_Child.IsInferredFromHarness = true;
                aNetItem_Child.SetState_HashID();
                // A copied sheet entry is also added to its sheet symbol's entry list, so it is
                // present there as well as in the net.
                if (aNetItem_Child.ObjectKind == TWorkspaceObjectId.eIdSheetEntry)
                    ((SheetSymbol)aNetItem_Child.SheetSymbol).SheetEntrys.Add(aNetItem_Child);

                // Attaching the copy sets its owner nets and its direction. Afterwards, if the
                // original is itself a harness entry, it is removed from its sheet symbol.
                AddNetItemToHarnessEntryNets(aNetItem_Child, harnessEntry);

                // Remove the harness entry from its sheet symbol
                if (NetItemIsHarnessEntry(aNetItem))
                    ((SheetSymbol)aNetItem.SheetSymbol).RemoveSheetEntry(aNetItem);
            }

            // Copy the master net lines to the harness entry's net
            int cnt2 = aMasterNet.Lines.Count;
            // Lines are copied the same way, flagged as inferred, and attached to the entry's net
            // through AddSignalHarnessToNet.
            for (int idx2 = 0;  idx2 < cnt2;  idx2++)
            {
                SpatialLine aLine = (SpatialLine)aMasterNet.Lines[idx2];
                SpatialLine aLine_Child = aLine.Replicate(aLine.OwnerDocument);
                aLine_Child.IsInferredFromHarness = true;
                aNetToFill.AddSignalHarnessToNet(aLine_Child);
            }
        }


        /// <summary>
        /// Expands the logical net of one harness entry against the definition named by its
        /// HarnessType. It returns false and leaves the net unexpanded when the type is empty, the
        /// entry has no logical net, or no definition matches; only the last case can raise a
        /// violation. True means ExpandHarnessNet ran and the net is marked expanded.
        /// </summary>
        static bool ExpandSignalHarnessForEntry(Project aProject, SheetEntry aHarnessEntry,
                                                ConnectiveList aNewWireNets, ConnectiveList aNewBusNets)
        {
            if (string.IsNullOrEmpty(aHarnessEntry.HarnessType))
                return false;

            string aHarnessInterfaceType = aHarnessEntry.HarnessType;
            string aHarnessInstanceId = aHarnessEntry.ID;
            Net aHarnessNet = aHarnessEntry.OwnerNetLogical;
            if (aHarnessNet == null)
                return false;

            HarnessDefinition aHarnessDefn = aProject.GetHarnessDefinition_ByType(aHarnessInterfaceType);
            if (aHarnessDefn == null)
            {
                if (aProject.ObjectKind != TWorkspaceObjectId.eWorkspaceObject_Project)
                    CreateViolations.CreateViolation_UnknownHarnessDefinitionName_OnHarnessEntry(aHarnessEntry.OwnerDocument, aHarnessEntry, aHarnessInterfaceType);

                return false;
            }

            // A null hierarchy lets ExpandHarnessNet create its own cycle-tracking list for this
            // top-level call.
            ExpandHarnessNet(aProject, aHarnessNet, aHarnessDefn, string.Empty, aNewWireNets, aNewBusNets, null);
            aHarnessNet.IsExpanded = true;
            return true;
        }


        /// <summary>
        /// Takes every non-master sheet entry of the entry's logical net off its sheet symbol, then
        /// packs the net's item list. The count is read once, so the walk covers only the items
        /// present at the start.
        /// </summary>
        static void RemoveSignalHarnessNetItemsFromSheetSymbols(SheetEntry aHarnessEntry)
        {
            Net aHarnessNet = aHarnessEntry.OwnerNetLogical;

            // Remove all spurious sheet entries that were associated with the harness entry's net
            int cnt = aHarnessNet.NetItems.Count;
            for (int idx = 0;  idx < cnt;  idx++)
            {
                NetItem aNetItem = (NetItem)aHarnessNet.NetItems[idx];

                if ((aNetItem.ObjectKind == TWorkspaceObjectId.eIdSheetEntry) && (!IsMasterEntry(aNetItem)))
                    ((SheetSymbol)aNetItem.SheetSymbol).RemoveSheetEntry(aNetItem);
            }

            aHarnessNet.NetItems.Pack();
        }


        /// <summary>
        /// Recursively expands a connector-free harness net through nested definitions, prefixing
        /// entry names with the dotted chain of instance names. Example: a top-level nested entry
        /// with instance B, whose definition has leaf X and a nested entry with instance C holding
        /// leaf Y, yields child nets named B.X and B.C.Y. An entry naming this definition's own
        /// HarnessID is skipped.
        /// </summary>
        static void CreateChildNetsForHarnessDefinition_ConnectorFree(Connective aProject, Net aHarnessNet, HarnessDefinition aHarnessDefinition,
                                                                      string aHarnessInstanceName,
                                                                      ConnectiveList aNewWireNets, ConnectiveList aNewBusNets)
        {
            string aChildHarnessInstanceName = null;
            if (aHarnessDefinition == null)
                return;

            // Process each entry in the harness definition
            int entryCnt = aHarnessDefinition.EntryCount();
            for (int idx1 = 0;  idx1 < entryCnt;  idx1++)
            {
                // Blank entry names are skipped before any other check.
                string entryName = aHarnessDefinition.Entries(idx1);

                // Skip blank names
                if (string.IsNullOrEmpty(entryName))
                    continue;

                if (WMBasicUtils.IsHarnessIdString(entryName))
                {
                    // If the entry name is a harness ID, it must refer to another harness definition which is nested within this one

                    // Get the harness ID & instance name
                    string harnessId = null;
                    WMBasicUtils.ExtractHarnessIdAndInstanceName(entryName, ref harnessId, ref aChildHarnessInstanceName);

                    // Check for recursive nesting of harness definitions, which is not allowed
                    if (!StringUtils.SameText(harnessId, aHarnessDefinition.HarnessID))
                    {
                        // Try to locate the child harness definition
                        HarnessDefinition childHarnessDefinition = ((Project)aProject).GetHarnessDefinition_ByType(harnessId);
                        // A nested ID with no matching definition is skipped without a violation,
                        // so its signals produce no child nets.
                        if (childHarnessDefinition != null)
                        {
                            if (!string.IsNullOrEmpty(aHarnessInstanceName))
                                aChildHarnessInstanceName = $"{aHarnessInstanceName}.{aChildHarnessInstanceName}";

                            // Child harness ID exists; expand it too
                            CreateChildNetsForHarnessDefinition_ConnectorFree(aProject, aHarnessNet, childHarnessDefinition,
                                                                              aChildHarnessInstanceName, aNewWireNets, aNewBusNets);
                        }
                    }
                }
                else
                {
                    // Leaf entries get the instance prefix only below the top level: at the top
                    // level X stays X, and inside instance B it becomes B.X.
                    if (!string.IsNullOrEmpty(aHarnessInstanceName))
                        entryName = $"{aHarnessInstanceName}.{entryName}";

                    // Create a child net for every other entry in the harness definition
                    CreateChildNetForHarnessNet_ConnectorFree(aHarnessNet, entryName, aNewWireNets, aNewBusNets);
                }
            }
        }


        /// <summary>
        /// Removes each item from its owner logical net according to its kind. Sheet entries that
        /// report IsHarnessEntry go through RemoveHarnessEntryFromNet, and other sheet entries and
        /// ports go through RemoveNetItem with true. Any other kind, and any object that is not a
        /// NetItem, is left alone.
        /// </summary>
        static void RemoveNetItemsFromOwnerNets(ConnectiveList aList)
        {
            aList.ForEach(RemoveNetItemFromNet);

            void RemoveNetItemFromNet(object item)
            {
                if (!(item is NetItem aNetItem)) return;

                if (aNetItem.ObjectKind == TWorkspaceObjectId.eIdSheetEntry && ((SheetEntry)aNetItem).IsHarnessEntry())
                    aNetItem.OwnerNetLogical.RemoveHarnessEntryFromNet(aNetItem);
                else if (aNetItem.ObjectKind == TWorkspaceObjectId.eIdSheetEntry ||
                         aNetItem.ObjectKind == TWorkspaceObjectId.eIdPort)
                    aNetItem.OwnerNetLogical.RemoveNetItem(aNetItem, true);
            }
        }


        /// <summary>
        /// Owner nets are set before SetNetItemDirection because it reads OwnerNetLogical. The
        /// direction is computed before AddNetItem, so the new item is not yet in the net being
        /// inspected. Without a logical owner, the copy keeps its current direction and is not
        /// added to any net.
        /// </summary>
        static void AddNetItemToHarnessEntryNets(NetItem aNetItem_Child, SheetEntry aHarnessEntry)
        {
            aNetItem_Child.OwnerNetLogical = aHarnessEntry.OwnerNetLogical;
            aNetItem_Child.OwnerNetPhysical = aHarnessEntry.OwnerNetPhysical;
            if (aHarnessEntry.OwnerNetLogical != null)
            {
                SetNetItemDirection(aNetItem_Child);
                aHarnessEntry.OwnerNetLogical.AddNetItem(aNetItem_Child);
            }
        }


        /// <summary>
        /// True only for a sheet entry that reports IsHarnessEntry; ports and pins are never
        /// harness entries here.
        /// </summary>
        static bool NetItemIsHarnessEntry(NetItem aNetItem)
        {
            return (aNetItem.ObjectKind == TWorkspaceObjectId.eIdSheetEntry) && ((SheetEntry)aNetItem).IsHarnessEntry();
        }


        /// <summary>
        /// Creates child nets for every leaf entry of a definition, recursing into nested
        /// definitions with dotted instance names. aHarnessIdHierarchy holds the nested IDs on the
        /// current path, compared case-insensitively; the top-level ID is not pushed. For a cycle
        /// A→B→A, the nested A is still expanded, and the B inside it is skipped because B is
        /// already on the path.
        /// </summary>
        static void ExpandHarnessNet(Project aProject, Net aHarnessNet, HarnessDefinition aHarnessDefinition,
                                     string aHarnessInstanceName, ConnectiveList aNewWireNets,
                                     ConnectiveList aNewBusNets, TStringList aHarnessIdHierarchy)
        {
            bool harnessIdHierarchyIsMine = false;

            // Only the outermost call creates the list. Nested calls share it, which is what lets
            // each level see the whole path.
            if (aHarnessIdHierarchy == null)
            {
                aHarnessIdHierarchy = new TStringList();
                aHarnessIdHierarchy.CaseSensitive = false;
                harnessIdHierarchyIsMine = true;
            }

            int cnt = aHarnessDefinition.EntryCount();
            for (int idx1 = 0;  idx1 < cnt;  idx1++)
            {
                string entryName = aHarnessDefinition.Entries(idx1);

                if (WMBasicUtils.IsHarnessIdString(entryName))
                {
                    // If the entry name is a harness ID, it must refer to another harness definition which is nested within this one

                    // Get the harness ID & instance name
                    string innerHarnessId = null;
                    string innerHarnessInstanceName = null;
                    WMBasicUtils.ExtractHarnessIdAndInstanceName(entryName, ref innerHarnessId, ref innerHarnessInstanceName);

                    // Check for recursive nesting of harness definitions, which is not allowed
                    if (!StringUtils.SameText(innerHarnessId, aHarnessDefinition.HarnessID) &&
                        aHarnessIdHierarchy.IndexOf(innerHarnessId) < 0)
                    {
                        // Pushed even when no definition is found, and removed again below either
                        // way.
                        aHarnessIdHierarchy.Add(innerHarnessId);

                        // Try to locate the inner harness definition
                        HarnessDefinition innerHarnessDefinition = aProject.GetHarnessDefinition_ByType(innerHarnessId);
                        if (innerHarnessDefinition != null)
                        {
                            if (!string.IsNullOrEmpty(aHarnessInstanceName))
                                innerHarnessInstanceName = $"{aHarnessInstanceName}.{innerHarnessInstanceName}";

                            // Child harness ID exists; expand it too
                            ExpandHarnessNet(aProject, aHarnessNet, innerHarnessDefinition,
                                             innerHarnessInstanceName, aNewWireNets, aNewBusNets, aHarnessIdHierarchy);
                        }

                        // IndexOf returns the first match. That is enough here, because an ID
                        // already on the path is never pushed a second time.
                        int index = aHarnessIdHierarchy.IndexOf(innerHarnessId);
                        if (index >= 0)
                            aHarnessIdHierarchy.Delete(index);
                    }
                }
                else
                {
                    if (!string.IsNullOrEmpty(aHarnessInstanceName))
                        entryName = $"{aHarnessInstanceName}.{entryName}";

                    // Don't create a child net when the harness net holds a master entry
                    bool masterEntryFound = false;
                    // The whole net is rescanned for each leaf entry. If it holds a master entry,
                    // no child net is created for any leaf, though nested definitions are still
                    // walked.
                    int cnt2 = aHarnessNet.NetItems.Count;
                    for (int idx2 = 0;  idx2 < cnt2;  idx2++)
                    {
                        NetItem aNetItem = (NetItem)aHarnessNet.NetItems[idx2];
                        if (IsMasterEntry(aNetItem))
                        {
                            masterEntryFound = true;
                            break;
                        }
                    }

                    if (!masterEntryFound)
                        CreateExpandedNet(aHarnessNet, entryName, aNewWireNets, aNewBusNets);
                }
            }

            if (harnessIdHierarchyIsMine)
                aHarnessIdHierarchy = null;
        }


        /// <summary>
        /// Creates one child net for a connector-free harness entry. It replicates the harness net,
        /// renames and retags its items, registers copied sheet entries on their symbols and flags
        /// its lines. The net is filed as a bus net when any renamed item ID contains "..",
        /// otherwise as a wire net; the returned net is already in one of the two lists.
        /// </summary>
        static Net CreateChildNetForHarnessNet_ConnectorFree(Net aHarnessNet, string aNewNetId, ConnectiveList aNewWireNets, ConnectiveList aNewBusNets)
        {
            bool isBusNet = false;

            Net newNet = aHarnessNet.Replicate(aHarnessNet.OwnerDocument, true, false);

            // This item pass sets isBusNet, so it must finish before the list choice below.
            newNet.NetItems.ForEach(ReprocessNetItemsInNewNet);

            // Sheet entries are registered on their sheet symbols in a second pass, after every
            // item already has its new ID.
            newNet.NetItems.ForEach(AddNewSheetEntriesToParent);

            newNet.Lines.ForEach(ProcessLines);

            if (isBusNet)
                aNewBusNets.Add(newNet);
            else
                aNewWireNets.Add(newNet);

            return newNet;

            void ReprocessNetItemsInNewNet(object item)
            {
                if (!(item is NetItem aNetItem))
                    return;

                aNetItem.IsInferredFromHarness = true;
                aNetItem.OwnerNetLogical = newNet;
                aNetItem.ID = WMBasicUtils.ChainHarnessStrings(aNetItem.ID, aNewNetId);
                aNetItem.HarnessType = string.Empty;
                aNetItem.SetState_HashID();
                // One bus-style ID is enough to file the whole net as a bus net.
                if (aNetItem.ID.Contains(".."))
                    isBusNet = true;
            }

            void AddNewSheetEntriesToParent(object item)
            {
                if (!(item is SheetEntry se)) return;
                if (se.ObjectKind == TWorkspaceObjectId.eIdSheetEntry)
                    ((SheetSymbol)se.SheetSymbol).SheetEntrys.Add(se);
            }

            void ProcessLines(object item)
            {
                if (!(item is SpatialLine aChildLine)) return;

                aChildLine.IsInferredFromHarness = true;
            }
        }


        /// <summary>
        /// Resets the item to unknown, then derives its direction from its logical net. If the net
        /// has inputs but no outputs, a sheet entry becomes output and a port becomes input; if it
        /// has any outputs, a sheet entry becomes input and a port becomes output. Other kinds, a
        /// net with neither, or no owner net leave it passive. Example: when the net reports an
        /// output, a copied port becomes output.
        /// </summary>
        static void SetNetItemDirection(NetItem netItem)
        {
            netItem.Electric = DirectionUnknown;

            Net aHarnessNet = netItem.OwnerNetLogical;
            if (aHarnessNet is null)
                return;

            bool hasOutputs = NetHasElectricalType(aHarnessNet, TPinElectrical.eElectricOutput);
            if (NetHasElectricalType(aHarnessNet, TPinElectrical.eElectricInput) && !hasOutputs)
            {
                // Net has inputs but not outputs
                switch (netItem.ObjectKind)
                {
                    case TWorkspaceObjectId.eIdSheetEntry:
                        netItem.Electric = TPinElectrical.eElectricOutput;
                        break;
                    case TWorkspaceObjectId.eIdPort:
                        netItem.Electric = TPinElectrical.eElectricInput;
                        break;
                }
            }
            else if (hasOutputs)
            {
                // Net has outputs
                switch (netItem.ObjectKind)
                {
                    case TWorkspaceObjectId.eIdSheetEntry:
                        netItem.Electric = TPinElectrical.eElectricInput;
                        break;
                    case TWorkspaceObjectId.eIdPort:
                        netItem.Electric = TPinElectrical.eElectricOutput;
                        break;
                }
            }
        }


        /// <summary>
        /// Applies the same renaming as the connector-free child net: replicate, flag lines and
        /// items as inferred, move each item to the child net, register copied sheet entries, chain
        /// IDs with the expanded entry name and clear HarnessType. Here sheet entries are
        /// registered before their ID is rewritten.
        /// </summary>
        static void CreateExpandedNet(Net aHarnessNet, string aExpandedEntryName, ConnectiveList aNewWireNets, ConnectiveList aNewBusNets)
        {
            Net aChildNet = aHarnessNet.Replicate(aHarnessNet.OwnerDocument, true, false);

            int cnt3 = aChildNet.Lines.Count;
            for (int idx3 = 0;  idx3 < cnt3;  idx3++)
            {
                ((SpatialLine)aChildNet.Lines[idx3]).IsInferredFromHarness = true;
            }

            // Determine whether this is a bus net, while re-processing its net items
            bool isBusNet = false;

            // The count is read before the loop; the walk only changes items in place and never
            // adds or removes any.
            int cnt4 = aChildNet.NetItems.Count;
            for (int idx4 = 0;  idx4 < cnt4;  idx4++)
            {
                NetItem aNetItem = (NetItem)aChildNet.NetItems[idx4];
                aNetItem.IsInferredFromHarness = true;
                aNetItem.OwnerNetLogical = aChildNet;

                if (aNetItem.ObjectKind == TWorkspaceObjectId.eIdSheetEntry)
                    ((SheetSymbol)aNetItem.SheetSymbol).SheetEntrys.Add(aNetItem);

                aNetItem.ID = WMBasicUtils.ChainHarnessStrings(aNetItem.ID, aExpandedEntryName);
                aNetItem.HarnessType = string.Empty;
                aNetItem.SetState_HashID();
                if (aNetItem.ID.Contains(".."))
                   isBusNet = true;
            }

            if (isBusNet)
                aNewBusNets.Add(aChildNet);
            else
                aNewWireNets.Add(aChildNet);
        }


        /* The direction of a harness is determined by its signals: if the signals in the harness
           are the same direction, then the harness is that direction;  if the signals are mixed,
           then the harness is bi-directional.  */

        /// <returns> 'True' if and only if all harness signals have known directions.</returns>
        public static bool SetDirectionsOnHarnessNets_AbstractHDL(ConnectiveList aNets, bool aInitialize = true)
        {
            // Assigns directions to harness-inferred sheet entries and ports, net by net, from the
            // reference items on the same net. With aInitialize false, inferred items that already
            // have a known direction are kept and act as references instead. Returns true only
            // when every net that has harness items gets a direction; a null list returns false.
            if (aNets is null)
                return false;

            bool foundUnknownDirections = false;
            aNets.ForEach(DetermineDirections);

            return !foundUnknownDirections;

            void DetermineDirections(object item)
            {
                if (!(item is Net aNet))
                    return;

                var harnessNetItems = new List<NetItem>();
                var refNetItems = new List<NetItem>();
                try
                {
                    aNet.NetItems.ForEach(ProcessNetItem);

                    // A net with no inferable harness items does not affect the result.
                    if (harnessNetItems.Count == 0)
                        return;

                    // Harness items with nothing to take a direction from leave the net
                    // unresolved, and they stay passive.
                    if (refNetItems.Count == 0)
                    {
                        foundUnknownDirections = true;
                        return;
                    }

                    // The direction is determined by the net items, not sub-wires
                    int opCount = 0;
                    int ipCount = 0;
                    int boCount = 0;
                    // Each reference counts once, tested in output, input, bidirectional order. A
                    // single port always counts as output whatever its Electric, and a port whose
                    // Electric is input also counts as output, because ports are read with the
                    // opposite sense.
                    for (int idx = 0;  idx < refNetItems.Count;  idx++)
                    {
                        if (IsOutputPort(refNetItems[idx]))
                            opCount += 1;
                        else if (IsInputPort(refNetItems[idx]))
                            ipCount += 1;
                        else if (IsSinglePort_RefBidi(refNetItems[idx]))
                            boCount += 1;
                    }

                    // Priority: any output reference makes the harness items logical inputs;
                    // otherwise any bidirectional one makes them IO. Inputs alone resolve only a
                    // net with exactly one harness item, which becomes a logical output. Example:
                    // 2 input pins with 2 harness ports leave the net unknown, while 2 input pins
                    // with 1 harness port make that port input.
                    if (opCount > 0)
                        DoWork(SetLogicalInputPinDirection);
                    else if (boCount > 0)
                        DoWork(SetLogicalBidirectionalPinDirection);
                    else if (ipCount > 0 && harnessNetItems.Count == 1)
                        DoWork(SetLogicalOutputPinDirection);
                    else
                        foundUnknownDirections = true;
                }
                finally
                {
                    harnessNetItems = null;
                    refNetItems = null;
                }

                void ProcessNetItem(object item)
                {
                    // Inside each logical net, the directions of all net items must also be specified
                    if (!(item is NetItem ni))
                        return;

                    // An inferred item is reset to passive when aInitialize is true or when it is
                    // still passive. Only sheet entries and ports among these become harness
                    // items; other kinds are just reset.
                    if (ni.IsInferredFromHarness && (aInitialize || (!aInitialize && ni.Electric == DirectionUnknown)))
                    {
                        ni.Electric = DirectionUnknown;
                        if (HarnessNetItemsToInfer.Contains(ni.ObjectKind))
                            harnessNetItems.Add(ni);
                    }
                    else if (ni.ObjectKind == TWorkspaceObjectId.eIdPin || ni.ObjectKind == TWorkspaceObjectId.eIdSheetEntry ||
                             ni.ObjectKind == TWorkspaceObjectId.eIdPort || IsSinglePort(ni))
                    {
                        // Any other pin, sheet entry, port or single port becomes a reference,
                        // including inferred items that were kept because they already had a
                        // direction.
                        refNetItems.Add(ni);
                    }
                }

                // Applies the chosen setter to every collected harness item of the current net.
                void DoWork(THarnessNetItemAction doAction)
                {
                    int cnt = harnessNetItems.Count;
                    for (int idx = 0;  idx < cnt;  idx++)
                        doAction(harnessNetItems[idx]);
                }
            }
        }


        /// <summary>
        /// Runs the net pass over aBusNets with aInitialize true, then runs the subwire pass only
        /// if the first pass reported unresolved items. foundUnknownDirections holds the return
        /// value, which is true when all directions are known. The result is therefore true if the
        /// first pass resolved everything, or if the subwire pass resolved what was left.
        /// </summary>
        public static bool SetDirectionsOnHarnessBusNets_AbstractHDL(ConnectiveList aBusNets)
        {
            if (aBusNets is null)
                return false;

            // Set directions on the raw bus nets' net items
            bool foundUnknownDirections = SetDirectionsOnHarnessNets_AbstractHDL(aBusNets);

            // If any unknown directions were found, see if they can be determined by looking at the sub-bus nets
            if (!foundUnknownDirections)
                foundUnknownDirections = SetDirectionsOnHarnessBusNetsFromSubwires(aBusNets);

            return foundUnknownDirections;
        }

        /// <summary>
        /// Resolves still-passive inferred sheet entries and ports on bus-section nets from their
        /// matching items in each subwire; nets that are not bus sections are skipped. Returns true
        /// only when none stays passive; a null list returns false.
        /// </summary>
        static bool SetDirectionsOnHarnessBusNetsFromSubwires(ConnectiveList aBusNets)
        {
            if (aBusNets is null)
                return false;

            bool foundUnknownDirections = false;
            aBusNets.ForEach(DoBusNet);

            return !foundUnknownDirections;

            void DoBusNet(object item)
            {
                if (!(item is Net aNet))
                    return;

                if (!aNet.IsBusSection)
                    return;

                aNet.NetItems.ForEach(DoNetItem);

                void DoNetItem(object netItemObject)
                {
                    if (!(netItemObject is NetItem ni))
                        return;

                    if (!ni.IsInferredFromHarness)
                        return;

                    if (!HarnessNetItemsToInfer.Contains(ni.ObjectKind))
                        return;

                    // Items that already have a direction are kept as they are.
                    if (ni.Electric != DirectionUnknown)
                        return;

                    // The first known subwire direction is taken, and a different known one later
                    // makes the item IO and ends the scan. Example: subwires giving Input,
                    // Passive, Input yield Input; Input then Output yield IO; all passive leaves
                    // the item unknown.
                    TPinElectrical dir = DirectionUnknown;
                    int cnt = aNet.SubWires.Count;
                    for (int idx1 = 0;  idx1 < cnt;  idx1++)
                    {
                        Net aSubNet = (Net)aNet.SubWires[idx1];
                        TPinElectrical subDir = GetHarnessSubwire_PortDirection(ni, aSubNet);

                        // Check for any known direction
                        if (subDir != DirectionUnknown)
                        {
                            if (dir == DirectionUnknown)
                                dir = subDir;
                            else if (subDir != dir)
                            {
                                // Found conflicting directions; answer is bi-directional
                                dir = TPinElectrical.eElectricIO;
                                break;
                            }
                        }
                    }

                    ni.Electric = dir;

                    // Check for any unknown directions at the bottom hierarchy level of harness nets
                    if (dir == DirectionUnknown)
                        foundUnknownDirections = true;
                }
            }
        }


        /* The direction of a harness is determined by its signals: if the signals in the harness
           are the same direction, then the harness is that direction;  if the signals are mixed,
           then the harness is bi-directional.  */

        public static void SetDirectionsOnHarnessNets(ConnectiveList harnessNets)
        {
            // Sets directions on every harness-inferred item of each net from three flags,
            // computed once per net before any item is touched. Inputs without outputs make sheet
            // entries output and ports input; any outputs make sheet entries input and ports
            // output; otherwise IO makes both IO. Inferred items of other kinds, and all inferred
            // items when no flag applies, end up passive.
            harnessNets.ForEach(ProcesNet);

            void ProcesNet(object item)
            {
                if (!(item is Net aNet)) return;

                bool hasOutputs = NetHasElectricalType(aNet, TPinElectrical.eElectricOutput);
                bool hasInputs = NetHasElectricalType(aNet, TPinElectrical.eElectricInput);
                bool hasIO = NetHasElectricalType(aNet, TPinElectrical.eElectricIO);

                    // Inside each logical net, the directions of all net items must also be specified
                aNet.NetItems.ForEach(DoNetItem);

                void DoNetItem(object netItemObject)
                {
                    if (!(netItemObject is NetItem aNetItem))
                        return;

                    // Only operate on net items which came from a signal harness
                    if (!aNetItem.IsInferredFromHarness)
                        return;

                    aNetItem.Electric = DirectionUnknown;
                    if (hasInputs && !hasOutputs)
                    {
                        switch (aNetItem.ObjectKind)
                        {
                            case TWorkspaceObjectId.eIdSheetEntry:
                                aNetItem.Electric = TPinElectrical.eElectricOutput;
                                break;
                            case TWorkspaceObjectId.eIdPort:
                                aNetItem.Electric = TPinElectrical.eElectricInput;
                                break;
                        }
                    }
                    else if (hasOutputs)
                    {
                        switch (aNetItem.ObjectKind)
                        {
                            case TWorkspaceObjectId.eIdSheetEntry:
                                aNetItem.Electric = TPinElectrical.eElectricInput;
                                break;
                            case TWorkspaceObjectId.eIdPort:
                                aNetItem.Electric = TPinElectrical.eElectricOutput;
                                break;
                        }
                    }
                    else if (hasIO)
                    {
                        switch (aNetItem.ObjectKind)
                        {
                            case TWorkspaceObjectId.eIdSheetEntry:
                                aNetItem.Electric = TPinElectrical.eElectricIO;
                                break;
                            case TWorkspaceObjectId.eIdPort:
                                aNetItem.Electric = TPinElectrical.eElectricIO;
                                break;
                        }
                    }
                }
            }
        }


        /// <summary>
        /// True when the item carries any non-empty harness type, whatever its object kind.
        /// </summary>
        public static bool IsHarnessNetItem(NetItem aNetItem)
        {
            return !string.IsNullOrEmpty(aNetItem.HarnessType);
        }

        #endregion


        #region HARNESS NET ITEMS FUNCTIONS 

        /// <summary>
        /// Signature of the direction setters that DoWork applies to each harness item.
        /// </summary>
        delegate void THarnessNetItemAction(NetItem aHarnessNetItem);

        /// <summary>
        /// A single port is an entity port, or a net-kind item whose schematic entity is a port. A
        /// null item is never one.
        /// </summary>
        internal static bool IsSinglePort(NetItem aNetItem)
        {
            if (aNetItem is null)
                return false;

            // Only ports are valid in the HDL case
            return ((aNetItem.ObjectKind == TWorkspaceObjectId.eIdEntityPort) ||
                    ((aNetItem.ObjectKind == TWorkspaceObjectId.eIdNet) && (aNetItem.SCHEntity != null) &&
                     (aNetItem.SCHEntity.ObjectId == Rt_Schematic.TObjectId.ePort)));
        }


        /// <summary>
        /// Classifies a reference item as driving the net. Every single port counts, regardless of
        /// its Electric. Pins and sheet entries count when their Electric is output, but ports
        /// count when it is input, because ports are read with the opposite sense.
        /// </summary>
        internal static bool IsOutputPort(NetItem aReferenceNetItem)
        {
            if (aReferenceNetItem is null)
                return false;

            if (IsSinglePort(aReferenceNetItem))
                return true;

            return ((aReferenceNetItem.ObjectKind == TWorkspaceObjectId.eIdPin) && (aReferenceNetItem.Electric == TPinElectrical.eElectricOutput)) ||
                   ((aReferenceNetItem.ObjectKind == TWorkspaceObjectId.eIdSheetEntry) && (aReferenceNetItem.Electric == TPinElectrical.eElectricOutput)) ||
                   ((aReferenceNetItem.ObjectKind == TWorkspaceObjectId.eIdPort) && (aReferenceNetItem.Electric == TPinElectrical.eElectricInput));
        }


        /// <summary>
        /// For pins, sheet entries and ports alike, IO counts as bidirectional; there is no
        /// inverted sense here.
        /// </summary>
        internal static bool IsSinglePort_RefBidi(NetItem aReferenceNetItem)
        {
            if (aReferenceNetItem is null)
                return false;

            return ((aReferenceNetItem.ObjectKind == TWorkspaceObjectId.eIdPin) && (aReferenceNetItem.Electric == TPinElectrical.eElectricIO)) ||
                   ((aReferenceNetItem.ObjectKind == TWorkspaceObjectId.eIdSheetEntry) && (aReferenceNetItem.Electric == TPinElectrical.eElectricIO)) ||
                   ((aReferenceNetItem.ObjectKind == TWorkspaceObjectId.eIdPort) && (aReferenceNetItem.Electric == TPinElectrical.eElectricIO));
        }


        /// <summary>
        /// Mirror of IsOutputPort without the single-port rule: pins and sheet entries count when
        /// Electric is input, and ports count when it is output.
        /// </summary>
        internal static bool IsInputPort(NetItem aReferenceNetItem)
        {
            if (aReferenceNetItem is null)
                return false;

            return ((aReferenceNetItem.ObjectKind == TWorkspaceObjectId.eIdPin) && (aReferenceNetItem.Electric == TPinElectrical.eElectricInput)) ||
                   ((aReferenceNetItem.ObjectKind == TWorkspaceObjectId.eIdSheetEntry) && (aReferenceNetItem.Electric == TPinElectrical.eElectricInput)) ||
                   ((aReferenceNetItem.ObjectKind == TWorkspaceObjectId.eIdPort) && (aReferenceNetItem.Electric == TPinElectrical.eElectricOutput));
        }


        /// <summary>
        /// Makes a harness item a logical input: a sheet entry becomes input and a port becomes
        /// output. Other kinds and null are left unchanged.
        /// </summary>
        internal static void SetLogicalInputPinDirection(NetItem aHarnessNetItem)
        {
            if (aHarnessNetItem is null)
                return;

            if (aHarnessNetItem.ObjectKind == TWorkspaceObjectId.eIdSheetEntry)
                aHarnessNetItem.Electric = TPinElectrical.eElectricInput;
            else if (aHarnessNetItem.ObjectKind == TWorkspaceObjectId.eIdPort)
                aHarnessNetItem.Electric = TPinElectrical.eElectricOutput;
        }


        /// <summary>
        /// Logical output is the reverse: a sheet entry becomes output and a port becomes input.
        /// </summary>
        internal static void SetLogicalOutputPinDirection(NetItem aHarnessNetItem)
        {
            if (aHarnessNetItem is null)
                return;

            if (aHarnessNetItem.ObjectKind == TWorkspaceObjectId.eIdSheetEntry)
                aHarnessNetItem.Electric = TPinElectrical.eElectricOutput;
            else if (aHarnessNetItem.ObjectKind == TWorkspaceObjectId.eIdPort)
                aHarnessNetItem.Electric = TPinElectrical.eElectricInput;
        }


        /// <summary>
        /// Both sheet entries and ports become IO; items of any other kind are left unchanged.
        /// </summary>
        internal static void SetLogicalBidirectionalPinDirection(NetItem aHarnessNetItem)
        {
            if (aHarnessNetItem is null)
                return;
            
            if (aHarnessNetItem.ObjectKind == TWorkspaceObjectId.eIdSheetEntry || aHarnessNetItem.ObjectKind == TWorkspaceObjectId.eIdPort)
                aHarnessNetItem.Electric = TPinElectrical.eElectricIO;
        }


        /// <summary>
        /// Finds the direction of the bus item's counterpart in one subwire by comparing SchHandle
        /// strings with ordinal, case-sensitive equality, and returns the first match's Electric.
        /// Returns passive when either argument is null, when the bus item has no schematic entity,
        /// or when no subnet item with a schematic entity matches.
        /// </summary>
        internal static TPinElectrical GetHarnessSubwire_PortDirection(NetItem aBusNetItem, Net aSubNet)
        {
            // Assume the direction is unknown
            TPinElectrical aSubDirection = DirectionUnknown;

            if ((aSubNet is null) || (aBusNetItem is null))
                return aSubDirection;

            // The only relevant busNetItems are Port objects (Others have been filtered out)
            if (aBusNetItem.SCHEntity is null)
                return aSubDirection;

            // Iterate through the subnet looking for a matching net item
            int cnt = aSubNet.NetItems.Count;
            for (int idx = 0;  idx < cnt;  idx++)
            {
                NetItem ni = (NetItem)aSubNet.NetItems[idx];

                // Subnet items without a schematic entity are never matched.
                if ((ni.SCHEntity is null))
                    continue;

                // The bus handle is the same on every iteration; it is read only once a candidate
                // with a schematic entity is found.
                string busHandle = aBusNetItem.SchHandle();
                string subHandle = ni.SchHandle();

                if (string.Equals(busHandle, subHandle))
                {
                    aSubDirection = ni.Electric;
                    break;
                }
            }

            return aSubDirection;
        }
        #endregion
    }
}
