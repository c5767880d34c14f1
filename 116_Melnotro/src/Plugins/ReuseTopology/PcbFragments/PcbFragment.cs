/*
 * Builds a snapshot of a board region from a set of PCB primitives. It collects the components
 * that have pads and their nets, and splits the nets into local and external by comparing pad
 * counts against components that may match the same schematic sheets. It also gathers the loose
 * primitives, including those inside accordions, and picks a base component. Afterwards,
 * SelectFragment puts the fragment on the board selection, and AnalyzeRoutedAndUnroutedObject
 * sorts the copper into routed and unrouted using pad-to-pad topology edges. Two checks detect
 * existing copper, and an MD5 of the sorted names gives a repeatable identity string.
 */
using Melnotro.Plugins.ReuseTopology.PcbPrimitives;
using Melnotro.ReuseTopology;
using Melnotro.ReuseTopology.TopologyFinder;
using PCB;
using RT_PCB;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using System.Threading;
using TObjectSet = RT_PCB.TObjectSet;

namespace Melnotro.Plugins.ReuseTopology.PcbFragments
{
    public class PcbFragment
    {
        public PcbFragment(PcbContext pcbContext, IEnumerable<IPCB_Primitive> primitives)
        {
            PcbContext = pcbContext;

            // Components without pads are dropped, and the set collapses duplicates by
            // PcbComponent equality.
            var comps = new HashSet<PcbComponent>(primitives.
                Where(x => (x.GetState_ObjectID() == TObjectId.eComponentObject)).
                Cast<IPCB_Component>().
                Select(x => pcbContext.GetComponent(x)).
                Where(x => x.Pads.Count > 0));

            // Pads with no net are skipped, so an unconnected pin adds nothing to Nets.
            Nets = comps.SelectMany(x => x.Pads.Select(x => x.Net)).Where(x => (x != null)).Distinct().ToList();

            var schsPaths = new HashSet<string>();

            // Each distinct schematic path is recorded once, and null or empty paths are ignored.
            foreach (var x in comps.GroupBy(x => x.SchDocPath))
            {
                if (!String.IsNullOrEmpty(x.Key))
                {
                    schsPaths.Add(x.Key);
                }
            }

            TargetSchDocPaths = null;

            // Target paths are kept only when the components name exactly one sheet and
            // GetMaxPossibleTargetBlocks reports the same number of paths. Otherwise
            // TargetSchDocPaths stays null, and that null is what GetComponentsForMatch receives.
            if (schsPaths.Count == 1)
            {
                PcbContext.GetMaxPossibleTargetBlocks(comps, out HashSet<string> extSchsPaths);

                if (extSchsPaths.Count == schsPaths.Count)
                {
                    TargetSchDocPaths = extSchsPaths;
                }
            }

            // Own components plus those PcbContext offers as matches form the reference set for
            // counting each net's pads.
            var unionSchComps = comps.Union(PcbContext.GetComponentsForMatch(comps, TargetSchDocPaths)).ToList();

            LocalNets = new HashSet<PcbNet>();

            foreach (var x in Nets)
            {
                var cnt = x.NonFreePadsCount(unionSchComps);
                var fullcnt = comps.SelectMany(x => x.Pads).Where(p => p.Net == x).Count();

                // A net is local when the reference count equals the fragment's own pad count on
                // it, or exceeds it by one. For example, with 3 own pads on a net, a count of 3 or
                // 4 makes it local, while 5 makes it external.
                if (cnt == fullcnt || cnt == (fullcnt + 1))
                {
                    LocalNets.Add(x);
                }
            }

            Components = comps;
            ExternalNets = new HashSet<PcbNet>(Nets.Except(LocalNets));

            // Loose primitives exclude accordions, components and anything owned by a component,
            // such as pads.
            var prims = new HashSet<IPCB_Primitive>(primitives.
                Where(x => !(x is IPCB_Accordion) && (x.GetState_ObjectID() != TObjectId.eComponentObject) && (x.GetState_Component() == null)));

            // Accordions contribute their children rather than themselves.
            var accPrims = new HashSet<IPCB_Primitive>(primitives.Where(x => (x is IPCB_Accordion)).
                Cast<IPCB_Accordion>().
                SelectMany(x => x.GetPrimitives()));

            NonCompPrims = accPrims.Union(prims).ToList();

            RemovedPrims = new HashSet<IPCB_Primitive>();

            BaseComponent = GetDefaultBaseComponent();
        }

