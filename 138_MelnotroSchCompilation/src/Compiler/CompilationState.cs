using Melnotro.Sch.Base.Collections;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Model;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.SignalCreator.Model;
using Melnotro.Sch.SignalCreator.Project;

namespace Melnotro.Sch.Compilation.Compiler
{
    /// <summary>
    /// What the compile's processors have traced so far, shared by them in their order: the
    /// connection links visited (as the signal creator records them: the link's kind, the link, its
    /// path, bus index, harness entries path and repeat value), the pins reached at each path, the
    /// hidden pins and the alternate parts' hidden pins by net name, and the sub signals found for
    /// a bus link's members.
    /// </summary>
    public class CompilationState
    {
        public HashSet<ObjectInfo> VisitedConnectionLinks { get; } = new HashSet<ObjectInfo>();

        public List<PinInfo> VisitedHiddenPins { get; } = new List<PinInfo>();

        public MultiMap<string, PinInfo> VisitedAlternateHiddenPins { get; } = new MultiMap<string, PinInfo>(StringComparer.OrdinalIgnoreCase);

        public Dictionary<(Layer2Id LinkId, HierarchyPath HierarchyPath, int Index), SignalInfo> BusLinkVisitToSubSignal { get; } =
            new Dictionary<(Layer2Id LinkId, HierarchyPath HierarchyPath, int Index), SignalInfo>();

        private readonly HashSet<(Layer2Id PinId, HierarchyPath HierarchyPath)> visitedPins = new HashSet<(Layer2Id PinId, HierarchyPath HierarchyPath)>();

        /// <summary>
        /// The visit of a link as the signal creator records it: the repeat value is the index in
        /// the path (a repeated net), the bus index the wide signal's index (-1 the bus, -2 the wide
        /// signal, else a member).
        /// </summary>
        public static ObjectInfo CreateConnectionLinkVisit(ConnectionLink link, HierarchyPath hierarchyPath,
            int? wideSignalIndexInHierarchyPath = null, int? busIndexInHierarchyPath = null, HarnessEntriesPath harnessEntriesPath = null)
        {
            return new ObjectInfo(Layer3Id.Empty, GetLinkObjectId(link), link, hierarchyPath, wideSignalIndexInHierarchyPath,
                harnessEntriesPath, busIndexInHierarchyPath);
        }

        public static (Layer2Id LinkId, HierarchyPath HierarchyPath, int Index) CreateBusLinkVisit(Layer2Id linkId, HierarchyPath hierarchyPath, int index)
        {
            return (linkId, hierarchyPath, index);
        }

        /// <summary>
        /// The kinds the signal creator visits links under (a net's link as a wire).
        /// </summary>
        private static Rt_Schematic.TObjectId GetLinkObjectId(ConnectionLink link)
        {
            switch (link.GetConnectionsType())
            {
                case ConnectionType.eBus:
                    return Rt_Schematic.TObjectId.eBus;
                case ConnectionType.eSignalHarness:
                    return Rt_Schematic.TObjectId.eSignalHarness;
                default:
                    return Rt_Schematic.TObjectId.eWire;
            }
        }

        /// <summary>
        /// Records every connection link the signal went through.
        /// </summary>
        public void AddVisitedConnectionLinks(SignalInfo signal)
        {
            if (signal == null)
                return;
            foreach (var objectInfo in signal.Objects)
            {
                if (objectInfo.Value is ConnectionLink)
                    VisitedConnectionLinks.Add(objectInfo);
            }
        }

        public void AddVisitedConnectionLink(ObjectInfo linkObject, ConnectionLink connectionLink, SignalInfo signal)
        {
            VisitedConnectionLinks.Add(linkObject);
        }

        public void AddVisitedPins(IReadOnlyList<(Pin visitedPins, HierarchyPath hierarchyPath)> pins, SignalInfo signal)
        {
            foreach (var (pin, hierarchyPath) in pins)
                visitedPins.Add((pin.Id, hierarchyPath));
        }

        public bool IsVisited(Layer2Id pinId, HierarchyPath hierarchyPath)
        {
            return visitedPins.Contains((pinId, hierarchyPath));
        }
    }
}
