using SIAnalyzer.Contracts.DataModel.Interfaces.Objects;
using SIAnalyzer.Contracts.DataModel.Interfaces.Results;
using SIAnalyzer.Contracts.DataModel.Interfaces.Results.SectionKeys;
using SIAnalyzer.Contracts.Exceptions;
using SIAnalyzer.Engine.Keysight.DataModel;
using SIAnalyzer.Engine.Keysight.SectionKeys;

namespace SIAnalyzer.DataModel.SimulationResultsProcessing;

/// <summary>
/// The solver's result as a graph: its nodes join the sections' terminals (a line's two ends, a
/// coupled section's four, a via's layers, a pin's one). Sections are the graph's edges, pins and
/// vias its end points. Gives the sections between pins and vias, the path between two pins, the
/// delays accumulated from the source pins and the vias that stand for through-hole pads.
/// </summary>
internal class SimulationResultsNodeGraphProcessor2
{
    private readonly ISimulationResult simResult;
    private readonly Dictionary<(ElementType Kind, int Pos, int Term), int> terminalNodes = [];
    private readonly List<(IResultSectionKey Key, int A, int B)> edges = [];
    private readonly Dictionary<int, List<int>> nodeEdges = [];
    private readonly Dictionary<IPinSection, int> pinNodes = [];
    private readonly Dictionary<int, IResultSectionKey> endPoints = [];
    private int nextNode;

    public SimulationResultsNodeGraphProcessor2(ISimulationResult simResult)
    {
        this.simResult = simResult;
        for (var n = 0; n < simResult.Nodes.Count; n++)
        {
            foreach (var c in simResult.Nodes[n].NodeConnections ?? [])
            {
                terminalNodes[(Kind(c.Type), c.Pos, c.TermNum)] = n;
            }
        }
        nextNode = simResult.Nodes.Count;

        AddLines(simResult.LineSections, ElementType.LineSection);
        AddLines(simResult.LineSections2, ElementType.LineSection2);
        for (var i = 0; i < simResult.CoupledLineSections.Count; i++)
        {
            var s = simResult.CoupledLineSections[i];
            AddEdge(new ResultSectionKeyCoupled(s, false, simResult), Node(ElementType.CoupledLineSection, i, 0), Node(ElementType.CoupledLineSection, i, 1));
            AddEdge(new ResultSectionKeyCoupled(s, true, simResult), Node(ElementType.CoupledLineSection, i, 2), Node(ElementType.CoupledLineSection, i, 3));
        }
        AddVias(simResult.ViaSections, ElementType.ViaSection);
        AddVias(simResult.ViaSections2, ElementType.ViaSection2);
        AddPins(simResult.PinSections, ElementType.PinSection);
        AddPins(simResult.PinSections2, ElementType.PinSection2);

        // Sections that close a loop leave the delay along the net without a single path.
        var root = new Dictionary<int, int>();
        int Root(int n) => root.TryGetValue(n, out var r) && r != n ? root[n] = Root(r) : n;
        foreach (var (_, a, b) in edges)
        {
            if (Root(a) == Root(b))
            {
                throw new NetContainsLoopsException(simResult.NetName);
            }
            root[Root(a)] = Root(b);
        }

        // A via that meets a pin at one of its nodes is the through-hole pad's via.
        foreach (var via in simResult.ViaSections.Concat(simResult.ViaSections2))
        {
            var key = new ResultSectionKeyBase(via, simResult);
            var pin = pinNodes.FirstOrDefault(p => ViaNodes(key).Contains(p.Value)).Key;
            if (pin != null)
            {
                ThPadVias[via] = pin;
            }
        }
    }

    public Dictionary<IViaSection, IPinSection> ThPadVias { get; } = [];

    public Dictionary<IPinSection, double> LoadPinsDelays { get; } = [];

    public Dictionary<IPinSection, double> SourcePinsDelays { get; } = [];

