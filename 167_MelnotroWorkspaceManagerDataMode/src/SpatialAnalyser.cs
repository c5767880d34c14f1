/*
 * Builds the electrical connectivity of one schematic sheet from its geometry. After Setup,
 * callers load wires (AddLine), pins, net items, hidden pins and break points into stores bucketed
 * by coordinate. DoSpatialAnalysis then splits lines at the break points and starts a new Net at
 * each pin, net item and line not yet visited. The recursive Highlight methods grow that net; they
 * share netCurrentBeingBuilt and use each object's Highlighted flag as the visited mark.
 * ResolveNetsWithinSheet numbers the nets and merges those joined by matching names, and further
 * passes fold hidden-pin nets in, report floating objects and force power objects local on nets
 * with ports.
 */
using static Rt_Schematic.Consts;
using System;


using static DXP.Utils;

namespace Melnotro.WorkspaceManager.DataModel;

using DXP;
using rt_basic;
using static DXP.Types;
using static System.Double;
using static System.Math;
using static Rt_TreeListAdapter.ITree;

using static DXP.StringUtils;

using StringUtils = DXP.StringUtils;
using Rt_Schematic;


/// <summary>
/// Every store is bound to a single sheet by Setup, which clears all of them first, so one instance
/// can be reused sheet after sheet.
/// </summary>
internal class SpatialAnalyser : AbstractObject
{
    /// <summary>
    /// Net labels and power objects from every graphical net, collected by AddNamesToMergingArrays
    /// and ordered by QuickCompareNetItemsById so that equal IDs sit side by side for
    /// MergeNetsByName.
    /// </summary>
    private ConnectiveList mergingArray1;
    /// <summary>
    /// Sheet entries and ports. They are kept apart from mergingArray1, so a name of one group
    /// never merges with a name of the other group here.
    /// </summary>
    private ConnectiveList mergingArray2;
    /// <summary>
    /// Nets emptied by merging and taken out of GraphicalNets in ResolveNetsWithinSheet. This is
    /// the only list that Reset empties with FreeAll rather than DeleteAll.
    /// </summary>
    private ConnectiveList netsToDestroy;
    /// <summary>
    /// Target net of every Highlight call. DoSpatialAnalysis assigns a fresh Net before each flood
    /// fill, and the Highlight methods dereference it without a null check.
    /// </summary>
    private Net netCurrentBeingBuilt;
    /// <summary>
    /// A single reusable Net used only as the search key for hiddenNets.Find in AddHiddenPin. Its
    /// HiddenNetName is overwritten on every call.
    /// </summary>
    private Net hiddenNetForSeaching;

    /// <summary>
    /// Nets found by tracing. After AddHiddenNetsToGraphicalNets, this also holds hidden nets that
    /// matched no traced net.
    /// </summary>
    public ConnectiveList GraphicalNets      { get; private set; }
    public LineBreakPoints LineBreakPoints   { get; private set; }
    protected DocumentBaseSCH sheet          { get; private set; }
    protected SpatialObjectArray pins        { get; private set; }
    protected SpatialObjectArray netItems    { get; private set; }
    /// <summary>
    /// Nets built from hidden pins, one per normalised hidden net name. CompareHiddenNetNames
    /// orders them so that AddHiddenPin can Find an existing net by name.
    /// </summary>
    protected ConnectiveList hiddenNets      { get; private set; }
    /// <summary>
    /// Vertical wires, grouped in channels: the Highlight methods fetch the channel for one X with
    /// ArrayFromCoord, and loops walk all channels with GetChannel.
    /// </summary>
    protected HorizontalVertical verticalLines   { get; private set; }
    /// <summary>
    /// Horizontal wires, grouped by Y in the same way that verticalLines groups by X.
    /// </summary>
    protected HorizontalVertical horizontalLines { get; private set; }
    /// <summary>
    /// Diagonal wires have no coordinate buckets, so every Highlight call scans this whole list.
    /// </summary>
    protected SpatialLineArray nonOrthoLines     { get; private set; }

    /// <summary>
    /// Creates empty stores only. The sheet stays null and no store has an owner document until
    /// Setup runs.
    /// </summary>
    public SpatialAnalyser(string aLineType) : 
        base(null)
    {
        ObjectKind = RT_Workspace.TWorkspaceObjectId.eIdSpatialAnalyser;
        sheet = null;
        GraphicalNets = new ConnectiveList();
        hiddenNets = new ConnectiveList(null, DocumentUtils.CompareHiddenNetNames, DXP.Types.TDuplicates.dupAccept, 50, 50);
        verticalLines = new HorizontalVertical();
        horizontalLines = new HorizontalVertical();
        nonOrthoLines = new SpatialLineArray(null);
        pins = new SpatialObjectArray();
        netItems = new SpatialObjectArray();
        LineBreakPoints = new LineBreakPoints(null);
        mergingArray1 = new ConnectiveList(null, QuickCompareNetItemsById, DXP.Types.TDuplicates.dupAccept, 8000, 1000);
        mergingArray2 = new ConnectiveList(null, QuickCompareNetItemsById, DXP.Types.TDuplicates.dupAccept, 8000, 1000);
        netsToDestroy = new ConnectiveList();
        netCurrentBeingBuilt = null;
        hiddenNetForSeaching = new Net(null);
    }

    /// <summary>
    /// Empties every store and clears the build target but keeps the sheet field. The Highlighted
    /// flags on the loaded objects are not changed here.
    /// </summary>
    public void Reset()
    {
        GraphicalNets.DeleteAll();
        hiddenNets.DeleteAll();
        nonOrthoLines.DeleteAll();
        pins.Reset();
        netItems.Reset();
        LineBreakPoints.Reset();
        mergingArray1.DeleteAll();
        mergingArray2.DeleteAll();
        netsToDestroy.FreeAll();
        verticalLines.Reset();
        horizontalLines.Reset();
        hiddenNetForSeaching.Reset();
        netCurrentBeingBuilt = null;
    }

    /// <summary>
    /// Reset runs first, so objects loaded for a previous sheet never leak into this one. After
    /// that, every store is given the same owner document.
    /// </summary>
    public void Setup(DocumentBaseSCH aSheet)
    {
        Reset();
        sheet = aSheet;
        pins.Setup(sheet);
        netItems.Setup(sheet);
        verticalLines.Setup(sheet);
        horizontalLines.Setup(sheet);
        GraphicalNets.OwnerDocument = sheet;
        hiddenNets.OwnerDocument = sheet;
        nonOrthoLines.OwnerDocument = sheet;
        LineBreakPoints.OwnerDocument = sheet;
        mergingArray1.OwnerDocument = sheet;
        mergingArray2.OwnerDocument = sheet;
        netsToDestroy.OwnerDocument = sheet;
    }

    /// <summary>
    /// Queues both ends of every vertical, horizontal and diagonal line as break points.
    /// DoSpatialAnalysis later passes each queued location to BreakLineAtLocation on all three line
    /// stores.
    /// </summary>
    public void AddAllLineEndsToBreakPoints()
    {
        // A null array is skipped, and entries that are not SpatialLine are ignored.
        void ProcessLineArray(SpatialLineArray lineArray)
        {
            lineArray?.ForEach(item =>
            {
                if (item is SpatialLine line)
                {
                    LineBreakPoints.AddBreakPoint(line.End1);
                    LineBreakPoints.AddBreakPoint(line.End2);
                }
            });
        }
        for (int i = 0, iEnd = verticalLines.Count(); i < iEnd; i++)
        {
            ProcessLineArray(verticalLines.GetChannel(i));
        }
        for (int i = 0, iEnd = horizontalLines.Count(); i < iEnd; i++)
        {
            ProcessLineArray(horizontalLines.GetChannel(i));
        }
        ProcessLineArray(nonOrthoLines); 
    }

