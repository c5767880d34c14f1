// PrimitiveSet.cs

namespace ActiveRoute;

using System.Diagnostics;
using PCB;

/// <summary>
/// Gathers the nets to route on a PCB board from the current selection and the chosen signal
/// layers, filters them, and provides helpers that read or change board objects. The constructor
/// loads the board, records the selected signal layers and the selected routable primitives.
/// Validate then fills the net index, either from explicit names or from those primitives, drops
/// ignored, plane and large nets, attaches layer-restriction rules and bounds, and removes nets
/// that have no usable selected layer. GetRouteBounds reads the bounds that Validate stores, so
/// Validate has to run first. Every board scan goes through Process, and a lazily built unique-id
/// index supports ReplaceNet.
/// </summary>
internal class PrimitiveSet
{
    /// <summary>
    /// HandleIgnoreNets drops a net only when its pin count is above this value, so a net with
    /// exactly 20 pins is kept and one with 21 is dropped.
    /// </summary>
    private const int MaxPinsInNetLimit = 20;

    /// <summary>
    /// Object kinds that BuildPrimitiveIndex maps by unique id for ReplaceNet lookups.
    /// </summary>
    private static readonly TObjectSet IndexFilterObjSet = new()
    {
        TObjectId.ePadObject,
        TObjectId.eConnectionObject,
        TObjectId.eViaObject,
        TObjectId.eNetObject
    };

    /// <summary>
    /// Kinds treated as connections by GetAllConnections and AddNewConnections; AddNetPrim also
    /// uses it with the connect layer to test whether a net owns any such object.
    /// </summary>
    private static readonly TObjectSet ConnectionFilterObjSet = new()
    {
        TObjectId.ePadObject,
        TObjectId.eConnectionObject,
        TObjectId.eTrackObject,
        TObjectId.eViaObject,
        TObjectId.eArcObject,
        TObjectId.eComponentBodyObject
    };

    /// <summary>
    /// Kinds whose rectangles make up a net's bounds in CollectNetData; AddNetPrim adds net objects
    /// to this set when it expands components and polygons.
    /// </summary>
    private static readonly TObjectSet RoutedFilterObjSet = new()
    {
        TObjectId.eConnectionObject,
        TObjectId.eTrackObject,
        TObjectId.eViaObject,
        TObjectId.eArcObject
    };

    /// <summary>
    /// Caller-owned list; messages are only appended and never cleared here.
    /// </summary>
    private readonly List<string> log;

    private readonly NetIndex netIndex;
    /// <summary>
    /// IDs of the signal layers chosen for routing; FillSelectedLayers fills it.
    /// </summary>
    private readonly HashSet<uint> selLayers;
    /// <summary>
    /// Each signal layer in the master stack, mapped to its display string.
    /// </summary>
    private readonly Dictionary<uint, string> layerDict;
    /// <summary>
    /// Selected objects that passed Utils.RouteFilter; AddNewConnections appends to it and
    /// DeleteSelectedTracks removes from it.
    /// </summary>
    private readonly List<IPCB_Primitive> primitives;
    /// <summary>
    /// Stays null until the first ReplaceNet call; once built, it is never refreshed.
    /// </summary>
    private Dictionary<string, IPCB_Primitive>? primsIndex;

    public IPCB_Board Board { get; }

    public List<NetItem> Nets => netIndex.Items;
    /// <summary>
    /// Builds a new dictionary on every access, holding only the selected layers and their names
    /// from layerDict.
    /// </summary>
    public Dictionary<uint, string> Layers => selLayers.Select(id => layerDict.GetEntry(id)).ToDictionary(p => p.Key, p => p.Value);

    /// <summary>
    /// Layers must be filled before primitives; no nets are collected until Validate is called.
    /// </summary>
    public PrimitiveSet(string argPcbDocFileName, List<uint> argLayers, List<string> argLog)
    {
        Board = IPCB_ServerInterfaceHelper.GetPCBBoardByPath(GlobalVars.PCBServer, argPcbDocFileName);
        log = argLog;
        primsIndex = null;
        netIndex = new NetIndex();
        selLayers = [];
        layerDict = [];
        primitives = [];

        // Fill the selected layer stack
        FillSelectedLayers(argLayers);

        // Fill the selected primitives
        FillSelectedPrimitives();
    }

