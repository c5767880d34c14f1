/*
 * Models one named signal: it gathers the SignalNodes that share its name and merges their net
 * item IDs into one bus range. It also keeps per-bit driver and target lists, plus driver and
 * target SignalLinks to other signals. Nodes come in through AddNode, which widens the range as
 * each node arrives. AddBitArrays sizes the per-bit lists from the range as it stands when called,
 * so it belongs after the nodes are added. ReportErrors, FullyDriven, HasAnyLoad and the bit
 * accessors index those lists by bit number. The export methods turn links into sorted
 * "target|driver" strings via GetSignalLinkDescriptions and render them as Driven By or Driving
 * lines in a tree, a property list or the debug report.
 */
using TDuplicates = DXP.Types.TDuplicates;
using System;
using Melnotro.Edp.Classes.WorkspaceManager;
using Melnotro.Edp.Interfaces;
using Melnotro.Edp.Interfaces.WorkspaceManager;
using Melnotro.WorkspaceManager.Core;
using DXP;
using Rt_TreeListAdapter;
using WS_Interfaces;
using RT_Workspace;

namespace Melnotro.WorkspaceManager.DataModel;

/// <summary>
/// A signal is the name of the logic that is represented when two or more connection lines share the
/// same name.  Each signal will share the same value at any given time.
/// 
/// The object that the signal represents must be either the Port or a sheet pin.  Because of this,
/// two signal objects get created per signal.  The signalNode object takes care
/// of the actual schematic document object.
/// 
/// This class contains the graph that describes how the signal is connected through the design.
/// </summary>
internal class Signal : SignalObject
{
    // This is an ConnectiveList of BitArrays.  It stores them by bit number and signed index.
    // The DriverBits list runs in Parallel with the TargetBits list.
    public ConnectiveList DriverBits { get; private set; }

    // ConnectiveList of ConnectiveList's. (Very similar to the ConnectiveList of BitArrays)
    public ConnectiveList TargetBits { get; private set; }

    // These two ConnectiveLists contain the signal links.
    public ConnectiveList DriverLinks { get; private set; }

    /// <summary>
    /// Both link lists are walked together by the export methods, which tell a link's direction by
    /// checking TargetSignal() against this signal rather than by which list the link sits in.
    /// </summary>
    public ConnectiveList TargetLinks { get; private set; }

    // This is a list of the SignalNodes that use this signal
    public ConnectiveList Nodes { get; private set; }

    // ConnectiveList of subNets
    public ConnectiveList LinkedSubNets { get; private set; }

    // store the power net (GND, +5V, etc)
    public SignalNode PowerNode { get; set; }

    // this is the first node in the signal's node list.
    public SignalNode PrimaryNode { get; set; }

    /// <summary>
    /// Textual bounds in declaration order, e.g. "7" and "0" for a high-value-first bus; empty
    /// until a node supplies a range.
    /// </summary>
    public string Range1 { get; private set; }

    public string Range2 { get; private set; }

    /// <summary>
    /// Numeric forms of Range1/Range2, -1 when the signal carries no index; UpdateBusIndices keeps
    /// RangeValue1 as the first bound of the BusKind's order.
    /// </summary>
    public int RangeValue1 { get; private set; }

    public int RangeValue2 { get; private set; }

    /// <summary>
    /// Undefined until the first node arrives; UpdateBusIndices uses that state to decide whether
    /// to take a node's range outright or merge it into the current one.
    /// </summary>
    public Rt_Util.TBusKind BusKind { get; private set; }

    /// <summary>
    /// Prefix doubles as the signal's name, since GetName returns it, and may carry a type prefix
    /// such as PortSignal_ that FixSignalStringForDisplay strips for display.
    /// </summary>
    public string Prefix { get; private set; }

    /// <summary>
    /// Starts empty: both range values are -1 and BusKind is undefined, so Width() reports 1 until
    /// a node supplies an index.
    /// </summary>
    public Signal(SignalManager aSignalManager, string aPrefix) :
        base(aSignalManager)
    {
        // Initialize object info stuff
        ObjectKind = TWorkspaceObjectId.eIdSignal;

        // initialize class variables
        Prefix = aPrefix;

        // initialize Lists
        Nodes = new ConnectiveList(Document(), SignalUtils.CompareSignalNodes, TDuplicates.dupIgnore, 10, 50);
        // LinkedSubNets has no comparer; AddLinkedSubNet keeps it free of repeats with its own
        // IndexOf check.
        LinkedSubNets = new ConnectiveList(Document(), 10, 50);
        // The per-bit lists start empty; AddBitArrays fills them with one inner list per bit
        // number.
        DriverBits = new ConnectiveList(Document());
        TargetBits = new ConnectiveList(Document());
        // Links use dupAccept, so entries the comparer treats as equal are all kept, unlike Nodes
        // where dupIgnore drops them.
        DriverLinks = new ConnectiveList(Document(), SignalUtils.CompareSignalLinks, TDuplicates.dupAccept, 10, 50);
        TargetLinks = new ConnectiveList(Document(), SignalUtils.CompareSignalLinks, TDuplicates.dupAccept, 10, 50);

        // initialize rest of class variables
        Range1 = string.Empty;
        Range2 = string.Empty;
        RangeValue1 = -1;
        RangeValue2 = -1;
        BusKind = Rt_Util.TBusKind.eBusKindUndefined;
        PrimaryNode = null;
        PowerNode = null;
    }