    /// <summary>
    /// Runs in two phases. First every queued break point is applied to the wires. Then nets are
    /// seeded in this order: pins, net items, vertical lines, horizontal lines, diagonal lines.
    /// Because a flood fill marks everything it reaches as Highlighted, later seeds only start nets
    /// for objects not yet reached. A wire touching nothing else still becomes a net of its own,
    /// which CheckForFloatingObjects reports.
    /// </summary>
    public void DoSpatialAnalysis()
    {
        void CreateNetFromPins(ConnectiveList pinArray)
        {
            pinArray?.ForEach(item =>
            {
                if (item is not Pin p) return;
                if (OKToHighlight(p))
                {
                    // A new net is started only for an unvisited pin. HighlightPin then pulls in
                    // everything connected to it before the net is stored.
                    netCurrentBeingBuilt = new Net(sheet);
                    if (netCurrentBeingBuilt == default) return;
                    HighlightPin(p);
                    GraphicalNets.Add(netCurrentBeingBuilt);
                }
            });
        }
        void CreateNetFromNames(ConnectiveList netItemArray)
        {
            netItemArray?.ForEach(item =>
            {
                if (item is not NetItem n) return;
                if (OKToHighlight(n))
                {
                    netCurrentBeingBuilt = new Net(sheet);
                    if (netCurrentBeingBuilt != default)
                    {
                        HighlightName(n);
                        GraphicalNets.Add(netCurrentBeingBuilt);
                    }
                }
            });
        }
        void CreateNetFromLines(ConnectiveList lineArray)
        {
            lineArray?.ForEach(item =>
            {
                if (item is not SpatialLine l) return;
                if (OKToHighlight(l))
                {
                    netCurrentBeingBuilt = new Net(sheet);
                    if (netCurrentBeingBuilt == null) return;
                    // The orientation is taken from the line's own coordinates, so each line
                    // starts from the Highlight variant that matches how it is bucketed. For
                    // example, (5,0)-(5,40) is vertical and (0,7)-(30,7) is horizontal.
                    if (l.X1() == l.X2())
                    {
                        HighlightVerticalLine(l);
                    }
                    else if (l.Y1() == l.Y2())
                    {
                        HighlightHorizontalLine(l);
                    }
                    else
                    {
                        HighlightNonOrthoLine(l);
                    }
                    GraphicalNets.Add(netCurrentBeingBuilt);
                }
            });
        }
        // Breaking must finish before any tracing. Pins, non-label items and most line-to-line
        // joins are matched only at exact line ends, so a wire running past a junction must
        // already be split there.
        LineBreakPoints.ForEach(item =>
        {
            if (item is TLocation l)
            {
                BreakLineAtLocation(l);
            }
        });
        // Pins go first, so most nets are seeded from a pin and take the pin as their first net
        // item.
        for (int i = 0, iEnd = pins.VerticalArray.Count(); i < iEnd; i++)
        {
            CreateNetFromPins(pins.VerticalArray.GetChannel(i));
        }
        for (int i = 0, iEnd = netItems.VerticalArray.Count(); i < iEnd; i++)
        {
            CreateNetFromNames(netItems.VerticalArray.GetChannel(i));
        }
        for (int i = 0, iEnd = verticalLines.Count(); i < iEnd; i++)
        {
            CreateNetFromLines(verticalLines.GetChannel(i));
        }
        for (int i = 0, iEnd = horizontalLines.Count(); i < iEnd; i++)
        {
            CreateNetFromLines(horizontalLines.GetChannel(i));
        }
        // Diagonal lines are not bucketed, so the whole list is passed as one array.
        CreateNetFromLines(nonOrthoLines);
    }

    /// <summary>
    /// Only the pin and net item stores receive the unit system. The tolerances in the touch tests
    /// below read SpatialUtils.UvSheetUnitSystem instead.
    /// </summary>
    public void SetUnitSystem(TUnitSystem aUnitSystem)
    {
        pins.SetUnitSystem(aUnitSystem);
        netItems.SetUnitSystem(aUnitSystem);
    }

    /// <summary>
    /// Points each net item's OwnerNetLogical at the net that currently lists it, for traced and
    /// hidden nets alike. MergeNetsByName depends on these links, so the link step must run before
    /// any merging.
    /// </summary>
    public void SetOwnerNetsForNetItems()
    {
        void ProcessNet(object item)
        {
            if (item is not Net net)
            {
                return;
            }
            net.NetItems.ForEach(c =>
            {
                if (c is NetItem n)
                {
                    n.OwnerNetLogical = net;
                }
            });
        }
        GraphicalNets.ForEach(ProcessNet);
        hiddenNets.ForEach(ProcessNet);
    }

    /// <summary>
    /// Runs per traced net and counts its non-wire items. A net with none produces an
    /// unconnected-wire violation for each of its lines. A net whose item IDs all agree is reported
    /// as floating when all its items are power objects, or when all are net labels.
    /// </summary>
    public void CheckForFloatingObjects()
    {
        GraphicalNets.ForEach(item =>
        {
            if (item is not Net aNet) return;
            // The net's derived lists are rebuilt here, before PowerObjects() and NetLabels() are
            // counted below.
            aNet.BuildNetItemLists();
            // Items of the line kind are left out, so wires alone never make a net count as
            // connected.
            int countNetItems = 0;
            aNet.NetItems.ForEach(c =>
            {
                if (c is NetItem n)
                {
                    if (n.ObjectKind != RT_Workspace.TWorkspaceObjectId.eIdSpatialLine)
                    {
                        countNetItems++;
                    }
                }
            });
            if (countNetItems == 0) // no pins or labels on this net - there is a floating wire
            {
                aNet.Lines.ForEach(h =>
                {
                    if (h is not SpatialLine line) return;
                    CreateViolations.CreateViolation_UnconnectedWire(sheet, line, aNet);
                });
            }
            else if (AllNetItemsShareId(aNet))
            {
                // Equal counts mean that every non-wire item is a power object. For example, two
                // power objects named VCC with nothing else give 2 == 2, so both are reported.
                if (countNetItems == aNet.PowerObjects().Count)
                {
                    aNet.PowerObjects().ForEach(CreateFloatingPowerObjectViolation);
                }
                else if (countNetItems == aNet.NetLabels().Count)
                {
                    // Every non-wire item is a net label. Inferred labels are never reported.
                    aNet.NetLabels().ForEach(item =>
                    {
                        if (item is not NetLabel netLabel) return;
                        if (!netLabel.IsInferredObject)
                        {
                            // A label whose ID contains ".." is exempt only while the net has at
                            // least one line. A label with that ID on a net with no lines is still
                            // reported.
                            if (!(netLabel.ID.IndexOf("..") >= 0) || (aNet.Lines.Count == 0))
                            {
                                CreateViolations.CreateViolation_FloatingNetLabel(netLabel.OwnerDocument, netLabel);
                            }
                        }
                    });
                }
            }
        });
    }