    /// <summary>
    /// Counts matching objects across the whole board on all layers, not only those of the indexed
    /// nets.
    /// </summary>
    public int GetFromToCount()
    {
        return GetAllConnections().Count;
    }

    /// <summary>
    /// Unites the bounds of all indexed nets with the guide tracks, when there are any. A non-empty
    /// result is inflated by a fixed 30000 and then by expansion. If nothing was found, only
    /// expansion is applied.
    /// </summary>
    public CoordRect GetRouteBounds(bool hasRouteGuide, int expansion)
    {
        var routeBounds = new CoordRect();

        Nets.ForEach(item => routeBounds.Union(item.Bounds));

        if (hasRouteGuide)
        {
            var guideLayer = V7_Layer.MechanicalLayer(32767);
            var guideLayerSet = IPCB_LayerSetUtilsHelper.CreateLayerSet(IPCB_ServerInterfaceHelper.LayerSet(GlobalVars.PCBServer));
            guideLayerSet.Include(guideLayer);

            // The callback returns false so the scan visits every track on the guide layer.
            Process(prim =>
            {
                var primBounds = ((CoordRect)IPCB_PrimitiveHelper.BoundingRectangle(prim)).CorrectPoints();
                routeBounds.Union(primBounds);

                return false;
            }, new TObjectSet { TObjectId.eTrackObject }, null, guideLayerSet);
        }

        // The fixed margin is skipped when the rectangle is still empty, so an empty result grows
        // only by expansion.
        if (!routeBounds.IsEmpty())
        {
            routeBounds.Inflate(30000);
        }

        routeBounds.Inflate(expansion);

        return routeBounds;
    }

    /// <summary>
    /// EndModify and PostBatchProcess run in finally, so they match their begin calls even when
    /// action throws.
    /// </summary>
    public void ProcessModifyBoard(bool batch, Action action)
    {
        if (batch)
        {
            GlobalVars.PCBServer.PreBatchProcess();
        }

        Board.BeginModify();
        try
        {
            action();
        }
        finally
        {
            Board.EndModify();
            if (batch)
            {
                GlobalVars.PCBServer.PostBatchProcess();
            }
        }
    }

    /// <summary>
    /// Builds and filters the net index in stages and throws InformationMessageException at any
    /// stage that leaves it empty. Note that HandleIgnoreNets appends plane and large net names to
    /// the caller's ignoredNetNames list.
    /// </summary>
    public void Validate(List<string> netNames, List<string> ignoredNetNames, bool allowTune)
    {
        if (selLayers.Count == 0)
        {
            throw new InformationMessageException("Please select appropriate layer to route.");
        }

        // Names match case-sensitively against board net objects; matched nets are added with
        // hasConnections true and no check.
        if (netNames.Any())
        {
            RetrieveNetsFromNames(netNames);
        }

        // Falls back to the selected primitives when no names were given or none of them matched.
        if (netIndex.Count == 0)
        {
            foreach (var prim in primitives)
            {
                AddNetPrim(prim, allowTune);
            }
        }

        if (netIndex.Count == 0)
        {
            throw new InformationMessageException("Nothing to route, select other nets to route.");
        }

        HandleIgnoreNets(ignoredNetNames);

        if (netIndex.Count == 0)
        {
            throw new InformationMessageException("Plane nets and nets with >20 pins ignored, select other nets to route.");
        }

        CollectNetData();

        // A net is invalid when no routing-layers rule matched it (Layers null) or when its rule
        // shares no layer with the selection.
        var invalidNets = Nets.Where(item => item.Layers == null || !item.Layers.Any(l => selLayers.Contains(l))).ToList();
        // The whole call fails only when every remaining net is invalid; otherwise the invalid
        // nets are logged and removed.
        if (invalidNets.Count == netIndex.Count)
        {
            throw new InformationMessageException("None of the selected layers match the Layer Restriction rules for the selected nets.");
        }

        if (invalidNets.Count > 0)
        {
            log.Add("Net " + string.Join(" ", invalidNets.Select(n => n.Name)) + " are restricted to layers that are not selected for routing.");
        }

        invalidNets.ForEach(item => netIndex.Remove(item.Net));
    }