    protected override IAdapter DoCreateAdapter()
    {
        return new SignalAdapter(this);
    }

    /// <summary>
    /// Writes a report block for the signal and raises violations per bit for no driver, more than
    /// one driver and no load; loaded bits log their fanout count. The per-bit lists must already
    /// exist, so AddBitArrays has to have run.
    /// </summary>
    public virtual void ReportErrors()
    {
        void ReportDriverErrors(int bit)
        {
            var driverCount = ((ConnectiveList)DriverBits[bit]).Count;
            // A bit with zero drivers returns early, so it is never also reported as multiply
            // driven.
            if (driverCount < 1)
            {
                CreateViolations.CreateViolation_SignalWithNoDriver(Document(), this, bit);
                AddReportLine("    No Driver For Bit[" + bit.ToString().PadLeft(2) + "]");
                return;
            }

            // Example: two entries in DriverBits[3] give one multiple-drivers violation and the
            // line "Multiple Drivers For Bit[ 3] (2)"; PadLeft(2) right-aligns bit numbers below
            // 10.
            if (driverCount > 1)
            {
                CreateViolations.CreateViolation_SignalWithMultipleDrivers(Document(), this, bit);
                AddReportLine("    Multiple Drivers For Bit[" + bit.ToString().PadLeft(2) + "] (" + driverCount + ")");
            }
        }

        void ReportLoadErrors(int bit)
        {
            var targetCount = ((ConnectiveList)TargetBits[bit]).Count;
            if (targetCount < 1)
            {
                AddReportLine("    No Load For Bit[" + bit.ToString().PadLeft(2) + "]");
                CreateViolations.CreateViolation_SignalWithNoLoad(Document(), this, bit);
                return;
            }

            // A loaded bit is not a violation; only its fanout count is logged.
            AddReportLine("    Fanout For Bit[" + bit.ToString().PadLeft(2) + "] " + targetCount);
        }

        AddReportLine("Signal " + GetName() + " : " + GetDeclarationString() + ";");

        // now report any errors
        if (RequiresDriver())
        {
            // An unranged signal keeps both values at -1 and uses slot 0 only, so only bit 0 is
            // checked; a 3..0 signal checks bits 0 to 3.
            if (RangeMin() >= 0 && RangeMax() >= 0)
            {
                for (var index = RangeMin(); index <= RangeMax(); index++)
                {
                    ReportDriverErrors(index);
                }
            }
            else
            {
                ReportDriverErrors(0);
            }
        }

        if (RequiresLoad())
        {
            if (RangeMin() >= 0 && RangeMax() >= 0)
            {
                for (var index = RangeMin(); index <= RangeMax(); index++)
                {
                    ReportLoadErrors(index);
                }
            }
            else
            {
                ReportLoadErrors(0);
            }
        }

        AddReportLine("");
    }

    /// <summary>
    /// Example: a 7..0 signal has width 8 and yields STD_LOGIC_VECTOR(7 &lt;word&gt; 0), where the
    /// middle word is whatever StringOrderTest writes for that bound order; width 1 gives
    /// STD_LOGIC.
    /// </summary>
    public string GetDeclarationString()
    {
        if (Width() > 1)
        {
            string declaration = null;
            SignalUtils.StringOrderTest(Range1, Range2, ref declaration);
            return @"STD_LOGIC_VECTOR(" + Range1 + " " + declaration + " " + Range2 + ")";
        }

        return "STD_LOGIC";
    }

    /// <summary>
    /// Always true here, as is RequiresLoad, so ReportErrors checks drivers and loads on every
    /// signal.
    /// </summary>
    public bool RequiresDriver()
    {
        return true;
    }