    /// <summary>
    /// The order of steps matters here. Subnet indices come first, then owner links so the merge
    /// can compare owners, then merging by label and power name and by entry and port name. Emptied
    /// nets are then removed, owner links refreshed, and sheet indices handed out only to the nets
    /// that survive.
    /// </summary>
    public void ResolveNetsWithinSheet(ref int netIndex_SubNet, ref int netIndex_Sheet)
    {
        SetNetSubNetIndices(ref netIndex_SubNet);
        SetOwnerNetsForNetItems();
        AddNamesToMergingArrays();
        MergeNetsByName(mergingArray1);
        MergeNetsByName(mergingArray2);
        // iEnd is fixed before the loop, and slots are nulled rather than removed, so the indices
        // stay valid until Pack.
        for (int i = 0, iEnd = GraphicalNets.Count; i < iEnd; i++)
        {
            if (GraphicalNets[i] is Net aNet)
            {
                // A net left with neither items nor lines was emptied by MergeNets. It is detached
                // from its bus section's SubWires and parked in netsToDestroy.
                if (aNet.NetItems.Count <= 0 && aNet.Lines.Count <= 0)
                {
                    GraphicalNets[i] = null;
                    aNet.BusSectionParent?.SubWires.Remove(aNet);
                    netsToDestroy.Add(aNet);
                }
            }
        }
        // Pack compacts away the null slots left above, so GraphicalNets holds only live nets
        // again.
        GraphicalNets.Pack();
        SetOwnerNetsForNetItems();
        SetSheetNetIndices(ref netIndex_Sheet);
    }

    /// <summary>
    /// Numbers traced nets first and hidden nets after, giving one index to each net and copying it
    /// to the net's items and lines. For example, with netIndex 10, three traced nets and two
    /// hidden nets, the nets get 10 to 14 and netIndex returns 15.
    /// </summary>
    public void SetNetSubNetIndices(ref int netIndex)
    {
        // A ref parameter cannot be captured by a local function or lambda, so the counter is kept
        // in a local and written back afterwards.
        int netIndexLocal = netIndex;
        GraphicalNets.ForEach(SetIndices);
        hiddenNets.ForEach(SetIndices);
        netIndex = netIndexLocal;
        // This return ends the method body. SetIndices below is a local function, not code that
        // runs at this point.
        return;
        // ReSharper disable once ImplicitlyCapturedClosure
        void SetIndices(object item)
        {
            if (item is Net aNet)
            {
                aNet.NetIndex_SubNet = netIndexLocal;
                aNet.NetItems.ForEach(c =>
                {
                    if (c is NetItem n)
                    {
                        n.NetIndex_SubNet = netIndexLocal;
                    }
                });
                aNet.Lines.ForEach(i =>
                {
                    if (i is SpatialLine l)
                    {
                        l.NetIndex_SubNet = netIndexLocal;
                    }
                });
                netIndexLocal++;
            }
        }
    }

    /// <summary>
    /// Both arrays are cleared and refilled from the current traced nets. Items of other kinds,
    /// such as pins, take no part in merging by name.
    /// </summary>
    private void AddNamesToMergingArrays()
    {
        mergingArray1.DeleteAll();
        mergingArray2.DeleteAll();
        GraphicalNets.ForEach(item =>
        {
            if (item is not Net aNet) return;
            aNet.NetItems.ForEach(c =>
            {
                if (c is not NetItem n) return;
                switch (n.ObjectKind)
                {
                    case RT_Workspace.TWorkspaceObjectId.eIdNetLabel:
                    case RT_Workspace.TWorkspaceObjectId.eIdPowerObject:
                        mergingArray1.Add(n);
                        break;
                    case RT_Workspace.TWorkspaceObjectId.eIdSheetEntry:
                    case RT_Workspace.TWorkspaceObjectId.eIdPort:
                        mergingArray2.Add(n);
                        break;
                }
            });
        });
    }

    /// <summary>
    /// Compares only neighbouring entries. Equal names therefore chain together as long as the list
    /// order puts them next to each other. For example, with three VCC labels owned by nets A, B
    /// and C, the first pair merges B into A. MergeNets then repoints the second label to A, so the
    /// next pair merges C into A.
    /// </summary>
    private void MergeNetsByName(ConnectiveList nameArray)
    {
        // The loop stops at Count - 2 because each step reads i + 1. With zero or one entry, the
        // loop body never runs.
        for (int i = 0, iEnd = nameArray.Count - 2; i <= iEnd; i++)
        {
            NetItem n1 = (NetItem)nameArray[i];
            NetItem n2 = (NetItem)nameArray[i + 1];
            // Pairs already on the same net, or whose first item has no owner, are skipped. HashID
            // is compared first as a cheap reject, and SameText then confirms the IDs.
            if ((!ReferenceEquals(n1.OwnerNetLogical, n2.OwnerNetLogical)) &&
                 (n1.OwnerNetLogical != default) &&
                 (n1.HashID == n2.HashID) &&
                 (SameText(n1.ID, n2.ID)))
            {
                // The first item's net is the master, and the second item's net is drained into
                // it.
                MergeNets(n2.OwnerNetLogical, n1.OwnerNetLogical);
            }
        }
    }

    /// <summary>
    /// Orders items by ID, then ParentID, then object kind, where subtracting the kind enums gives
    /// an int sign. If either argument is not a NetItem, the result is 0, so such entries compare
    /// as equal.
    /// </summary>
    private static int QuickCompareNetItemsById(object object1, object object2)
    {
        int result = 0;
        if (object1 is NetItem n1)
        {
            if (object2 is NetItem n2)
            {
                result = DXP.StringUtils.CompareText(n1.ID, n2.ID);
                if (result == 0)
                {
                    result = DXP.StringUtils.CompareText(n1.ParentID, n2.ParentID);
                }
                if (result == 0)
                {
                    result = n1.ObjectKind - n2.ObjectKind;
                }
            }
        }
        return result;
    }

    /// <summary>
    /// Runs after merging and packing, so only surviving traced nets are numbered. Items and lines
    /// take their net's index, and the counter returns past the last one used.
    /// </summary>
    public void SetSheetNetIndices(ref int netIndex)
    {
        // The ref counter is copied to a local because a lambda cannot capture a ref parameter.
        int netIndexLocal = netIndex;
        GraphicalNets.ForEach(item =>
        {
            if (item is Net aNet)
            {
                aNet.NetIndex_Sheet = netIndexLocal;
                aNet.NetItems.ForEach(c =>
                {
                    if (c is NetItem n)
                    {
                        n.NetIndex_Sheet = netIndexLocal;
                    }
                });
                aNet.Lines.ForEach(i =>
                {
                    if (i is SpatialLine l)
                    {
                        l.NetIndex_Sheet = netIndexLocal;
                    }
                });
                netIndexLocal++;
            }
        });
        netIndex = netIndexLocal;
    }