    /// <summary>
    /// Walks the master stack and records only signal layers; requested IDs that are not signal
    /// layers in the stack are ignored.
    /// </summary>
    private void FillSelectedLayers(ICollection<uint> selectedLayers)
    {
        selLayers.Clear();
        layerDict.Clear();

        var stack = Board.GetState_MasterStack();
        var layerIterator = stack.Iterator();
        layerIterator.SetBeforeFirst();
        while (layerIterator.Next())
        {
            var layerObject = layerIterator.LayerObject();
            var layer = new V7_Layer(layerObject.V7_LayerID());

            if (layer.IsSignalLayer())
            {
                layerDict.Add(layer.ID, V7_Layer.LayerToString(layer, Utils.LayerPartitionToStringInternal, layer.LayerConstantToString));
                if (selectedLayers.Contains(layer.ID))
                {
                    selLayers.Add(layer.ID);
                }
            }
        }

        // When none of the requested IDs matched, the board's current layer is used if it is a
        // signal layer. Otherwise selLayers stays empty and Validate throws.
        if (selLayers.Count == 0)
        {
            var currentLayer = new V7_Layer(Board.GetState_CurrentLayerV7());
            if (currentLayer.IsSignalLayer())
            {
                selLayers.Add(currentLayer.ID);
            }
        }
    }

    /// <summary>
    /// Reads the board's selected object list and keeps only the kinds listed in Utils.RouteFilter.
    /// </summary>
    private void FillSelectedPrimitives()
    {
        var objCount = Board.GetState_SelectecObjectCount();
        for (var i = 0; i < objCount; i++)
        {
            var prim = Board.GetState_SelectecObject(i);
            if (Utils.RouteFilter.Contains(prim.GetState_ObjectID()))
            {
                primitives.Add(prim);
            }
        }
    }

    /// <summary>
    /// Resolves one primitive to its net and indexes it. Components, polygons and differential
    /// pairs leave primNet null, so only their child objects or member nets are added, each through
    /// a recursive call. Connection objects skip the connection check and are indexed with
    /// hasConnections true.
    /// </summary>
    private void AddNetPrim(IPCB_Primitive prim, bool allowTune)
    {
        IPCB_Net? primNet = null;
        AbortWorker.ThrowIfRequested();

        var objId = prim.GetState_ObjectID();
        switch (objId)
        {
            case TObjectId.eConnectionObject:
                primNet = prim.GetState_Net();
                break;
            case TObjectId.eNetObject:
                primNet = prim as IPCB_Net;
                break;
            case TObjectId.eComponentObject:
            case TObjectId.ePolyObject:
                var group = prim as IPCB_Group;
                var filter = new TObjectSet(RoutedFilterObjSet) { TObjectId.eNetObject };
                // Children are taken from the group that match the routed kinds or net objects and
                // lie on the V6 signal layers.
                var objects = group.IterateGroup(filter, PCBConstant.V6SignalLayersSet);
                foreach (var obj in objects)
                {
                    AddNetPrim(obj, allowTune);
                }

                break;
            case TObjectId.eDifferentialPairObject:
                var pair = prim as IPCB_DifferentialPair;
                AddNetPrim(pair.GetState_PositiveNet(), allowTune);
                AddNetPrim(pair.GetState_NegativeNet(), allowTune);
                break;
            default:
                if (prim.GetState_IsElectricalPrim() && prim.GetState_InNet())
                {
                    primNet = prim.GetState_Net();
                }

                break;
        }

        // A net that is already indexed is skipped, which also stops repeat work when many
        // selected objects share one net.
        if (primNet == null || netIndex.Contains(primNet))
        {
            return;
        }

        var hasConnections = true;
        if (objId != TObjectId.eConnectionObject)
        {
            // A net with no connection-kind object on the connect layer is kept only when
            // allowTune is true; it is then indexed with hasConnections false.
            hasConnections = primNet.IterateGroup(ConnectionFilterObjSet, new TV6_LayerSet { TV6_Layer.eConnectLayer }).Any();
            if (!hasConnections && allowTune == false)
            {
                return;
            }
        }

        netIndex.Add(primNet, hasConnections);
    }