    /// <summary>
    /// A pin section for a through-hole pad the solver gave as a via: it stands at the via's first
    /// node, named as the pad.
    /// </summary>
    public IPinSection SetArtificialThPin(IViaSection via, INetPadItemDataModel pad, IPoint point)
    {
        var pin = new PinSection(via.ViaSubSections.First().ViaSubSectionModel.SubSectionBottomLayer,
            pad.Name.Replace('-', '.'), new Point(point.X, point.Y));
        pin.SetIndex(simResult.PinSections.Count + simResult.PinSections2.Count + pinNodes.Count);
        pin.SetIsNegativeLine(via.GetIsNegativeLine());
        var node = ViaNodes(new ResultSectionKeyBase(via, simResult)).First();
        pinNodes[pin] = node;
        endPoints[node] = new ResultSectionKeyBase(pin, simResult);
        ThPadVias[via] = pin;
        return pin;
    }

    /// <summary>
    /// Each run of line sections from a pin or via to the next pin or via: the end points' keys
    /// with the lines' keys between them.
    /// </summary>
    public IEnumerable<List<IResultSectionKey>> GetSectionsBetweenPinsAndVias()
    {
        foreach (var start in endPoints)
        {
            foreach (var e in nodeEdges[start.Key].Where(e => !edges[e].Key.IsVia()))
            {
                foreach (var path in FollowLines(start.Key, e, [start.Value], [e]))
                {
                    yield return path;
                }
            }
        }
    }

    private IEnumerable<List<IResultSectionKey>> FollowLines(int from, int edge, List<IResultSectionKey> path, HashSet<int> used)
    {
        var (key, a, b) = edges[edge];
        var to = a == from ? b : a;
        var next = new List<IResultSectionKey>(path) { key };
        if (endPoints.TryGetValue(to, out var end))
        {
            next.Add(end);
            yield return next;
            yield break;
        }
        foreach (var e in nodeEdges[to].Where(e => !used.Contains(e) && !edges[e].Key.IsVia()))
        {
            foreach (var p in FollowLines(to, e, next, new HashSet<int>(used) { e }))
            {
                yield return p;
            }
        }
    }

    /// <summary>
    /// The sections on the shortest path from the start pin to the end pin, from the end pin back.
    /// </summary>
    public IEnumerable<IResultSectionKey> GetSectionsBetweenPinsReversedOrder(IPinSection startPin, IPinSection endPin)
    {
        var start = pinNodes[startPin];
        var end = pinNodes[endPin];
        var cameBy = new Dictionary<int, int> { [start] = -1 };
        var queue = new Queue<int>();
        queue.Enqueue(start);
        while (queue.Count > 0 && !cameBy.ContainsKey(end))
        {
            var n = queue.Dequeue();
            foreach (var e in nodeEdges[n])
            {
                var other = edges[e].A == n ? edges[e].B : edges[e].A;
                if (!cameBy.ContainsKey(other))
                {
                    cameBy[other] = e;
                    queue.Enqueue(other);
                }
            }
        }
        if (!cameBy.ContainsKey(end))
        {
            yield break;
        }
        yield return new ResultSectionKeyBase(endPin, simResult);
        for (var n = end; cameBy[n] >= 0;)
        {
            var e = edges[cameBy[n]];
            yield return e.Key;
            n = e.A == n ? e.B : e.A;
        }
        yield return new ResultSectionKeyBase(startPin, simResult);
    }

    /// <summary>
    /// The delay from the nearest source pin to each node (the sections' own delays along the way);
    /// each section's start is the delay at its nearer end, reversed when that is its second end.
    /// The other pins reached are the loads.
    /// </summary>
    public void CalculateAccumulatedDelay(IEnumerable<IPinSection> sourcePins, Dictionary<IResultSectionKey, DelayResult> sectionDelays)
    {
        var delayAt = new Dictionary<int, double>();
        var open = new List<int>();
        foreach (var pin in sourcePins.Where(p => pinNodes.ContainsKey(p)))
        {
            delayAt[pinNodes[pin]] = 0;
            open.Add(pinNodes[pin]);
            SourcePinsDelays[pin] = 0;
        }
        while (open.Count > 0)
        {
            var n = open.OrderBy(o => delayAt[o]).First();
            open.Remove(n);
            foreach (var e in nodeEdges[n])
            {
                var other = edges[e].A == n ? edges[e].B : edges[e].A;
                var d = delayAt[n] + (sectionDelays.TryGetValue(edges[e].Key, out var r) ? r.OwnDelaySec : 0);
                if (!delayAt.TryGetValue(other, out var known) || d < known)
                {
                    delayAt[other] = d;
                    open.Add(other);
                }
            }
        }
        foreach (var (key, a, b) in edges)
        {
            if (sectionDelays.TryGetValue(key, out var r) && (delayAt.ContainsKey(a) || delayAt.ContainsKey(b)))
            {
                var atA = delayAt.TryGetValue(a, out var da) ? da : double.MaxValue;
                var atB = delayAt.TryGetValue(b, out var db) ? db : double.MaxValue;
                r.StartDelaySec = Math.Min(atA, atB);
                r.SignalDirectionIsReversed = atB < atA;
            }
        }
        foreach (var pin in pinNodes.Where(p => !SourcePinsDelays.ContainsKey(p.Key) && delayAt.ContainsKey(p.Value)))
        {
            LoadPinsDelays[pin.Key] = delayAt[pin.Value];
        }
    }