    /// <summary>
    /// Moves every line, net item and parameter of netToChange into master and repoints the moved
    /// items' OwnerNetLogical. netToChange is left empty but stays in whatever list holds it, and
    /// ResolveNetsWithinSheet removes it later.
    /// </summary>
    public static void MergeNets(Net netToChange, Net master)
    {
        netToChange.Lines.ForEach(item =>
        {
            if (item is SpatialLine l)
            {
                master.AddLine(l);
            }
        });
        // The source lists are cleared after copying, so no line or item belongs to both nets.
        netToChange.Lines.DeleteAll();
        netToChange.NetItems.ForEach(item =>
        {
            if (item is NetItem n)
            {
                master.AddNetItem(n);
                n.OwnerNetLogical = master;
            }
        });
        netToChange.NetItems.DeleteAll();
        // Parameters are moved only when the source net has a parameter list. Master's list is
        // then used directly, with no null check.
        if (netToChange.Parameters != default)
        {
            netToChange.Parameters.ForEach(item =>
            {
                if (item is Parameter p)
                {
                    master.Parameters.Add(p);
                }
            });
            netToChange.Parameters.DeleteAll();
        }
        // Master keeps its own bus section parent and adopts the source's parent only when it has
        // none.
        if (master.BusSectionParent == default)
        {
            master.BusSectionParent = netToChange.BusSectionParent;
        }
        // The master's derived fields are recomputed once, after all additions.
        master.SetCalculatedFields();
    }

    /// <summary>
    /// Each hidden net is compared with each traced net. On a match, its items move into the traced
    /// net, the emptied hidden net goes to the sheet's SavedHiddenNets, and its slot is nulled.
    /// Hidden nets that matched nothing are then added to GraphicalNets whole, each with a
    /// violation, and hiddenNets ends empty.
    /// </summary>
    public void AddHiddenNetsToGraphicalNets()
    {
        for (int i = 0, iEnd = hiddenNets.Count; i < iEnd; i++)
        {
            var hiddenNet = (Net)hiddenNets[i];
            for (int j = 0, jEnd = GraphicalNets.Count; j < jEnd; j++)
            {
                Net net = (Net)GraphicalNets[j];
                // A match needs a traced net item, other than a harness entry or a port, whose ID
                // equals the hidden net's name ignoring case.
                if (HiddenNetMatchesNet(hiddenNet, net))
                {
                    CreateViolations.CreateViolation_AddingItemsFromHiddenNetToNet(sheet, net);
                    for (int k = 0, kEnd = hiddenNet.NetItems.Count; k < kEnd; k++)
                    {
                        NetItem item = (NetItem)hiddenNet.NetItems[k];
                        net.AddNetItem(item);
                    }
                    // The items now belong to the traced net, so the hidden net's own list is
                    // cleared before it is saved.
                    hiddenNet.NetItems.DeleteAll();
                    sheet.SavedHiddenNets.Add(hiddenNet);
                    // The slot is nulled rather than removed, which keeps i and iEnd valid. Pack
                    // below drops the nulled slots.
                    hiddenNets[i] = default;
                }
            }
        }
        hiddenNets.Pack();
        // After Pack, only hidden nets that matched no traced net are left here.
        for (int i = 0, iEnd = hiddenNets.Count; i < iEnd; i++)
        {
            var net = (Net)hiddenNets[i];
            GraphicalNets.Add(net);
            CreateViolations.CreateViolation_AddingHiddenNet(sheet, net);
        }
        // The remaining hidden nets now live in GraphicalNets, so this list is cleared to drop the
        // duplicate references.
        hiddenNets.DeleteAll();
        hiddenNets.Pack();
    }

    /// <summary>
    /// Returns true on the first qualifying net item whose ID matches. A null net or hidden net
    /// gives false.
    /// </summary>
    private bool HiddenNetMatchesNet(Net hiddenNet, Net net)
    {
        if (hiddenNet != default && net != default)
        {
            for (int i = 0, iEnd = net.NetItems.Count; i < iEnd; i++)
            {
                NetItem item = (NetItem)net.NetItems[i];
                if (item != default)
                {
                    // Harness entries and ports are skipped, so a hidden net never joins a net
                    // through those names.
                    switch (item.ObjectKind)
                    {
                        case RT_Workspace.TWorkspaceObjectId.eIdHarnessEntry:
                        case RT_Workspace.TWorkspaceObjectId.eIdPort:
                            break;
                        default:
                            if (SameText(item.ID, hiddenNet.HiddenNetName))
                            {
                                return true;
                            }
                            break;
                    }
                }
            }
        }
        return false;
    }

    /// <summary>
    /// For each traced net that contains a port, every power object on that net is marked
    /// IsForcedLocal. A single scope-change violation is raised per net, naming the last power
    /// object found and the net's first port.
    /// </summary>
    public void MarkPowerObjectsFromNetsWithPorts()
    {
        ConnectiveList newNetLabels = new ConnectiveList(sheet);
        GraphicalNets.ForEach(item =>
        {
            if (item is not Net net) return;
            Port firstPort = FirstPort(net);
            if (firstPort != default)
            {
                PowerObject locallyScopedPower = default;
                // The loop keeps overwriting locallyScopedPower, so all power objects are marked
                // but only the last one is reported.
                for (int j = 0, jEnd = net.NetItems.Count; j < jEnd; j++)
                {
                    NetItem netItem = (NetItem)net.NetItems[j];
                    if (netItem.ObjectKind == RT_Workspace.TWorkspaceObjectId.eIdPowerObject)
                    {
                        locallyScopedPower = (PowerObject)netItem;
                        locallyScopedPower.IsForcedLocal = true;
                    }
                }
                if (locallyScopedPower != default)
                {
                    CreateViolations.CreateViolation_PowerObjectScopeChange(sheet, net, locallyScopedPower, firstPort);
                }
                newNetLabels.DeleteAll();
                net.NetItems.Pack();
            }
        });
        newNetLabels = null;
    }

    /// <summary>
    /// Returns the first port in net-item order, skipping null entries. It returns null when the
    /// net is null or holds no port.
    /// </summary>
    private Port FirstPort(Net net)
    {
        if (net != default)
        {
            for (int i = 0, iEnd = net.NetItems.Count; i < iEnd; i++)
            {
                NetItem item = (NetItem)net.NetItems[i];
                if (item != default)
                {
                    if (item.ObjectKind == RT_Workspace.TWorkspaceObjectId.eIdPort)
                    {
                        return (Port)item;
                    }
                }
            }
        }
        return default;
    }

    /// <summary>
    /// Sorts a wire into a store by shape. A zero-length wire is not stored and returns null.
    /// (0,0)-(0,50) goes to verticalLines, (0,0)-(50,0) to horizontalLines, and (0,0)-(50,20) to
    /// nonOrthoLines.
    /// </summary>
    public SpatialLine AddLine(TLocation end1, TLocation end2)
    {
        if (end1.X != end2.X || end1.Y != end2.Y)
        {
            if (end1.X == end2.X)
            {
                return verticalLines.AddVerticalLine(end1, end2);
            }
            if (end1.Y == end2.Y)
            {
                return horizontalLines.AddHorizontalLine(end1, end2);
            }
            if (end1.X != end2.X && end1.Y != end2.Y)
            {
                return nonOrthoLines.AddLine(end1, end2); 
            }
        }
        return default;
    }

    public void AddBreakPoint(TLocation location)
    {
        LineBreakPoints.AddBreakPoint(location);
    }

    public void AddNetItem(NetItem netItem)
    {
        netItems.AddNetItem(netItem);
    }