    private void RetrieveNetsFromNames(List<string> netNames)
    {
        Func<IPCB_Primitive, bool> function = prim =>
        {
            if (prim is IPCB_Net primNet && netNames.Contains(primNet.GetState_Name()))
            {
                netIndex.Add(primNet, true);
            }

            return false;
        };

        Process(function, new TObjectSet { TObjectId.eNetObject });
    }

    /// <summary>
    /// Returns the upper-cased net name of each split plane on internal planes 1 to 16. A plane
    /// with no net yields an empty string, and the same name can appear more than once.
    /// </summary>
    private IEnumerable<string> InternalPlaneNets()
    {
        var list = new List<string>();

        var layers = new TV6_LayerSet()
        {
            TV6_Layer.eInternalPlane1, TV6_Layer.eInternalPlane2, TV6_Layer.eInternalPlane3, TV6_Layer.eInternalPlane4, TV6_Layer.eInternalPlane5, TV6_Layer.eInternalPlane6, TV6_Layer.eInternalPlane7, TV6_Layer.eInternalPlane8, TV6_Layer.eInternalPlane9, TV6_Layer.eInternalPlane10, TV6_Layer.eInternalPlane11, TV6_Layer.eInternalPlane12, TV6_Layer.eInternalPlane13, TV6_Layer.eInternalPlane14, TV6_Layer.eInternalPlane15, TV6_Layer.eInternalPlane16
        };

        Func<IPCB_Primitive, bool> function = prim =>
        {
            var splitPlane = prim as IPCB_SplitPlane;
            var net = splitPlane.GetState_Net();
            var name = net?.GetState_Name() ?? "";
            name = !string.IsNullOrEmpty(name) ? name.ToUpper() : "";

            list.Add(name);
            return false;
        };

        Process(function, new TObjectSet { TObjectId.eSplitPlaneObject }, layers);

        return list;
    }

    /// <summary>
    /// Logs ignored names that are currently indexed. It then appends plane nets and nets with more
    /// than 20 pins to ignoredNetNames and removes every listed name from the index. For example,
    /// an indexed net "VCC" with 25 pins is appended, logged and removed. Index lookups ignore
    /// case, but ignoredNetNames.Contains is case-sensitive.
    /// </summary>
    private void HandleIgnoreNets(List<string> ignoredNetNames)
    {
        ignoredNetNames.ForEach(name =>
        {
            if (netIndex.Contains(name))
            {
                log.Add("Net " + name + " ignored in scmd template");
            }
        });

        var planeNets = InternalPlaneNets();

        foreach (var netName in planeNets.Where(netName => !string.IsNullOrEmpty(netName) && !ignoredNetNames.Contains(netName)))
        {
            ignoredNetNames.Add(netName);
            if (netIndex.Contains(netName))
            {
                log.Add("Net " + netName + " ignored, plane net");
            }
        }

        // Nets returns a copy of the index values, and nothing is removed until the final step.
        foreach (var item in Nets)
        {
            var pinCount = item.Net.GetState_PinCount();
            if (pinCount <= MaxPinsInNetLimit)
            {
                continue;
            }

            var netName = item.Name.ToUpper();
            if (!ignoredNetNames.Contains(netName))
            {
                ignoredNetNames.Add(netName);
                log.Add("Net " + netName + " ignored, > 20 pins");
            }
        }

        // Remove(string) silently skips names that are not in the index.
        ignoredNetNames.ForEach(netIndex.Remove);
    }

    /// <summary>
    /// For each net, takes the layers of the first matching rule in ascending Priority() order;
    /// with no match, Layers stays null. Bounds become the union of the net's routed objects, and
    /// the iterator is destroyed even if a call throws.
    /// </summary>
    private void CollectNetData()
    {
        var rules = GetRoutingLayerDict();
        foreach (var item in Nets)
        {
            foreach (var pair in rules.OrderBy(pair => pair.Key.Priority()).Where(pair => pair.Key.CheckUnaryScope(item.Net)))
            {
                item.Layers = pair.Value;
                break;
            }

            item.Bounds = new CoordRect();
            var iterator = item.Net.GroupIterator_Create();
            try
            {
                iterator.AddFilter_ObjectSet(RoutedFilterObjSet);
                var prim = iterator.FirstPCBObject();
                while (prim != null)
                {
                    item.Bounds.Union(((CoordRect)IPCB_PrimitiveHelper.BoundingRectangle(prim)).CorrectPoints());
                    prim = iterator.NextPCBObject();
                }
            }
            finally
            {
                item.Net.GroupIterator_Destroy(ref iterator);
            }
        }
    }