        /// <summary>
        /// Builds a fragment from precomputed sets, with no loose primitives and no target
        /// schematic paths. Nets is the union of local and external nets.
        /// </summary>
        internal PcbFragment(PcbContext pcbContext,
            IEnumerable<PcbComponent> components,
            IEnumerable<PcbNet> localNets,
            IEnumerable<PcbNet> externalNets)
        {
            PcbContext = pcbContext;

            Components = new HashSet<PcbComponent>(components);
            LocalNets = new HashSet<PcbNet>(localNets);
            ExternalNets = new HashSet<PcbNet>(externalNets);
            Nets = LocalNets.Union(ExternalNets).ToList();

            NonCompPrims = new HashSet<IPCB_Primitive>();
            RemovedPrims = new HashSet<IPCB_Primitive>();

            TargetSchDocPaths = null;

            BaseComponent = GetDefaultBaseComponent();
        }

        public PcbContext PcbContext { get; private set; }

        public ICollection<PcbComponent> Components { get; private set; }
        public ICollection<PcbNet> Nets { get; private set; }
        public ICollection<PcbNet> LocalNets { get; private set; }
        public ICollection<PcbNet> ExternalNets { get; private set; }
        private ICollection<PcbNet> NonRealLocalNets { get; set; }
        public ICollection<IPCB_Primitive> NonCompPrims { get; private set; }
        public ICollection<IPCB_Primitive> RemovedPrims { get; private set; }
        /// <summary>
        /// These three stay null until AnalyzeRoutedAndUnroutedObject assigns them. A cancelled run
        /// can leave RoutedPrims set while the later ones stay null.
        /// </summary>
        public ICollection<IPCB_Primitive> RoutedPrims { get; private set; }
        public ICollection<IPCB_Primitive> RoutedPolys { get; private set; }
        public ICollection<IPCB_Primitive> UnroutedPrims { get; private set; }

        public IEnumerable<string> TargetSchDocPaths { get; private set; }

        /// <summary>
        /// Defaults to the component picked by GetDefaultBaseComponent but may be replaced by
        /// callers.
        /// </summary>
        public PcbComponent BaseComponent { get; set; }

        public void SelectFragment()
        {
            var pcbBoard = PcbContext.Board.Primitive;

            // BeginUpdate is paired with EndUpdate in finally, so the board update closes even if
            // adding throws.
            pcbBoard.SelectedObjects_BeginUpdate();

            try
            {
                // Clearing first makes the fragment replace any previous selection instead of
                // extending it.
                pcbBoard.SelectedObjects_Clear();

                foreach (var x in this.Components)
                {
                    pcbBoard.SelectedObjects_Add(x.Primitive);
                }

                var selectedSmartUnions = new HashSet<IPCB_Primitive>();
                var unionManager = pcbBoard as IPCB_BoardUnionManager;

                foreach (var x in NonCompPrims)
                {
                    // A primitive inside a smart union is selected through its union. The set adds
                    // each union once, however many members the fragment holds.
                    var unionObj = unionManager.GetSmartUnionByIndex(x.GetState_UnionIndex());

                    if (unionObj != null)
                    {
                        selectedSmartUnions.Add(unionObj);
                    }
                    else
                    {
                        pcbBoard.SelectedObjects_Add(x);
                    }
                }

                foreach (var x in selectedSmartUnions)
                {
                    pcbBoard.SelectedObjects_Add(x);
                }
            }
            finally
            {
                pcbBoard.SelectedObjects_EndUpdate();
            }
        }

        public void AnalyzeRoutedAndUnroutedObject(CancellationToken cancellationToken)
        {
            // Despite the variable name, this collects the nets touched by loose primitives. It
            // limits the topology graph to nets that already carry fragment copper.
            var routedPrims = new HashSet<PcbNet>(NonCompPrims.Select(x => x.GetState_Net()).Where(x => x != null).Select(x => PcbContext.GetNet(x)));
            var topo = new TopoGraph(Components, routedPrims, null);
            var edges = topo.Nodes.SelectMany(x => x.Edges).Distinct().ToList();

            var allRoutedPrims = new HashSet<IPCB_Primitive>();
            var plannedRoutedPrims = new HashSet<IPCB_Primitive>();

            foreach (var edge in edges)
            {
                if (cancellationToken.IsCancellationRequested)
                {
                    return;
                }

                // The copper between two pads includes a pad only when the path reaches it. Both
                // pads present means a complete connection, and one means a partial route.
                var points = new HashSet<IPCB_Primitive>(edge.SourcePad.Primitive.GetCopperBetweenPads(edge.TargetPad.Primitive));
                bool b1 = points.Contains(edge.SourcePad.Primitive);
                bool b2 = points.Contains(edge.TargetPad.Primitive);

                if (b1 || b2)
                {
                    var isAllPoints = b1 && b2;

                    // points is modified in place, because it is not used again after this.
                    var primsTemp = points;
                    primsTemp.Remove(edge.SourcePad.Primitive);
                    primsTemp.Remove(edge.TargetPad.Primitive);
                    // Intersecting keeps only copper that belongs to this fragment.
                    primsTemp.IntersectWith(NonCompPrims);

                    if (isAllPoints)
                    {
                        allRoutedPrims.UnionWith(primsTemp);
                    }

                    // Every edge touching copper adds to the planned set, so primitives on partial
                    // routes end up here but not in allRoutedPrims.
                    plannedRoutedPrims.UnionWith(primsTemp);
                }
            }

            RoutedPrims = allRoutedPrims;

            var pads = Components.SelectMany(x => x.Pads);
            // A polygon counts as routed when it connects to any pad of the fragment's components.
            var routedPolys = new HashSet<IPCB_Primitive>(NonCompPrims.Where(x => x.GetState_ObjectID() == TObjectId.ePolyObject).Cast<IPCB_Polygon>().
                Where(x => pads.Any(y => x.IsPolyConnectPad(y.Primitive))));

            if (cancellationToken.IsCancellationRequested)
            {
                return;
            }

            RoutedPolys = routedPolys;

            // Unrouted means planned but never on a complete path, plus any loose primitive that
            // is neither fully routed nor a routed polygon.
            var unroutedPrims = new HashSet<IPCB_Primitive>(plannedRoutedPrims.Where(x => !allRoutedPrims.Contains(x)));
            var polyPrims = NonCompPrims.Where(x => !allRoutedPrims.Contains(x) && !routedPolys.Contains(x)).ToList();
            unroutedPrims.UnionWith(polyPrims);

            if (cancellationToken.IsCancellationRequested)
            {
                return;
            }

            // Only primitives that report IsPrimInSelection are kept in the final list.
            UnroutedPrims = unroutedPrims.Where(x => x.IsPrimInSelection()).ToList();
        }