    /// <summary>
    /// A null pin or a blank hidden net name is ignored. Otherwise the pin joins the hidden net for
    /// its name, and that net is created on first use.
    /// </summary>
    public void AddHiddenPin(Pin hiddenPin)
    {
        if (hiddenPin == default) return;
        if (hiddenNetForSeaching == default) return;
        if (string.IsNullOrEmpty(hiddenPin.HiddenNetName)) return;
        // The name is trimmed and upper-cased before searching, so " vcc" and "VCC" produce the
        // same key.
        hiddenNetForSeaching.HiddenNetName = hiddenPin.HiddenNetName.Trim().ToUpper();
        Net net;
        int index = 0;
        if (hiddenNets.Find(hiddenNetForSeaching, ref index))
        {
            net = (Net)hiddenNets[index];
        }
        else
        {
            // No hidden net exists for this name yet, so one is created. It is already stored in
            // hiddenNets when it comes back.
            net = CreateNewHiddenNetFromHiddenPin(hiddenPin);
        }
        // The pin is always added, whether the net was found or just created.
        net.AddNetItem(hiddenPin);
    }

    /// <summary>
    /// The pin's location is also queued as a break point. DoSpatialAnalysis splits wires there,
    /// and PinTouchLineEnd joins pins to wires only at exact line ends.
    /// </summary>
    public void AddNormalPin(Pin pin)
    {
        pins.AddPin(pin);
        AddBreakPoint(pin.Location);
    }

