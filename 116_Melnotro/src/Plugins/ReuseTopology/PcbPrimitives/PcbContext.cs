/*
 * Wraps a PCB board's native objects in managed wrappers and caches them, so each native board,
 * net, component, pad or other primitive gets one wrapper through these getters. Because of this,
 * other code can compare wrappers by reference and share their lazily loaded data. The constructor
 * first records which schematic document of the focused project's flattened design owns each
 * designator, and then wraps the board. The matching helpers use these wrappers to find candidate
 * target components by compatibility ID and schematic path. They also estimate how many copies of
 * a source block the board could hold.
 */
using System.Collections.Generic;
using System.Linq;
using RT_PCB;
using RT_Workspace;

namespace Melnotro.Plugins.ReuseTopology.PcbPrimitives
{
    public class PcbContext
    {
        private Dictionary<IPCB_Board, PcbBoard> boards = new Dictionary<IPCB_Board, PcbBoard>();
        private Dictionary<IPCB_Net, PcbNet> nets = new Dictionary<IPCB_Net, PcbNet>();
        private Dictionary<IPCB_Component, PcbComponent> components = new Dictionary<IPCB_Component, PcbComponent>();
        private Dictionary<IPCB_Pad, PcbPad> pads = new Dictionary<IPCB_Pad, PcbPad>();
        private Dictionary<IPCB_Primitive, PcbPrimitive> primitives = new Dictionary<IPCB_Primitive, PcbPrimitive>();
        /// <summary>
        /// Maps a physical designator to the full path of the schematic document that owns it. It
        /// stays empty when there is no focused project or flattened document.
        /// </summary>
        private Dictionary<string, string> designatorOwnerMap = new Dictionary<string, string>();

        public PcbContext(IPCB_Board board)
        {
            // The designator map is filled before the board is wrapped, so it is already complete
            // for anything created while the board is built.
            BuildDesignatorToSchDocPath();
            Board = GetBoard(board);
        }

        public PcbBoard Board { get; private set; }

        public PcbBoard GetBoard(IPCB_Board board)
        {
            if (!boards.TryGetValue(board, out var pcbBoard))
            {
                pcbBoard = CreatePcbBoard(board);
                boards.Add(board, pcbBoard);
            }
            return pcbBoard;
        }

        public PcbNet GetNet(IPCB_Net net)
        {
            if (!nets.TryGetValue(net, out var pcbNet))
            {
                pcbNet = CreatePcbNet(net);
                nets.Add(net, pcbNet);
            }
            return pcbNet;
        }

        public PcbComponent GetComponent(IPCB_Component component)
        {
            if (!components.TryGetValue(component, out var pcbComponent))
            {
                pcbComponent = CreatePcbComponent(component);
                components.Add(component, pcbComponent);
            }
            return pcbComponent;
        }

        public PcbPad GetPad(IPCB_Pad pad)
        {
            if (!pads.TryGetValue(pad, out var pcbPad))
            {
                pcbPad = CreatePcbPad(pad);
                pads.Add(pad, pcbPad);
            }
            return pcbPad;
        }

        public PcbPrimitive GetPrimitive(IPCB_Primitive primitive)
        {
            // Pads, nets and components go to their typed caches, so the same wrapper comes back
            // whether it is reached here or through GetPad, GetNet or GetComponent. Any other kind
            // gets a plain PcbPrimitive from the general cache.
            switch (primitive.GetState_ObjectID())
            {
                case TObjectId.ePadObject:
                    return GetPad(primitive as IPCB_Pad);
                case TObjectId.eNetObject:
                    return GetNet(primitive as IPCB_Net);
                case TObjectId.eComponentObject:
                    return GetComponent(primitive as IPCB_Component);
                default:
                    if (!primitives.TryGetValue(primitive, out var pcbPrimitive))
                    {
                        pcbPrimitive = CreatePcbPrimitive(primitive);
                        primitives.Add(primitive, pcbPrimitive);
                    }

                    return pcbPrimitive;
            }
        }

        private PcbBoard CreatePcbBoard(IPCB_Board board)
        {
            return new PcbBoard(this, board);
        }

        private PcbNet CreatePcbNet(IPCB_Net net)
        {
            return new PcbNet(this, net);
        }

        private PcbComponent CreatePcbComponent(IPCB_Component component)
        {
            return new PcbComponent(this, component);
        }

        private PcbPad CreatePcbPad(IPCB_Pad pad)
        {
            return new PcbPad(this, pad);
        }

        private PcbPrimitive CreatePcbPrimitive(IPCB_Primitive primitive)
        {
            return new PcbPrimitive(this, primitive);
        }

        public string GetCompSchDocPath(PcbComponent component)
        {
            // Returns an empty string when the component has no name or its designator is not in
            // the map.
            if (!string.IsNullOrEmpty(component.Name) && designatorOwnerMap.ContainsKey(component.Name))
            {
                return designatorOwnerMap[component.Name];
            }
            return "";
        }