        /// <summary>
        /// Builds the graph over local nets only and stops at the first edge whose copper path
        /// holds anything besides its two pads.
        /// </summary>
        public bool IsLocalNetRoutedDetected()
        {
            var topo = new TopoGraph(Components, LocalNets, null);

            foreach (var x in topo.Nodes.SelectMany(x => x.Edges).Distinct().ToList())
            {
                var points = new HashSet<IPCB_Primitive>(x.SourcePad.Primitive.GetCopperBetweenPads(x.TargetPad.Primitive));

                // Если только SourcePad и TargetPad - то нет трассировки
                if (points.Count > 2)
                {
                    return true;
                }
            }

            return false;
        }


        public bool IsExternalNetConnectedCopperDetected()
        {
            // Only pads on external nets are examined.
            var pads = Components.SelectMany(x => x.Pads).Where(x => ExternalNets.Contains(x.Net)).ToList();

            // The touch search is limited to arcs, tracks, fills and regions on signal layers and
            // the multi-layer.
            var primsFilter = new HashSet<TObjectId>() { TObjectId.eArcObject, TObjectId.eTrackObject, TObjectId.eFillObject, TObjectId.eRegionObject };

            var layerSet = GlobalVars.PCBServer.LayerSet().CreateLayerSet();
            layerSet.IncludeSignalLayers();
            layerSet.Include(TV6_Layer.eMultiLayer);

            foreach (var x in pads)
            {
                var primitives = x.Context.GetTouchedPcbPrimitives(x, layerSet, new TObjectSet(primsFilter.ToArray()));

                if (primitives.Count() > 0)
                {
                    // Touching counts only when the primitive is both free and copper.
                    if (primitives.Any(x => x.Primitive.IsFreePrimitive() && x.Primitive.IsCopperPrim()))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Picks the component with the most pads, breaking ties by larger Area. For example,
        /// between parts with 14 and 8 pads the 14-pad one wins, and it returns null when there are
        /// no components.
        /// </summary>
        private PcbComponent GetDefaultBaseComponent()
        {
            if (this.Components.Any())
            {
                return this.Components.OrderByDescending(component => component.Pads.Count).
                        ThenByDescending(component => component.Area).First();
            }

            return null;
        }

        private string GetMD5HashString(string input)
        {
            using (MD5 md5 = MD5.Create())
            {
                byte[] inputBytes = Encoding.UTF8.GetBytes(input);
                byte[] hashBytes = md5.ComputeHash(inputBytes);

                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < hashBytes.Length; i++)
                {
                    // Each byte becomes two lower-case hex digits, so the 16-byte MD5 yields a
                    // 32-character string.
                    sb.Append(hashBytes[i].ToString("x2"));
                }
                return sb.ToString();
            }
        }

        /// <summary>
        /// Sorting the names makes the hash independent of collection order. For example,
        /// components {R1, C1} and nets {GND} hash the text "C1, R1|GND".
        /// </summary>
        public string GetMD5HashString()
        {
            var compNames = Components.OrderBy(x => x.Name).Select(x => x.Name);
            var compString = String.Join(", ", compNames);

            var netNames = Nets.OrderBy(x => x.Name).Select(x => x.Name);
            var netString = String.Join(", ", netNames);

            return GetMD5HashString(compString + "|" + netString);
        }
    }
}