    /// <summary>
    /// Tries vertical, then horizontal, then diagonal wires, and returns at the first hit. When
    /// nothing is hit, the out values are whatever the diagonal search assigned.
    /// </summary>
    public bool IntersectLineAtLocation(TLocation location, out bool isLineSignalHarness, out bool isLineInferredObject, out SpatialLine hitSpatialLine)
    {
        if (verticalLines.IntersectVerticalLineAtLocation(location, out isLineSignalHarness, out isLineInferredObject, out hitSpatialLine))
        {
            return true;
        }
        if (horizontalLines.IntersectHorizontalLineAtLocation(location, out isLineSignalHarness, out isLineInferredObject, out hitSpatialLine))
        {
            return true;
        }
        if (nonOrthoLines.IntersectLineAtLocation(location, out isLineSignalHarness, out isLineInferredObject, out hitSpatialLine))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Pins are checked before net items. The method reports only whether something lies at the
    /// location, not what it is.
    /// </summary>
    public bool IntersectNetItemOrPinAtLocation(TLocation location)
    {
        if (pins.IntersectItemAtLocation(location))
        {
            return true;
        }
        if (netItems.IntersectItemAtLocation(location))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// The new hidden net is seeded with a power object placed at the pin. That object carries the
    /// pin's hidden net name as its ID, the pin's logical part designator as its ParentID, and the
    /// pin's electrical type.
    /// </summary>
    private Net CreateNewHiddenNetFromHiddenPin(Pin hiddenPin)
    {
        if (hiddenPin == default) return default;
        Net net = new Net(sheet);
        if (net != default)
        {
            // The net's name is normalised in the same way as the search key in AddHiddenPin, so
            // later pins with this name find the net.
            net.HiddenNetName = hiddenPin.HiddenNetName.Trim().ToUpper();
            PowerObject newPowerObject = new PowerObject(sheet);
            newPowerObject.Location = hiddenPin.Location;
            newPowerObject.ParentID = hiddenPin.GetState_LogicalPartDesignator();
            // The power object keeps the pin's name exactly as written, untrimmed and in its
            // original case.
            newPowerObject.ID = hiddenPin.HiddenNetName;
            newPowerObject.Electric = hiddenPin.Electric;
            net.AddNetItem(newPowerObject);
            hiddenNets.Add(net);
        }
        return net;
    }

    /// <summary>
    /// An object is visited only when it exists and is not yet Highlighted. This check is what
    /// stops the mutual recursion of the Highlight methods from looping.
    /// </summary>
    private static bool OKToHighlight(Connective p)
    {
        return p != null && !p.Highlighted;
    }

    /// <summary>
    /// Flood-fill step for a pin. The pin is marked and added, then the search recurses into
    /// everything whose position equals the pin's: line ends on any wire, and pins or net items at
    /// the same spot.
    /// </summary>
    private void HighlightPin(Pin pin)
    {
        if (OKToHighlight(pin))
        {
            // The flag is set before any recursion, so a path that leads back to this pin stops at
            // OKToHighlight.
            pin.Highlighted = true;
            netCurrentBeingBuilt.AddNetItem(pin);
            // Diagonal wires have no buckets, so every one is tested against the pin.
            nonOrthoLines.ForEach(item =>
            {
                if (item is not SpatialLine l) return;
                if (OKToHighlight(l))
                {
                    if (PinTouchLineEnd(l, pin))
                    {
                        HighlightNonOrthoLine(l);
                    }
                }
            });
            // A single list reference is reused for each bucket lookup. ArrayFromCoord fills it
            // through ref and returns false when no bucket exists for that coordinate.
            ConnectiveList itemsAtCoord = null;
            if (horizontalLines.ArrayFromCoord(pin.Location.Y, ref itemsAtCoord))
            {
                itemsAtCoord.ForEach(item =>
                {
                    if (item is not SpatialLine l) return;
                    if (OKToHighlight(l))
                    {
                        if (PinTouchLineEnd(l, pin))
                        {
                            HighlightHorizontalLine(l);
                        }
                    }
                });
            }
            if (verticalLines.ArrayFromCoord(pin.Location.X, ref itemsAtCoord))
            {
                itemsAtCoord.ForEach(item =>
                {
                    if (item is not SpatialLine l) return;
                    if (OKToHighlight(l))
                    {
                        if (PinTouchLineEnd(l, pin))
                        {
                            HighlightVerticalLine(l);
                        }
                    }
                });
            }
            // Other pins and net items are looked up in the bucket for the pin's X and then
            // checked for the exact same location.
            if (pins.VerticalArray.ArrayFromCoord(pin.Location.X, ref itemsAtCoord))
            {
                itemsAtCoord.ForEach(item =>
                {
                    if (item is not Pin p) return;
                    if (OKToHighlight(p))
                    {
                        if (PinTouchPin(p, pin))
                        {
                            HighlightPin(p);
                        }
                    }
                });
            }
            if (netItems.VerticalArray.ArrayFromCoord(pin.Location.X, ref itemsAtCoord))
            {
                itemsAtCoord.ForEach(item =>
                {
                    if (item is not NetItem n) return;
                    if (OKToHighlight(n))
                    {
                        if (NameTouchPin(n, pin))
                        {
                            HighlightName(n);
                        }
                    }
                });
            }
        }
    }

    /// <summary>
    /// Flood-fill step for a net item. Net labels may join a wire anywhere along it, within
    /// tolerance, while other kinds join only at line ends. A master harness entry marks the net as
    /// a harness. The item is added to the net only after all recursion, so items reached through
    /// it appear earlier in NetItems.
    /// </summary>
    private void HighlightName(NetItem netItem)
    {
        if (OKToHighlight(netItem))
        {
            netItem.Highlighted = true;
            // Only the harness flag is set here. The item is otherwise traced like any other name.
            if (HarnessNetExpander.IsMasterEntry(netItem))
            {
                netCurrentBeingBuilt.IsHarness = true;
            }
            nonOrthoLines.ForEach(item =>
            {
                if (item is not SpatialLine l) return;
                if (OKToHighlight(l))
                {
                    if (NameOnLine(l, netItem))
                    {
                        HighlightNonOrthoLine(l);
                    }
                }
            });
            ConnectiveList itemsAtCoord = null;
            if (horizontalLines.ArrayFromCoord(netItem.Location.Y, ref itemsAtCoord))
            {
                itemsAtCoord.ForEach(item =>
                {
                    if (item is not SpatialLine l) return;
                    if (OKToHighlight(l))
                    {
                        if (NameOnHorizontalLine(l, netItem))
                        {
                            HighlightHorizontalLine(l);
                        }
                    }
                });
            }
            if (verticalLines.ArrayFromCoord(netItem.Location.X, ref itemsAtCoord))
            {
                itemsAtCoord.ForEach(item =>
                {
                    if (item is not SpatialLine l) return;
                    if (OKToHighlight(l))
                    {
                        if (NameOnVerticalLine(l, netItem))
                        {
                            HighlightVerticalLine(l);
                        }
                    }
                });
            }
            // Pins must share the item's exact location, and the item's X bucket narrows the
            // search.
            if (pins.VerticalArray.ArrayFromCoord(netItem.Location.X, ref itemsAtCoord))
            {
                itemsAtCoord.ForEach(item =>
                {
                    if (item is not Pin p) return;
                    if (OKToHighlight(p))
                    {
                        if (NameTouchPin(netItem, p))
                        {
                            HighlightPin(p);
                        }
                    }
                });
            }
            if (netItems.VerticalArray.ArrayFromCoord(netItem.Location.X, ref itemsAtCoord))
            {
                itemsAtCoord.ForEach(item =>
                {
                    if (item is not NetItem n) return;
                    if (OKToHighlight(n))
                    {
                        if (NameTouchName(n, netItem))
                        {
                            HighlightName(n);
                        }
                    }
                });
            }
            netItem.Highlighted = true;
            // The item is added after its neighbours, which is why a net seeded from a name lists
            // that name last.
            netCurrentBeingBuilt.AddNetItem(netItem);
        }
    }

    /// <summary>
    /// Flood-fill step for a horizontal wire. It joins other horizontal wires on the same Y that
    /// overlap it, vertical and diagonal wires sharing an end, pins at its ends, and net items on
    /// its row that NameOnHorizontalLine accepts. A signal-harness wire marks the whole net as a
    /// harness.
    /// </summary>
    private void HighlightHorizontalLine(SpatialLine line)
    {
        if (OKToHighlight(line))
        {
            line.Highlighted = true;
            netCurrentBeingBuilt.AddLine(line);
            if (line.IsSignalHarness)
            {
                netCurrentBeingBuilt.IsHarness = true;
            }
            nonOrthoLines.ForEach(item =>
            {
                if (item is not SpatialLine l) return;
                if (OKToHighlight(l))
                {
                    if (LineEndsTouch(line, l))
                    {
                        HighlightNonOrthoLine(l);
                    }
                }
            });
            ConnectiveList itemsAtCoord = null;
            // Horizontal neighbours come from the bucket for this wire's Y and need only overlap,
            // not share an end.
            if (horizontalLines.ArrayFromCoord(line.Y1(), ref itemsAtCoord))
            {
                itemsAtCoord.ForEach(item =>
                {
                    if (item is not SpatialLine l) return;
                    if (OKToHighlight(l))
                    {
                        if (HorizontalLinesTouch(line, l))
                        {
                            HighlightHorizontalLine(l);
                        }
                    }
                });
            }
            // Vertical wires are searched in the buckets for both end X values, since a joint can
            // exist only where one of this wire's ends lies.
            if (verticalLines.ArrayFromCoord(line.X1(), ref itemsAtCoord))
            {
                itemsAtCoord.ForEach(item =>
                {
                    if (item is not SpatialLine l) return;
                    if (OKToHighlight(l))
                    {
                        if (LineEndsTouch(line, l))
                        {
                            HighlightVerticalLine(l);
                        }
                    }
                });
            }
            if (verticalLines.ArrayFromCoord(line.X2(), ref itemsAtCoord))
            {
                itemsAtCoord.ForEach(item =>
                {
                    if (item is not SpatialLine l) return;
                    if (OKToHighlight(l))
                    {
                        if (LineEndsTouch(line, l))
                        {
                            HighlightVerticalLine(l);
                        }
                    }
                });
            }
            // Pins and net items come from the buckets for this wire's Y, which is shared by both
            // ends.
            if (pins.HorizontalArray.ArrayFromCoord(line.Y1(), ref itemsAtCoord))
            {
                itemsAtCoord.ForEach(item =>
                {
                    if (item is not Pin p) return;
                    if (OKToHighlight(p))
                    {
                        if (PinTouchLineEnd(line, p))
                        {
                            HighlightPin(p);
                        }
                    }
                });
            }
            if (netItems.HorizontalArray.ArrayFromCoord(line.Y1(), ref itemsAtCoord))
            {
                itemsAtCoord.ForEach(item =>
                {
                    if (item is not NetItem n) return;
                    if (OKToHighlight(n))
                    {
                        if (NameOnHorizontalLine(line, n))
                        {
                            HighlightName(n);
                        }
                    }
                });
            }
        }
    }

    /// <summary>
    /// Flood-fill step for a vertical wire. Horizontal wires are searched at both end Y values and
    /// need a shared end. Vertical wires in the same X bucket need only overlap. Pins and net items
    /// come from the X bucket. A signal-harness wire marks the net as a harness.
    /// </summary>
    private void HighlightVerticalLine(SpatialLine line)
    {
        if (OKToHighlight(line))
        {
            line.Highlighted = true;
            netCurrentBeingBuilt.AddLine(line);
            if (line.IsSignalHarness)
            {
                netCurrentBeingBuilt.IsHarness = true;
            }
            nonOrthoLines.ForEach(item =>
            {
                if (item is not SpatialLine l) return;
                if (OKToHighlight(l))
                {
                    if (LineEndsTouch(line, l))
                    {
                        HighlightNonOrthoLine(l);
                    }
                }
            });
            ConnectiveList itemsAtCoord = null;
            // Both end Y values are searched because a horizontal wire can meet either end of this
            // wire.
            if (horizontalLines.ArrayFromCoord(line.Y1(), ref itemsAtCoord))
            {
                itemsAtCoord.ForEach(item =>
                {
                    if (item is not SpatialLine l) return;
                    if (OKToHighlight(l))
                    {
                        if (LineEndsTouch(line, l))
                        {
                            HighlightHorizontalLine(l);
                        }
                    }
                });
            }
            if (horizontalLines.ArrayFromCoord(line.Y2(), ref itemsAtCoord))
            {
                itemsAtCoord.ForEach(item =>
                {
                    if (item is not SpatialLine l) return;
                    if (OKToHighlight(l))
                    {
                        if (LineEndsTouch(line, l))
                        {
                            HighlightHorizontalLine(l);
                        }
                    }
                });
            }
            // VerticalLinesTouch accepts collinear overlap within tolerance, so stacked vertical
            // segments join even without a shared end.
            if (verticalLines.ArrayFromCoord(line.X1(), ref itemsAtCoord))
            {
                itemsAtCoord.ForEach(item =>
                {
                    if (item is not SpatialLine l) return;
                    if (OKToHighlight(l))
                    {
                        if (VerticalLinesTouch(line, l))
                        {
                            HighlightVerticalLine(l);
                        }
                    }
                });
            }
            if (pins.VerticalArray.ArrayFromCoord(line.X1(), ref itemsAtCoord))
            {
                itemsAtCoord.ForEach(item =>
                {
                    if (item is not Pin p) return;
                    if (OKToHighlight(p))
                    {
                        if (PinTouchLineEnd(line, p))
                        {
                            HighlightPin(p);
                        }
                    }
                });
            }
            if (netItems.VerticalArray.ArrayFromCoord(line.X1(), ref itemsAtCoord))
            {
                itemsAtCoord.ForEach(item =>
                {
                    if (item is not NetItem n) return;
                    if (OKToHighlight(n))
                    {
                        if (NameOnVerticalLine(line, n))
                        {
                            HighlightName(n);
                        }
                    }
                });
            }
        }
    }

    /// <summary>
    /// Flood-fill step for a diagonal wire. Every lookup is done for both ends: other wires must
    /// share an end, and pins must sit on an end. Net items are taken from the X and Y buckets of
    /// both ends and tested with NameOnLine.
    /// </summary>
    private void HighlightNonOrthoLine(SpatialLine line)
    {
        if (OKToHighlight(line))
        {
            line.Highlighted = true;
            netCurrentBeingBuilt.AddLine(line);
            if (line.IsSignalHarness)
            {
                netCurrentBeingBuilt.IsHarness = true;
            }
            // Diagonal wires join each other only through shared ends. Every diagonal wire is
            // checked because they are not bucketed.
            nonOrthoLines.ForEach(item =>
            {
                if (item is not SpatialLine l) return;
                if (OKToHighlight(l))
                {
                    if (LineEndsTouch(line, l))
                    {
                        HighlightNonOrthoLine(l);
                    }
                }
            });
            ConnectiveList itemsAtCoord = null;
            if (horizontalLines.ArrayFromCoord(line.Y1(), ref itemsAtCoord))
            {
                itemsAtCoord.ForEach(item =>
                {
                    if (item is not SpatialLine l) return;
                    if (OKToHighlight(l))
                    {
                        if (LineEndsTouch(line, l))
                        {
                            HighlightHorizontalLine(l);
                        }
                    }
                });
            }
            if (horizontalLines.ArrayFromCoord(line.Y2(), ref itemsAtCoord))
            {
                itemsAtCoord.ForEach(item =>
                {
                    if (item is not SpatialLine l) return;
                    if (OKToHighlight(l))
                    {
                        if (LineEndsTouch(line, l))
                        {
                            HighlightHorizontalLine(l);
                        }
                    }
                });
            }
            if (verticalLines.ArrayFromCoord(line.X1(), ref itemsAtCoord))
            {
                itemsAtCoord.ForEach(item =>
                {
                    if (item is not SpatialLine l) return;
                    if (OKToHighlight(l))
                    {
                        if (LineEndsTouch(line, l))
                        {
                            HighlightVerticalLine(l);
                        }
                    }
                });
            }
            if (verticalLines.ArrayFromCoord(line.X2(), ref itemsAtCoord))
            {
                itemsAtCoord.ForEach(item =>
                {
                    if (item is not SpatialLine l) return;
                    if (OKToHighlight(l))
                    {
                        if (LineEndsTouch(line, l))
                        {
                            HighlightVerticalLine(l);
                        }
                    }
                });
            }
            // Pins are searched in the X buckets of both ends, then checked for an exact end
            // match.
            if (pins.VerticalArray.ArrayFromCoord(line.X1(), ref itemsAtCoord))
            {
                itemsAtCoord.ForEach(item =>
                {
                    if (item is not Pin p) return;
                    if (OKToHighlight(p))
                    {
                        if (PinTouchLineEnd(line, p))
                        {
                            HighlightPin(p);
                        }
                    }
                });
            }
            if (pins.VerticalArray.ArrayFromCoord(line.X2(), ref itemsAtCoord))
            {
                itemsAtCoord.ForEach(item =>
                {
                    if (item is not Pin p) return;
                    if (OKToHighlight(p))
                    {
                        if (PinTouchLineEnd(line, p))
                        {
                            HighlightPin(p);
                        }
                    }
                });
            }
            if (netItems.VerticalArray.ArrayFromCoord(line.X1(), ref itemsAtCoord))
            {
                itemsAtCoord.ForEach(item =>
                {
                    if (item is not NetItem n) return;
                    if (OKToHighlight(n))
                    {
                        if (NameOnLine(line, n))
                        {
                            HighlightName(n);
                        }
                    }
                });
            }
            if (netItems.VerticalArray.ArrayFromCoord(line.X2(), ref itemsAtCoord))
            {
                itemsAtCoord.ForEach(item =>
                {
                    if (item is not NetItem n) return;
                    if (OKToHighlight(n))
                    {
                        if (NameOnLine(line, n))
                        {
                            HighlightName(n);
                        }
                    }
                });
            }
            if (netItems.HorizontalArray.ArrayFromCoord(line.Y1(), ref itemsAtCoord))
            {
                itemsAtCoord.ForEach(item =>
                {
                    if (item is not NetItem n) return;
                    if (OKToHighlight(n))
                    {
                        if (NameOnLine(line, n))
                        {
                            HighlightName(n);
                        }
                    }
                });
            }
            if (netItems.HorizontalArray.ArrayFromCoord(line.Y2(), ref itemsAtCoord))
            {
                itemsAtCoord.ForEach(item =>
                {
                    if (item is not NetItem n) return;
                    if (OKToHighlight(n))
                    {
                        if (NameOnLine(line, n))
                        {
                            HighlightName(n);
                        }
                    }
                });
            }
        }
    }

    /// <summary>
    /// A location is applied to all three stores, whatever the orientation of the wire that lies
    /// there.
    /// </summary>
    private void BreakLineAtLocation(TLocation location)
    {
        verticalLines.BreakVerticalLineAtLocation(location);
        horizontalLines.BreakHorizontalLineAtLocation(location);
        nonOrthoLines.BreakLineAtLocation(location);
    }

    /// <summary>
    /// The test is exact: a pin in the middle of a wire does not touch it unless the wire was
    /// broken at that pin.
    /// </summary>
    public static bool PinTouchLineEnd(SpatialLine line, Pin pin)
    {
        if (SpatialUtils.LocationsEqual(pin.Location, line.End1)) return true;
        if (SpatialUtils.LocationsEqual(pin.Location, line.End2)) return true;
        return false;
    }

    public static bool PinTouchPin(Pin p1, Pin p2)
    {
        return SpatialUtils.LocationsEqual(p1.Location, p2.Location);
    }

    public static bool NameTouchPin(NetItem p1, Pin p2)
    {
        return SpatialUtils.LocationsEqual(p1.Location, p2.Location);
    }

    /// <summary>
    /// For net labels and line-kind items, the item must lie within the tolerance of the line's X,
    /// and its Y must fall within End1.Y - tol to End2.Y + tol. This treats End1 as the lower end.
    /// For a wire at X = 100 from Y = 0 to 200, a label at (100, 150) matches, and a label at (100,
    /// 200 + tol + 1) does not. All other kinds must sit exactly on an end.
    /// </summary>
    public static bool NameOnVerticalLine(SpatialLine line, NetItem netItem)
    {
        switch (netItem.ObjectKind)
        {
            case RT_Workspace.TWorkspaceObjectId.eIdNetLabel:
            case RT_Workspace.TWorkspaceObjectId.eIdSpatialLine:
                // The second clause is an inclusive upper bound, written as "not beyond End2.Y +
                // tol".
                return Abs(line.End1.X - netItem.Location.X) <= cSchInternalTolerance[SpatialUtils.UvSheetUnitSystem] &&
                           (line.End1.Y - cSchInternalTolerance[SpatialUtils.UvSheetUnitSystem] <= netItem.Location.Y &&
                            !(line.End2.Y + cSchInternalTolerance[SpatialUtils.UvSheetUnitSystem] < netItem.Location.Y));
            default:
                return NameTouchLineEnd(line, netItem);
        }
    }

    /// <summary>
    /// The same rule as NameOnVerticalLine, with the axes swapped. Y is compared within tolerance
    /// and X must fall within the line's span, End1.X to End2.X, widened by the tolerance on both
    /// sides.
    /// </summary>
    public static bool NameOnHorizontalLine(SpatialLine line, NetItem netItem)
    {
        switch (netItem.ObjectKind)
        {
            case RT_Workspace.TWorkspaceObjectId.eIdNetLabel:
            case RT_Workspace.TWorkspaceObjectId.eIdSpatialLine:
                return Abs(line.End1.Y - netItem.Location.Y) <= cSchInternalTolerance[SpatialUtils.UvSheetUnitSystem] &&
                           (line.End1.X - cSchInternalTolerance[SpatialUtils.UvSheetUnitSystem] <= netItem.Location.X &&
                            !(line.End2.X + cSchInternalTolerance[SpatialUtils.UvSheetUnitSystem] < netItem.Location.X));
            default:
                return NameTouchLineEnd(line, netItem);
        }
    }

    /// <summary>
    /// Used for diagonal wires. Labels pass when CheckPointOnLine places their location on the
    /// segment within tolerance, and all other kinds need an exact end match.
    /// </summary>
    public static bool NameOnLine(SpatialLine line, NetItem netItem)
    {
        switch (netItem.ObjectKind)
        {
            case RT_Workspace.TWorkspaceObjectId.eIdNetLabel:
            case RT_Workspace.TWorkspaceObjectId.eIdSpatialLine:
                return SpatialUtils.CheckPointOnLine(netItem.Location.X, netItem.Location.Y,
                                                      line.End1.X, line.End1.Y, line.End2.X, line.End2.Y,
                                                      cSchInternalTolerance[SpatialUtils.UvSheetUnitSystem]);
            default:
                return NameTouchLineEnd(line, netItem);
        }
    }

    public static bool NameTouchName(NetItem p1, NetItem p2)
    {
        return SpatialUtils.LocationsEqual(p1.Location, p2.Location);
    }

    /// <summary>
    /// Two horizontal wires touch when their Y values agree within tolerance and their X spans
    /// overlap or meet, with End1 treated as the left end. For example, [0,100] and [100,200]
    /// touch, while [0,100] and [150,200] fail because 150 &gt; 100.
    /// </summary>
    public static bool HorizontalLinesTouch(SpatialLine p1, SpatialLine p2)
    {
        if (Abs(p1.End1.Y - p2.End1.Y) > cSchInternalTolerance[SpatialUtils.UvSheetUnitSystem]) return false;
        if (p1.End1.X > p2.End2.X) return false;
        if (p2.End1.X > p1.End2.X) return false;
        return true;
    }

    /// <summary>
    /// The same overlap test as HorizontalLinesTouch on the other axis, with End1 treated as the
    /// lower end.
    /// </summary>
    public static bool VerticalLinesTouch(SpatialLine p1, SpatialLine p2)
    {
        if (Abs(p1.End1.X - p2.End1.X) > cSchInternalTolerance[SpatialUtils.UvSheetUnitSystem]) return false;
        if (p1.End1.Y > p2.End2.Y) return false;
        if (p2.End1.Y > p1.End2.Y) return false;
        return true;
    }

    /// <summary>
    /// Compares all four pairs of ends, so the direction in which either line was drawn does not
    /// matter.
    /// </summary>
    public static bool LineEndsTouch(SpatialLine p1, SpatialLine p2)
    {
        if (SpatialUtils.LocationsEqual(p1.End1, p2.End1)) return true;
        if (SpatialUtils.LocationsEqual(p1.End1, p2.End2)) return true;
        if (SpatialUtils.LocationsEqual(p1.End2, p2.End1)) return true;
        if (SpatialUtils.LocationsEqual(p1.End2, p2.End2)) return true;
        return false;
    }

    public static bool NameTouchLineEnd(SpatialLine line, NetItem netItem)
    {
        if (SpatialUtils.LocationsEqual(netItem.Location, line.End1)) return true;
        if (SpatialUtils.LocationsEqual(netItem.Location, line.End2)) return true;
        return false;
    }

    /// <summary>
    /// Sections for graphical and hidden nets are added under the base node only when they have
    /// entries.
    /// </summary>
    public override Rt_TreeListAdapter.ITreeNode Export_ToTreeView(Rt_TreeListAdapter.ITree treeView, Rt_TreeListAdapter.ITreeNode treeNode)
    {
        Rt_TreeListAdapter.ITreeNode result = base.Export_ToTreeView(treeView, treeNode);
        if (GraphicalNets.Count > 0)
        {
            GraphicalNets.Export_ToTreeView(treeView, result, 6, "Graphical Nets");
        }
        if (hiddenNets.Count > 0)
        {
            hiddenNets.Export_ToTreeView(treeView, result, 6, "Hidden Nets");
        }
        return result;
    }

    /// <summary>
    /// Both counts are always listed, including when they are zero.
    /// </summary>
    public override void Export_ToListView(Rt_TreeListAdapter.ITree listView)
    {
        base.Export_ToListView(listView);
        BasicUtils.AddListViewParameter(listView, "Graphical Net Count", GraphicalNets.Count.ToString(), string.Empty);
        BasicUtils.AddListViewParameter(listView, "Hidden Net Count", hiddenNets.Count.ToString(), string.Empty);
    }

    /// <summary>
    /// A net with fewer than two items counts as sharing one ID. Otherwise the first item's ID,
    /// upper-cased, is the reference, and later items are compared ignoring case, skipping
    /// line-kind items and empty IDs. For example, VCC, vcc and an empty ID give true, while VCC
    /// and GND give false.
    /// </summary>
    internal static bool AllNetItemsShareId(Net aNet)
    {
        if (aNet.NetItems.Count < 2) return true;
        // The reference ID always comes from the item at index 0, even when that item is of the
        // line kind.
        string id = ((NetItem)aNet.NetItems[0]).ID.ToUpper();
        for (int i = 1, iEnd = aNet.NetItems.Count; i < iEnd; i++)
        {
            NetItem nextItem = (NetItem)aNet.NetItems[i];
            if (nextItem.ObjectKind != RT_Workspace.TWorkspaceObjectId.eIdSpatialLine)
            {
                string nextId = nextItem.ID.ToUpper();
                if (!string.IsNullOrEmpty(nextId))
                {
                    if (!string.Equals(nextId, id))
                    {
                        return false;
                    }
                }
            }
        }
        return true;
    }

    /// <summary>
    /// Takes object so that it can be passed straight to ForEach. Items that are not power objects
    /// are ignored.
    /// </summary>
    internal static void CreateFloatingPowerObjectViolation(object item)
    {
        if (item is not PowerObject p) return;
        CreateViolations.CreateViolation_FloatingPowerObject(p.OwnerDocument, p);
    }
}