    /// <summary>
    /// A pin's delay read from the sections that meet it: the earliest delay at its node; none
    /// when no section with a delay meets it.
    /// </summary>
    public double? GetPinDelayByAdjacentSections(IPinSection pin, Dictionary<IResultSectionKey, DelayResult> sectionDelays)
    {
        if (!pinNodes.TryGetValue(pin, out var node))
        {
            return null;
        }
        double? delay = null;
        foreach (var e in nodeEdges[node])
        {
            if (!sectionDelays.TryGetValue(edges[e].Key, out var r))
            {
                continue;
            }
            var atStart = (edges[e].A == node) != r.SignalDirectionIsReversed;
            var d = atStart ? r.StartDelaySec : r.EndDelaySec;
            delay = delay == null ? d : Math.Min(delay.Value, d);
        }
        return delay;
    }

    // The solver names a terminal's section kind in its own words; they are read as the result's lists.
    private static ElementType Kind(ElementType type) => type switch
    {
        ElementType.Line or ElementType.Plane => ElementType.LineSection,
        ElementType.SMT or ElementType.TH => ElementType.PinSection,
        ElementType.VIA or ElementType.ViaDiscreteLine => ElementType.ViaSection,
        _ => type,
    };

    private int Node(ElementType kind, int pos, int term) =>
        terminalNodes.TryGetValue((kind, pos, term), out var n) ? n : terminalNodes[(kind, pos, term)] = nextNode++;

    private void AddEdge(IResultSectionKey key, int a, int b)
    {
        edges.Add((key, a, b));
        foreach (var n in new[] { a, b })
        {
            if (!nodeEdges.TryGetValue(n, out var list))
            {
                nodeEdges[n] = list = [];
            }
            list.Add(edges.Count - 1);
        }
    }

    private void AddLines(IReadOnlyList<ILineSection> lines, ElementType kind)
    {
        for (var i = 0; i < lines.Count; i++)
        {
            AddEdge(new ResultSectionKeyBase(lines[i], simResult), Node(kind, i, 0), Node(kind, i, 1));
        }
    }

    private void AddVias(IReadOnlyList<IViaSection> vias, ElementType kind)
    {
        for (var i = 0; i < vias.Count; i++)
        {
            for (var j = 0; j < vias[i].ViaSubSections.Count; j++)
            {
                AddEdge(new ResultSectionKeyViaSub(vias[i].ViaSubSections[j], simResult), Node(kind, i, j), Node(kind, i, j + 1));
            }
            for (var j = 0; j <= vias[i].ViaSubSections.Count; j++)
            {
                endPoints[Node(kind, i, j)] = new ResultSectionKeyBase(vias[i], simResult);
            }
        }
    }

    private void AddPins(IReadOnlyList<IPinSection> pins, ElementType kind)
    {
        for (var i = 0; i < pins.Count; i++)
        {
            var node = Node(kind, i, 0);
            pinNodes[pins[i]] = node;
            endPoints[node] = new ResultSectionKeyBase(pins[i], simResult);
            if (!nodeEdges.ContainsKey(node))
            {
                nodeEdges[node] = [];
            }
        }
    }

    private IEnumerable<int> ViaNodes(IResultSectionKey via) =>
        edges.Where(e => e.Key is ResultSectionKeyViaSub v && v.ElementType == via.ElementType && v.ElementIndex == via.ElementIndex)
            .SelectMany(e => new[] { e.A, e.B });
}