    /// <summary>
    /// Maps each DRC-enabled routing-layers rule on the board to the IDs of the master-stack layers
    /// it allows. Disabled rules are left out, so they never restrict a net.
    /// </summary>
    private Dictionary<IPCB_RoutingLayersRule, HashSet<uint>> GetRoutingLayerDict()
    {
        var layers = new List<V7_LayerBase>();
        var stack = Board.GetState_MasterStack();
        var layerIterator = stack.Iterator();
        layerIterator.SetBeforeFirst();

        while (layerIterator.Next())
        {
            var layerObject = layerIterator.LayerObject();
            layers.Add(layerObject.V7_LayerID());
        }

        var rules = new Dictionary<IPCB_RoutingLayersRule, HashSet<uint>>();

        Func<IPCB_Primitive, bool> function = prim =>
        {
            var rule = prim as IPCB_Rule;
            if (rule.GetState_RuleKind() == TRuleKind.eRule_RoutingLayers
                && rule is IPCB_RoutingLayersRule rlrRule && rlrRule.GetState_DRCEnabled())
            {
                var ruleLayers = new HashSet<uint>();
                foreach (var layer in layers.Where(l => rlrRule.GetState_RoutingLayers(l)))
                {
                    ruleLayers.Add(layer.ID);
                }

                rules.Add(rlrRule, ruleLayers);
            }

            return false;
        };

        Process(function, new TObjectSet { TObjectId.eRuleObject });

        return rules;
    }

    /// <summary>
    /// Returns every board object of the connection kinds. Callers keep this as a snapshot before
    /// routing, so AddNewConnections can tell which objects were added afterwards.
    /// </summary>
    public List<IPCB_Primitive> GetAllConnections()
    {
        var connections = new List<IPCB_Primitive>();

        Process(prim =>
        {
            connections.Add(prim);
            return false;
        }, ConnectionFilterObjSet);
        return connections;
    }

    /// <summary>
    /// Removes only tracks held in primitives that are still selected and belong to an indexed net.
    /// ToList takes a snapshot, so removing from primitives inside the loop is allowed.
    /// </summary>
    public void DeleteSelectedTracks()
    {
        Board.BeginModify();
        try
        {
            var selectedTracks = primitives.Where(p => p.GetState_ObjectID() == TObjectId.eTrackObject && p.GetState_Selected()).ToList();

            foreach (var track in selectedTracks)
            {
                var net = track.GetState_Net();
                if (net != null && netIndex.Contains(net))
                {
                    primitives.Remove(track);
                    Board.RemovePCBObject(track);
                }
            }
        }
        finally
        {
            Board.EndModify();
        }
    }

    /// <summary>
    /// Any connection-kind object not found in the earlier snapshot (by List.Contains default
    /// equality) is selected on the board and appended to primitives.
    /// </summary>
    public void AddNewConnections(List<IPCB_Primitive> existingConnections)
    {
        Process(prim =>
        {
            if (!existingConnections.Contains(prim))
            {
                Board.SelectedObjects_Add(prim);
                prim.SetState_Selected(true);
                primitives.Add(prim);
            }

            return false;
        }, ConnectionFilterObjSet);
    }

    /// <summary>
    /// Runs func on each object that passes the filters until func returns true. The V6 layer set
    /// takes precedence over the PCB layer set, and all layers are used when neither is given. The
    /// iterator is destroyed even if func throws.
    /// </summary>
    private void Process(Func<IPCB_Primitive, bool> func, TObjectSet objects, TV6_LayerSet? layersV6 = null, IPCB_LayerSet? layersPcb = null)
    {
        var iterator = Board.BoardIterator_Create();
        try
        {
            iterator.AddFilter_ObjectSet(objects);
            if (layersV6 is not null)
            {
                iterator.AddFilter_LayerSet(layersV6);
            }
            else if (layersPcb is not null)
            {
                iterator.AddFilter_IPCB_LayerSet(layersPcb);
            }
            else
            {
                iterator.AddFilter_AllLayers();
            }

            var abort = false;
            var prim = iterator.FirstPCBObject();
            while (prim != null && (abort == false))
            {
                abort = func(prim);
                prim = iterator.NextPCBObject();
            }
        }
        finally
        {
            Board.BoardIterator_Destroy(ref iterator);
        }
    }