    /// <summary>
    /// True only when each bit in RangeMin..RangeMax, or bit 0 for an unranged signal, has at least
    /// one driver entry; multiple drivers still count as driven.
    /// </summary>
    public bool FullyDriven()
    {
        if (RangeMin() < 0)
        {
            if (((ConnectiveList)DriverBits[0]).Count == 0)
                return false;
        }
        else
        {
            for (var index = RangeMin(); index <= RangeMax(); index++)
            {
                if (((ConnectiveList)DriverBits[index]).Count == 0)
                    return false;
            }
        }

        return true;
    }

    /// <summary>
    /// Bound order is ignored: 7..0 and 0..7 both give RangeMax 7 and RangeMin 0; an unranged
    /// signal gives -1.
    /// </summary>
    public int RangeMax()
    {
        return Math.Max(RangeValue1, RangeValue2);
    }

    public int RangeMin()
    {
        return Math.Min(RangeValue1, RangeValue2);
    }

    public bool RequiresLoad()
    {
        return true;
    }

    /// <summary>
    /// Example: 7..0 or 0..7 give |0-7|+1 = 8; if either value is -1, the signal counts as one bit.
    /// </summary>
    public int Width()
    {
        if ((RangeValue1 >= 0) && (RangeValue2 >= 0))
            return Math.Abs(RangeValue2 - RangeValue1) + 1;
        return 1;
    }

    /// <summary>
    /// Creates one driver list and one target list for each bit number from 0 up to RangeMax, so
    /// bits are addressed directly by number. A 7..4 signal gets eight slots, with 0 to 3 left
    /// empty; an unranged signal gets one slot at 0. A second call appends another set after the
    /// first.
    /// </summary>
    public void AddBitArrays()
    {
        for (var index = 0; index <= Math.Max(0, RangeMax()); index++)
        {
            DriverBits.Add(new ConnectiveList(Document(), SignalUtils.CompareByPointer, TDuplicates.dupIgnore, 1, 2));
            TargetBits.Add(new ConnectiveList(Document(), SignalUtils.CompareByPointer, TDuplicates.dupIgnore, 1, 2));
        }
    }

    /// <summary>
    /// True when signal doesn't link to anything
    /// </summary>
    public bool IsRedundent()
    {
        // Drivers are not considered: a signal that has drivers but no targets counts as
        // redundant.
        return !HasAnyLoad();
    }