        private void BuildDesignatorToSchDocPath()
        {
            var project = (DXP.GlobalVars.DXPWorkSpace as IWorkspace)?.DM_FocusedProject();
            var document = project?.DM_DocumentFlattened();
            if (document != null)
            {
                int componentCount = document.DM_ComponentCount();
                for (int i = 0; i < componentCount; i++)
                {
                    var component = document.DM_Components(i);
                    string designator = component.DM_PhysicalDesignator();
                    // A later component with the same designator overwrites the earlier entry.
                    if (designator != null)
                    {
                        designatorOwnerMap[designator] = component.DM_OwnerDocumentFullPath();
                    }
                }
            }
        }

        public IEnumerable<PcbComponent> GetComponentsForMatch(IEnumerable<PcbComponent> srcComponents, IEnumerable<string> targetSchDocPaths = null)
        {
            // A board component qualifies when it is not itself a source and shares a
            // compatibility ID with some source. A null or empty path list applies no schematic
            // filter. Example: sources with IDs A and B keep every other board component with ID A
            // or B.
            HashSet<PcbComponent> srcCompsHashSet = new HashSet<PcbComponent>(srcComponents);
            HashSet<string> referencedFootprints = new HashSet<string>(srcCompsHashSet.Select(x => x.CompatibilityId));

            var targetComponents = Board.Components
                .Where(x => !srcCompsHashSet.Contains(x) && referencedFootprints.Contains(x.CompatibilityId));
            if (targetSchDocPaths != null && targetSchDocPaths.Count() > 0)
            {
                HashSet<string> schPaths = new HashSet<string>(targetSchDocPaths);
                targetComponents = targetComponents.Where(x => schPaths.Contains(x.SchDocPath));
            }

            return targetComponents.ToList();
        }

        public int GetMaxPossibleTargetBlocks(IEnumerable<PcbComponent> srcComponents, out HashSet<string> targetSchDocPaths)
        {
            targetSchDocPaths = new HashSet<string>();

            HashSet<PcbComponent> srcCompsHashSet = new HashSet<PcbComponent>(srcComponents);
            var maxPossibleMatch = int.MaxValue;

            var targetComponents = GetComponentsForMatch(srcCompsHashSet);

            // Groups the sources by compatibility ID, smallest group first, and for each group
            // takes the number of whole copies its candidates can fill, keeping the minimum.
            // Example: sources 2×A and 1×B with 5 A and 3 B candidates give B: 3/1 = 3, then A:
            // 5/2 = 2. The result is 2, and targetSchDocPaths holds the A candidates' schematic
            // paths.
            foreach (var group in srcCompsHashSet.GroupBy(x => x.CompatibilityId).OrderBy(x => x.Count()))
            {
                var srcComponentsCount = group.Count();
                var currentGroupComponents = targetComponents.Where(x => group.Key == x.CompatibilityId).ToList();
                var currentMatch = currentGroupComponents.Count / srcComponentsCount;
                // The path set is replaced whenever a new minimum is found. The strict comparison
                // keeps the first group's paths when a later group only ties it.
                if (currentMatch < maxPossibleMatch)
                {
                    maxPossibleMatch = currentMatch;
                    targetSchDocPaths.Clear();
                    targetSchDocPaths.UnionWith(currentGroupComponents.Where(x => !string.IsNullOrEmpty(x.SchDocPath)).Select(x => x.SchDocPath));
                }
                // No copy is possible once any group has too few candidates, so the remaining
                // groups are skipped.
                if (maxPossibleMatch == 0)
                {
                    return 0;
                }
            }
            // With no source components the loop never runs, and int.MaxValue is returned.
            return maxPossibleMatch;
        }

        public IEnumerable<PcbPrimitive> GetTouchedPcbPrimitives(PcbPrimitive primitive, IPCB_LayerSet layerSet, TObjectSet objectSet)
        {
            var resObjs = new List<PcbPrimitive>();
            // The iterator's layer, bounding-box and object-kind filters narrow the candidates,
            // and IsPrimTouch then decides actual contact. The primitive itself is excluded. Hits
            // are wrapped through GetPrimitive so callers get the cached wrappers, and the
            // iterator is disposed after the loop.
            using (var iter = Board.Primitive.GetIterator())
            {
                var box = primitive.Primitive.BoundingRectangle();
                iter.Iterator.AddFilter_IPCB_LayerSet(layerSet);
                iter.Iterator.AddFilter_Area(box.x1, box.y1, box.x2, box.y2);
                iter.Iterator.AddFilter_ObjectSet(objectSet);
                
                foreach (var touchPrim in iter)
                {
                    if (touchPrim != primitive.Primitive && primitive.Primitive.IsPrimTouch(touchPrim))
                    {
                        resObjs.Add(GetPrimitive(touchPrim));
                    }
                }
            }
            return resObjs;
        }
    }
}