    /// <summary>
    /// Finds the primitive by the pad's unique id and moves it from its current net to the indexed
    /// net whose name matches NewNetName, ignoring case. If that name is not indexed, the primitive
    /// is only taken off its current net. Returns false when the id is not found.
    /// </summary>
    internal bool ReplaceNet(PinSwapPad newPad)
    {
        BuildPrimitiveIndex();

        if (primsIndex!.TryGetValue(newPad.UniqueId, out var prim))
        {
            var currentNet = prim.GetState_Net();
            var newNet = netIndex.Get(newPad.NewNetName);
            prim.BeginModify();

            currentNet?.CancelGroupWarehouseRegistration(prim);
            newNet?.RegisterWithGroupWarehouse(prim);

            prim.EndModify();

            return true;
        }

        return false;
    }

    /// <summary>
    /// Built once per instance; when two objects share a unique id, the first one found is kept.
    /// </summary>
    private void BuildPrimitiveIndex()
    {
        if (primsIndex is not null)
        {
            return;
        }

        primsIndex = [];

        Process(prim =>
        {
            var uniqueId = prim.GetState_UniqueId();
            if (!primsIndex.ContainsKey(uniqueId))
            {
                primsIndex.Add(uniqueId, prim);
            }

            return false;
        }, IndexFilterObjSet);
    }

    /// <summary>
    /// CollectNetData fills Bounds and Layers; before that, Layers is null.
    /// </summary>
    internal class NetItem
    {
        public IPCB_Net Net { get; }
        public string Name { get; }
        public string NameInDsn { get; }
        public bool HasConnections { get; }
        public CoordRect Bounds { get; set; }

        public HashSet<uint>? Layers { get; set; }

        public NetItem(IPCB_Net net, bool hasConnections)
        {
            Net = net;
            Layers = null;
            Name = Net.GetState_Name();
            NameInDsn = Utils.TrimNetName(Name);
            HasConnections = hasConnections;
        }
    }

    /// <summary>
    /// Keeps the net-keyed and name-keyed maps in step. Names are compared ignoring case, so adding
    /// a different net whose name differs only in case makes names.Add throw ArgumentException.
    /// </summary>
    private class NetIndex
    {
        private readonly Dictionary<IPCB_Net, NetItem> items = new();
        private readonly Dictionary<string, IPCB_Net> names = new(StringComparer.OrdinalIgnoreCase);

        public int Count => items.Count;

        /// <summary>
        /// Returns a copy, so callers can remove items while iterating over it.
        /// </summary>
        public List<NetItem> Items => items.Values.ToList();

        public void Add(IPCB_Net net, bool hasConnections)
        {
            if (Contains(net))
            {
                return;
            }

            var item = new NetItem(net, hasConnections);

            items.Add(net, item);
            names.Add(item.Name, net);
        }

        public bool Contains(IPCB_Net net)
        {
            return items.ContainsKey(net);
        }

        public bool Contains(string name)
        {
            return names.ContainsKey(name);
        }

        /// <summary>
        /// Returns null when the name is not indexed.
        /// </summary>
        public IPCB_Net? Get(string name)
        {
            IPCB_Net? net = null;
            names.TryGetValue(name, out net);

            return net;
        }

        /// <summary>
        /// Looks up the stored item so that its name can be removed from the second map too.
        /// </summary>
        public void Remove(IPCB_Net net)
        {
            if (!items.TryGetValue(net, out var item))
            {
                return;
            }

            items.Remove(net);
            names.Remove(item.Name);
        }

        public void Remove(string name)
        {
            if (names.TryGetValue(name, out var net))
            {
                Remove(net);
            }
        }
    }
}