    /// <summary>
    /// Stops at the first bit in range, or bit 0 when unranged, that has any target entry.
    /// </summary>
    public bool HasAnyLoad()
    {
        if (RangeMin() < 0)
        {
            if (((ConnectiveList)TargetBits[0]).Count > 0)
                return true;
        }
        else
        {
            for (var index = RangeMin(); index <= RangeMax(); index++)
            {
                if (((ConnectiveList)TargetBits[index]).Count > 0)
                    return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Dumps each node with its subnet name, then each driver link and each target link, using each
    /// object's own GetDescription.
    /// </summary>
    public override void Export_ToDebug()
    {
        AddReportLine("Signal " + GetName() + " : " + GetDeclarationString() + ";");

        for (int i = 0, count = Nodes.Count; i < count; i++)
        {
            var signalNode = (SignalNode)Nodes[i];
            AddReportLine("    Node: " + signalNode.GetDescription() + " SubNet:" + signalNode.SubNet.GetName());
            signalNode.Export_ToDebug();
        }

        for (int i = 0, count = DriverLinks.Count; i < count; i++)
        {
            var signalLink = (SignalLink)DriverLinks[i];
            AddReportLine("    Driven By: " + signalLink.GetDescription());
        }

        for (int i = 0, count = TargetLinks.Count; i < count; i++)
        {
            var signalLink = (SignalLink)TargetLinks[i];
            AddReportLine("    Driving: " + signalLink.GetDescription());
        }

        AddReportLine("");
    }

    /// <summary>
    /// Adds the subnet only if it is not already in the list.
    /// </summary>
    public void AddLinkedSubNet(SubNet subNet)
    {
        if (LinkedSubNets.IndexOf(subNet) < 0)
        {
            LinkedSubNets.Add(subNet);
        }
    }

    /// <summary>
    /// A repeated add returns before touching the node, so its Signal back-reference and the bus
    /// range are updated only on the first add.
    /// </summary>
    public void AddNode(SignalNode signalNode)
    {
        if (Nodes.IndexOf(signalNode) >= 0) // already part of list
            return;

        Nodes.Add(signalNode);
        signalNode.Signal = this;
        UpdateBusIndices(signalNode.NetItem);
    }

    /// <summary>
    /// Parses the net item ID into a bus name, bound texts and numeric bounds. While BusKind is
    /// undefined, the parsed values are taken over as they are. After that, only items with a bus
    /// name and both bounds present widen the range.
    /// </summary>
    public void UpdateBusIndices(NetItem netItem)
    {
        string bus_name = null, range1 = null, range2 = null;
        int index1 = 0, index2 = 0;
        var busKind = Rt_Util.TBusKind.eBusKindUndefined;
        int rangeValue1 = -1, rangeValue2 = -1;
        BasicUtils.AnalyseBusString(netItem.ID, ref bus_name, ref index1, ref index2, ref busKind, ref range1, ref range2, ref rangeValue1, ref rangeValue2);

        if (BusKind == Rt_Util.TBusKind.eBusKindUndefined)
        {
            BusKind = busKind;
            Range1 = range1;
            Range2 = range2;
            RangeValue1 = rangeValue1;
            RangeValue2 = rangeValue2;
            return;
        }

        if (string.IsNullOrEmpty(bus_name))
        {
            return;
        }

        // if the signal doesn't have an index.
        if (rangeValue1 < 0)
        {
            return;
        }

        if (rangeValue2 < 0)
        {
            return;
        }

        // Draw from the outside in
        var minValue = RangeValue1 < RangeValue2 ? RangeValue1 : RangeValue2;
        var maxValue = RangeValue1 < RangeValue2 ? RangeValue2 : RangeValue1;

        if (rangeValue1 < minValue)
            minValue = rangeValue1;
        if (rangeValue2 < minValue)
            minValue = rangeValue2;

        if (rangeValue1 > maxValue)
            maxValue = rangeValue1;
        if (rangeValue2 > maxValue)
            maxValue = rangeValue2;

        // The stored order follows the BusKind adopted from the first node; any kind other than
        // low-value-first is stored high bound first.
        if (BusKind == Rt_Util.TBusKind.eBusKindLowValueFirst)
        {
            RangeValue1 = minValue;
            RangeValue2 = maxValue;
            Range1 = RangeValue1.ToString();
            Range2 = RangeValue2.ToString();
        }
        else
        {
            RangeValue1 = maxValue;
            RangeValue2 = minValue;
            Range1 = RangeValue1.ToString();
            Range2 = RangeValue2.ToString();
        }
    }

    /// <summary>
    /// Collects the schematic items for this signal. First come its own nodes' net items, skipping
    /// inferred ones and ones already listed. Then, from each linked subnet, come the nodes whose
    /// name matches this signal's name per StringUtils.SameText, plus every non-inferred line of
    /// that subnet.
    /// </summary>
    public override void AddSubNetItemsToList(ConnectiveList list)
    {
        // add all items in nodelist
        for (int i = 0, count = Nodes.Count; i < count; i++)
        {
            var signalNode = (SignalNode)Nodes[i];
            if (!signalNode.NetItem.IsInferredObject) // give those objects the same selection as the sheetsymbol
            {
                if (list.IndexOf(signalNode.NetItem) < 0)
                {
                    list.Add(signalNode.NetItem);
                }
            }
        }

        // add all connections to linked subnets
        for (int index = 0, count = LinkedSubNets.Count; index < count; index++)
        {
            var subNet = (SubNet)LinkedSubNets[index];

            for (int j = 0, count1 = subNet.Nodes().Count; j < count1; j++)
            {
                var signalNode = (SignalNode)subNet.Nodes()[j];
                if (!signalNode.NetItem.IsInferredObject)
                {
                    // Unlike the first loop, the additions from linked subnets skip the IndexOf
                    // check against the list.
                    if (StringUtils.SameText(signalNode.GetName(), GetName()))
                    {
                        list.Add(signalNode.NetItem);
                    }
                }
            }

            for (int j = 0, count1 = subNet.Lines().Count; j < count1; j++)
            {
                var spatialLine = (SpatialLine)subNet.Lines()[j];
                if (!spatialLine.IsInferredObject)
                {
                    list.Add(spatialLine);
                }
            }
        }
    }

    /// <summary>
    /// DriverBits[bit] may hold SignalNodes or SignalLinks; a link contributes its driver node's
    /// net item, and any other entry type is ignored. bit must fall within the slots AddBitArrays
    /// created.
    /// </summary>
    public void AddDriverNetItemsToList(ConnectiveList list, int bit)
    {
        var sObjectList = (ConnectiveList)DriverBits[bit];
        for (int index = 0, count = sObjectList.Count; index < count; index++)
        {
            switch (sObjectList[index])
            {
                case SignalNode signalNode: // it's on a signalnode
                    list.Add(signalNode.NetItem);
                    break;
                case SignalLink signalLink: // it's on a signalLink
                    list.Add(signalLink.DriverNode.NetItem);
                    break;
            }
        }
    }

    /// <summary>
    /// Example: name D with range 7..0 gives "D(7..0)"; a single-bit signal gives just the name.
    /// </summary>
    public override string GetState_TreeDescriptorString()
    {
        var descriptorString = GetName();
        if (Width() > 1)
            descriptorString += "(" + Range1 + @".." + Range2 + ")";

        return descriptorString;
    }

    public override string GetName()
    {
        return Prefix;
    }

    /// <summary>
    /// Adds a node for this signal under treeNode, then child nodes for each distinct link
    /// assignment and for each entity-port node. Because links is sorted with dupIgnore, identical
    /// assignment strings collapse into one child, and children follow string order rather than
    /// link order.
    /// </summary>
    public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode)
    {
        var links = new TStringList();
        links.Sorted = true;
        links.Duplicates = TDuplicates.dupIgnore;

        var descriptor = GetState_TreeDescriptorString();
        FixSignalStringForDisplay(ref descriptor);
        var signalRoot = BasicUtils.AddTreeNode(treeView, treeNode, descriptor, ImageIndex(), this);

        // Width goes into a second column only when the tree has one.
        if (treeView.GetColumnCount() > 1)
        {
            signalRoot.SetString(1, Width().ToString());
        }

        for (int i = 0, count = DriverLinks.Count; i < count; i++)
        {
            var signalLink = (SignalLink)DriverLinks[i];
            GetSignalLinkDescriptions(signalLink, links);
        }

        for (int i = 0, count = TargetLinks.Count; i < count; i++)
        {
            var signalLink = (SignalLink)TargetLinks[i];
            GetSignalLinkDescriptions(signalLink, links);
        }

        for (int i = 0, count = links.Count; i < count; i++)
        {
            var statement = links[i];
            var signalLink = (SignalLink)links.Objects[i];
            // Each entry was built as target|driver by GetSignalLinkDescriptions, so text before
            // the first bar is the target side and the rest is the driver side.
            var bitPos = statement.IndexOf("|");
            var targetString = statement.Substring(0, bitPos);
            var driverString = statement.Substring(bitPos + 1, statement.Length - (bitPos + 1));

            var imageIndex = 0;
            Signal otherSignal = null;

            // Direction depends on whether this signal is the link's target. otherSignal receives
            // the signal at the far end and is attached to the child node.
            if (signalLink.TargetSignal() == this)
            {
                statement = GetDescriptionString_DrivenBy(targetString, driverString, signalLink, out imageIndex, out otherSignal);
            }
            else
            {
                statement = GetDescriptionString_Driving(targetString, driverString, signalLink, out imageIndex, out otherSignal);
            }

            BasicUtils.AddTreeNode(treeView, signalRoot, statement, imageIndex, otherSignal);
        }

        for (int i = 0, count = Nodes.Count; i < count; i++)
        {
            var signalNode = (SignalNode)Nodes[i];
            var signalNodeDescription = GetSignalNodeDescription(signalNode);

            // GetSignalNodeDescription returns text only for entity-port nodes, so other nodes add
            // no child.
            if (!string.IsNullOrEmpty(signalNodeDescription))
            {
                if (signalNode.IsDriver())
                {
                    signalNodeDescription = "Driven By Node " + signalNodeDescription;
                }
                else
                {
                    signalNodeDescription = "Driving Node " + signalNodeDescription;
                }

                BasicUtils.AddTreeNode(treeView, signalRoot, signalNodeDescription, signalNode.NetItem.ImageIndex(), signalNode.NetItem);
            }
        }

        links = null;

        return signalRoot;
    }

    /// <summary>
    /// Appends this signal's properties after the base ones. It then adds one Driven By Signal or
    /// Driving Signal row per distinct assignment string and one row per entity-port node, built
    /// the same way as the tree children.
    /// </summary>
    public override void Export_ToListView(ITree listView)
    {
        base.Export_ToListView(listView);
        BasicUtils.AddListViewParameter(listView, @"Name", GetName());
        BasicUtils.AddListViewParameter(listView, @"VHDL Declaration", GetDeclarationString());
        BasicUtils.AddListViewParameter(listView, @"Description", GetState_TreeDescriptorString());
        BasicUtils.AddListViewParameter(listView, @"Prefix", Prefix);
        BasicUtils.AddListViewParameter(listView, @"Bus Type", Melnotro.Edp.Interfaces.WorkspaceManager.Consts.cBusKindStrings[BusKind]);
        BasicUtils.AddListViewParameter(listView, @"Range 1", Range1);
        BasicUtils.AddListViewParameter(listView, @"Range 2", Range2);
        BasicUtils.AddListViewParameter(listView, @"Range Value 1", RangeValue1.ToString());
        BasicUtils.AddListViewParameter(listView, @"Range Value 2", RangeValue2.ToString());
        BasicUtils.AddListViewParameter(listView, @"Width", Width().ToString());
        // FullyDriven and HasAnyLoad index the per-bit lists, so AddBitArrays must have run before
        // this is called.
        BasicUtils.AddListViewParameter(listView, @"Fully Driven", FullyDriven().ToString());
        BasicUtils.AddListViewParameter(listView, @"Has Any Load ", HasAnyLoad().ToString());
        BasicUtils.AddListViewParameter(listView, @"Node Count", Nodes.Count.ToString());
        BasicUtils.AddListViewParameter(listView, @"Linked Net Count", LinkedSubNets.Count.ToString());
        BasicUtils.AddListViewParameter(listView, @"Driver Count", DriverLinks.Count.ToString());
        BasicUtils.AddListViewParameter(listView, @"Target Count", TargetLinks.Count.ToString());

        // The supply name row appears only when PowerNode is set.
        if (PowerNode != null)
        {
            BasicUtils.AddListViewParameter(listView, @"Supply Name", PowerNode.GetName());
        }

        var driverList = new TStringList();
        driverList.Sorted = true;
        driverList.Duplicates = TDuplicates.dupIgnore;
        for (var i = 0; i < DriverLinks.Count; i++)
        {
            var signalLink = (SignalLink)DriverLinks[i];
            GetSignalLinkDescriptions(signalLink, driverList);
        }

        for (var i = 0; i < TargetLinks.Count; i++)
        {
            var signalLink = (SignalLink)TargetLinks[i];
            GetSignalLinkDescriptions(signalLink, driverList);
        }

        for (var i = 0; i < driverList.Count; i++)
        {
            var statement = driverList[i];
            var signalLink = (SignalLink)driverList.Objects[i];
            var bitPos = statement.IndexOf("|");
            var targetString = statement.Substring(0, bitPos);
            var driverString = statement.Substring(bitPos + 1, statement.Length - (bitPos + 1));
            var imageIndex = 0;
            Signal otherSignal = null;

            if (signalLink.TargetSignal() == this)
            {
                statement = GetDescriptionString_DrivenBy(targetString, driverString, signalLink, out imageIndex, out otherSignal);
                BasicUtils.AddListViewParameter(listView, @"Driven By Signal ", statement);
            }
            else
            {
                statement = GetDescriptionString_Driving(targetString, driverString, signalLink, out imageIndex, out otherSignal);
                BasicUtils.AddListViewParameter(listView, @"Driving Signal ", statement);
            }
        }

        for (int i = 0, count = Nodes.Count; i < count; i++)
        {
            var signalNode = (SignalNode)Nodes[i];
            var signalNodeDescription = GetSignalNodeDescription(signalNode);

            if (!string.IsNullOrEmpty(signalNodeDescription))
            {
                if (signalNode.IsDriver())
                {
                    BasicUtils.AddListViewParameter(listView, @"Driven By Node ", signalNodeDescription);
                }
                else
                {
                    BasicUtils.AddListViewParameter(listView, @"Driving Node ", signalNodeDescription);
                }
            }
        }

        driverList = null;
    }

    /// <summary>
    /// This method replaces the Signal prefix with a form that is more
    /// descriptive to the user.
    /// </summary>
    private static void FixSignalStringForDisplay(ref string s)
    {
        // Each Substring length equals its prefix length, e.g. "PortSignal_DATA" becomes "DATA".
        // The checks run in sequence on the already shortened text, so "PortSignal_PinSignal_X"
        // reduces to "X", but stacked prefixes in another order are only partly stripped.
        if (s.StartsWith("PortSignal_"))
        {
            s = s.Substring(11, s.Length - 11);
        }

        if (s.StartsWith("PinSignal_"))
        {
            s = s.Substring(10, s.Length - 10);
        }

        if (s.StartsWith("NamedSignal_"))
        {
            s = s.Substring(12, s.Length - 12);
        }

        if (s.StartsWith("PowerSignal_"))
        {
            s = s.Substring(12, s.Length - 12);
        }
    }

    /// <summary>
    /// Generates the string highlighted one end with "|" in between.  The BitPos is
    /// the value of the "|".  The SingalLinks is the string list that gets the
    /// object set to the built in string list.
    /// </summary>
    /// <param name="signalLink">Item we're creating descriptors for.</param>
    /// <param name="statements">Stringlist to add links to.</param>
    public void GetSignalLinkDescriptions(SignalLink signalLink, TStrings statements)
    {
        var targetSignal = signalLink.TargetSignal();
        var driverSignal = signalLink.DriverSignal();
        var driverNode = signalLink.DriverNode;
        var targetNode = signalLink.TargetNode;

        // A link whose driver and target are the same node describes nothing and is skipped.
        if (driverNode == targetNode)
            return;

        var driverBusKind = driverNode.NetItem.BusKind;
        var targetBusKind = targetNode.NetItem.BusKind;

        // Matching bus kinds give one whole-node string pair; it is dropped when both sides print
        // the same text.
        if (targetBusKind == driverBusKind)
        {
            if (GetDriverAssignmentString_ForOneBit(out var targetString, out var driverString, signalLink, targetSignal, driverSignal, targetNode, driverNode))
            {
                statements.AddObject(targetString + "|" + driverString, signalLink);
                return;
            }
        }
        else if (targetBusKind == Rt_Util.TBusKind.eBusKindLowValueFirst && driverBusKind == Rt_Util.TBusKind.eBusKindHighValueFirst)
        {
            // Mixed order is expanded bit by bit over the driver node's width. Example: target
            // 0..7 (low first) with driver 7..0: j=0 pairs target(0) with driver(7), j=1 pairs
            // target(1) with driver(6), and so on up to target(7) with driver(0).
            for (int j = 0, count = driverNode.Width(); j < count; j++)
            {
                // The callee's first out argument is the target text, so driverString1 holds the
                // target side and the stored string is still target|driver.
                if (GetAssignmentString_ForDownToUpBus(signalLink.TargetNodeRangeValue1() + j, signalLink.DriverNodeRangeValue1() - j, out var driverString1, out var targetString1, signalLink, targetSignal, driverSignal))
                {
                    statements.AddObject(driverString1 + "|" + targetString1, signalLink);
                }
            }

            return;
        }
        else if (driverBusKind == Rt_Util.TBusKind.eBusKindLowValueFirst && targetBusKind == Rt_Util.TBusKind.eBusKindHighValueFirst)
        {
            // Reverse mix: target 7..0 with driver 0..7 pairs target(7) with driver(0), target(6)
            // with driver(1), and so on. Any other kind combination, such as one undefined side,
            // adds nothing.
            for (int j = 0, count = driverNode.Width(); j < count; j++)
            {
                if (GetAssignmentString_ForDownToUpBus(signalLink.TargetNodeRangeValue1() - j, signalLink.DriverNodeRangeValue1() + j, out var driverString1, out var targetString1, signalLink, targetSignal, driverSignal))
                {
                    statements.AddObject(driverString1 + "|" + targetString1, signalLink);
                }
            }
        }
    }

    /// <summary>
    /// Builds text for a link that drives this signal, worded by the driver net item's kind, e.g.
    /// "D(3) Driven By Port IN(3)". The image index and otherSignal come from the driver side.
    /// shortForm drops the leading target part, but the calls in this class leave it false.
    /// </summary>
    private static string GetDescriptionString_DrivenBy(string targetString, string driverString, SignalLink signalLink, out int linkImageIndex, out Signal otherSignal, bool shortForm = false)
    {
        var driverNode = signalLink.DriverNode.NetItem;
        otherSignal = signalLink.DriverSignal();
        linkImageIndex = driverNode.ImageIndex();

        var srcSignal = shortForm ? string.Empty : (targetString + " Driven By ");

        switch (driverNode.ObjectKind)
        {
            case TWorkspaceObjectId.eIdPin:
                srcSignal += "Pin " + driverString;
                break;
            case TWorkspaceObjectId.eIdPort:
                srcSignal += "Port " + driverString;
                break;
            case TWorkspaceObjectId.eIdPowerObject:
                srcSignal += "Supply " + driverString;
                break;
            case TWorkspaceObjectId.eIdHarnessEntry:
            case TWorkspaceObjectId.eIdDifferentialPair:
                srcSignal += driverNode.GetState_ObjectKindString() +
                             @" " + driverString;
                break;
            default:
                // Other kinds use the name table indexed by the kind's integer value.
                srcSignal += "Signal " + driverString + " As " + WMBasicTypes.StringsForObjects[(int)driverNode.ObjectKind];
                break;
        }

        return srcSignal;
    }

    /// <summary>
    /// Mirror of GetDescriptionString_DrivenBy, taking the wording, image index and otherSignal
    /// from the target side, e.g. "D(3) Driving Pin X(3)".
    /// </summary>
    private static string GetDescriptionString_Driving(string targetString, string driverString, SignalLink signalLink, out int linkImageIndex, out Signal otherSignal, bool shortForm = false)
    {
        var targetNode = signalLink.TargetNode.NetItem;
        otherSignal = signalLink.TargetSignal();
        linkImageIndex = targetNode.ImageIndex();

        var srcSignal = shortForm ? string.Empty : (driverString + " Driving ");
        switch (targetNode.ObjectKind)
        {
            case TWorkspaceObjectId.eIdPin:
                srcSignal += "Pin " + targetString;
                break;
            case TWorkspaceObjectId.eIdPort:
                srcSignal += "Port " + targetString;
                break;
            case TWorkspaceObjectId.eIdPowerObject:
                srcSignal += "Supply " + targetString;
                break;
            case TWorkspaceObjectId.eIdHarnessEntry:
            case TWorkspaceObjectId.eIdDifferentialPair:
                srcSignal += targetNode.GetState_ObjectKindString() +
                             @" " + targetString;
                break;
            default:
                srcSignal += "Signal " + targetString + " As " + WMBasicTypes.StringsForObjects[(int)targetNode.ObjectKind];
                break;
        }

        return srcSignal;
    }

    /// <summary>
    /// Only entity-port nodes are described, as the item kind name plus its short descriptor; all
    /// others give an empty string, which callers treat as no entry.
    /// </summary>
    public string GetSignalNodeDescription(SignalNode signalNode)
    {
        if (signalNode.ObjectKind == TWorkspaceObjectId.eIdEntityPort)
            return WMBasicTypes.StringsForObjects[(int)signalNode.NetItem.ObjectKind] +
                   @" " + signalNode.NetItem.GetState_ShortDescriptorString();

        return string.Empty;
    }

    /// <summary>
    /// Example: a node of signal "PortSignal_D" with range 3..0 gives "D(3..0)"; a single-bit node
    /// with bus index 2 gives "D(2)"; with neither, just "D". EntityPort nodes use their own name
    /// instead of the signal prefix.
    /// </summary>
    private static string GetAssigmentStringForSignalNode(SignalNode signalNode)
    {
        string GetVectorDeclaration()
        {
            return @"(" + signalNode.Range1() + @".." + signalNode.Range2() + @")";
        }

        var signalString = signalNode.Signal.Prefix;

        if (signalNode is EntityPort)
        {
            signalString = signalNode.GetName();
        }

        if (signalNode.RangeValue1() >= 0 && signalNode.RangeValue2() >= 0)
        {
            signalString += GetVectorDeclaration();
        }
        else
        {
            if (signalNode.BusIndex() >= 0)
            {
                signalString += "(" + signalNode.BusIndex() + ")";
            }
        }


        FixSignalStringForDisplay(ref signalString);

        return signalString;
    }

    /// <summary>
    /// bitNo selects the slot created by AddBitArrays and index selects the entry within it; the
    /// entry is cast to SignalNode.
    /// </summary>
    public SignalNode GetDriverBits(int bitNo, int index)
    {
        return (SignalNode)((ConnectiveList)DriverBits[bitNo])[index];
    }

    public SignalNode GetTargetBits(int bitNo, int index)
    {
        return (SignalNode)((ConnectiveList)TargetBits[bitNo])[index];
    }

    /// <summary>
    /// Returns an empty string when no power node is set.
    /// </summary>
    public string PowerName()
    {
        if (PowerNode != null)
            return PowerNode.GetName();
        return string.Empty;
    }

    /// <summary>
    /// Returns false when both sides print the same text, which tells the caller to add nothing.
    /// </summary>
    private static bool GetDriverAssignmentString_ForOneBit(out string targetString, out string driverString, SignalLink signalLink, Signal targetSignal, Signal driverSignal, SignalNode targetNode, SignalNode driverNode)
    {
        targetString = GetAssigmentStringForSignalNode(targetNode);
        driverString = GetAssigmentStringForSignalNode(driverNode);

        return (!StringUtils.SameText(targetString, driverString));
    }

    /// <summary>
    /// index1 goes on the target prefix and index2 on the driver prefix, both after stripping for
    /// display; returns false when the results match.
    /// </summary>
    private static bool GetAssignmentString_ForDownToUpBus(int index1, int index2, out string targetString, out string driverString, SignalLink signalLink, Signal targetSignal, Signal driverSignal)
    {
        targetString = targetSignal.Prefix;
        driverString = driverSignal.Prefix;

        FixSignalStringForDisplay(ref targetString);
        FixSignalStringForDisplay(ref driverString);

        // calculate indexes
        targetString += "(" + index1 + @")";
        driverString += "(" + index2 + @")";

        return (!StringUtils.SameText(targetString, driverString));
    }
}
