/*
 * Builds an xNet from one named net by following connections through discrete components, judged
 * by designator prefix, to the nets on their other pads. TryGenerate finds the net, collects every
 * reachable net once by case-insensitive name, and checks that enough source or destination
 * components sit on them. It names the xNet after the first qualifying net in
 * AlphaNumericComparator order, then builds pin or component nodes in CollectNodes. The board is
 * fixed at construction and the project properties come from the workspace document for that
 * board's file.
 */
using ConstraintsManager.Contracts.DataModels.ConstraintNodes;
using ConstraintsManager.Contracts.DataModels.XNets;
using ConstraintsManager.Module.DataModels.ConstraintNodes;
using ConstraintsManager.Module.DataModels.XNets;
using ConstraintsManager.Module.Services;
using DesignatorAndIndex;
using PCBInterfaces;
using RT_PCB;
using RT_Workspace;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ConstraintsManager.Module.PcbIntegrations;

public class PcbXNetsGenerator : BaseXNetsGenerator
{
    private readonly IPCB_Board4 pcbBoard;

    public PcbXNetsGenerator(IPCB_Board4 pcbBoard)
    {
        this.pcbBoard = pcbBoard;
    }

    protected override IProjectProperties GetProjectProperties()
    {
        IDocument document = null;

        if (DXP.GlobalVars.Client.GetDXPWorkspace() is IWorkspace workspace)
        {
            // Looks up the workspace document by the board's file name; with no workspace or no
            // matching document, the method returns null.
            document = workspace.DM_GetDocumentFromPath(pcbBoard.GetState_FileName());
        }

        return document?.DM_Project() as IProjectProperties;
    }

    protected override bool TryGenerate(
        string srcNetName,
        IReadOnlyList<string> xNetsDiscretesPrefixes,
        IReadOnlyList<string> xNetsSourceDestinationPrefixes,
        out IConstraintXNetData xNet)
    {
        if (!PcbGeneratorsUtils.TryGetNetByNetName(pcbBoard, srcNetName, out var netFound))
        {
            xNet = null;
            return false;
        }

        // Created lazily inside the callback. Whenever the collection step succeeds, the callback
        // has run at least once, so this is non-null by the time Count is read.
        Dictionary<string /* Key: IPCB_Net.GetState_Name, case-insensitive */, IPCB_Net> collectedNets = null;

        if (!TryCollectNetsToGenerateFrom(
                netFound,
                xNetsDiscretesPrefixes,
                tryCollectNet: net =>
                {
                    var netName = net.GetState_Name();
                    
                    if (collectedNets is null)
                    {
                        collectedNets = new(StringComparer.OrdinalIgnoreCase);
                    }
                    else if (collectedNets.ContainsKey(netName))
                    {
                        // Refusing a name that is already collected stops the recursion there. For
                        // example, with R1 between A and B, walking from B back through R1 to A
                        // ends at A, so the walk does not loop.
                        return false;
                    }

                    collectedNets.Add(netName, net);
                    return true;
                }))
        {
            xNet = null;
            return false;
        }

        // A single net needs at least two distinct source or destination components. Several nets
        // need at least two nets that each hold at least one. Example: nets A with U1 and B with
        // J1, joined by R1, give two qualifying nets, so the xNet is generated. Net A with only U1
        // does not qualify.
        var canGenerate = collectedNets.Count == 1
                              ? CountSourceAndDestinationComponentsInNet(collectedNets.Values.First(), xNetsSourceDestinationPrefixes) >= 2
                              : collectedNets.Values.Count(collectedNet => CountSourceAndDestinationComponentsInNet(collectedNet, xNetsSourceDestinationPrefixes) >= 1) >= 2;

        if (canGenerate)
        {
            // First cannot throw here, because canGenerate guarantees that at least one collected
            // net has a source or destination component.
            var xNetName = collectedNets.OrderBy(collectedNetsEntry => collectedNetsEntry.Key, AlphaNumericComparator)
                                        .First(collectedNetsEntry => CountSourceAndDestinationComponentsInNet(collectedNetsEntry.Value, xNetsSourceDestinationPrefixes) >= 1)
                                        .Key;

            var xNetCollectedNets = collectedNets.Keys.ToList();
            
            // The nets are passed in dictionary order, which is the order they were collected.
            // CollectNodes relies on this order to see which net first met a component.
            var xNetNodes = CollectNodes(collectedNets.Values, xNetsDiscretesPrefixes);

            xNet = new ConstraintXNetData(xNetName, xNetCollectedNets, xNetNodes);
            return true;
        }

        xNet = null;
        return false;
    }

    /// <summary>
    /// Returns false only when the starting net is null or has length disabled. A net refused by
    /// tryCollectNet still returns true, and the recursive results are ignored, so disabled nets
    /// deeper in the walk are simply left out.
    /// </summary>
    private static bool TryCollectNetsToGenerateFrom(
        IPCB_Net net,
        IReadOnlyList<string> xNetsDiscretesPrefixes,
        Func<IPCB_Net, bool> tryCollectNet)
    {
        if (net is null)
        {
            return false;
        }

        if (net is IPCB_Net2 net2 && (net2.GetState_IsDisabledLength() == true))
        {
            return false;
        }

        if (!tryCollectNet(net))
        {
            return true;
        }

        foreach (var pad in PcbGeneratorsUtils.GetPads(net))
        {
            var component = pad.GetState_Component();

            if ((component is not null) && IsDiscreteComponent(component, xNetsDiscretesPrefixes, out var pads))
            {
                // Each pad returned for this discrete component leads to its own net, which is
                // walked recursively with the same callback and therefore shares the same
                // collected set.
                foreach (var furtherNet in PcbGeneratorsUtils.GetFurtherPadsFromDiscreteComponent(pad, component, pads).Select(furtherPad => furtherPad.GetState_Net()))
                {
                    if (furtherNet is not null)
                    {
                        TryCollectNetsToGenerateFrom(furtherNet, xNetsDiscretesPrefixes, tryCollectNet);
                    }
                }
            }
        }

        return true;
    }

    private int CountSourceAndDestinationComponentsInNet(IPCB_Net net, IReadOnlyList<string> xNetsSourceDestinationPrefixes)
    {
        // The set counts each component once, even when several of its pads lie on the same net.
        HashSet<IPCB_Component> set = null;

        foreach (var pad in PcbGeneratorsUtils.GetPads(net))
        {
            var component = pad.GetState_Component();

            if ((component is not null) && IsSourceOrDestinationComponent(component, xNetsSourceDestinationPrefixes))
            {
                if (set is null)
                {
                    set = new() { component };
                }
                else
                {
                    set.Add(component);
                }
            }
        }

        return set?.Count ?? 0;
    }

    private IReadOnlyList<IConstraintNodeData> CollectNodes(IEnumerable<IPCB_Net> xNetNets, IReadOnlyList<string> xNetsDiscretesPrefixes)
    {
        var nodes = new List<IConstraintNodeData>();
        var componentUniqueIdNetNameMap = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        foreach (var xNetNet in xNetNets)
        {
            foreach (var pad in PcbGeneratorsUtils.GetPads(xNetNet))
            {
                var component = pad.GetState_Component();

                if (component is not null)
                {
                    var componentUniqueId = component.GetState_UniqueId();
                    
                    // The map stores the first net on which each component was seen. A second pad
                    // on that same net still gets a pin node.
                    if (componentUniqueIdNetNameMap.TryGetValue(componentUniqueId, out var netName))
                    {
                        // A discrete component met again on a different net has all of its nodes
                        // replaced by one component-level node with an empty pad id. Example: R1
                        // pad 1 on A adds "R1-1", then pad 2 on B removes it and adds "R1". A
                        // third net removes that node and adds "R1" again, so only one node
                        // remains.
                        if (!string.Equals(netName, xNetNet.GetState_Name(), StringComparison.OrdinalIgnoreCase) && IsDiscreteComponent(component, xNetsDiscretesPrefixes, out var _))
                        {
                            nodes.RemoveAll(node => string.Equals(componentUniqueId, node.ComponentUniqueId, StringComparison.OrdinalIgnoreCase));
                            nodes.Add(new ConstraintNodeData(component.GetState_Name().GetState_Text(), true, string.Empty, componentUniqueId));
                            continue;
                        }
                    }
                    else
                    {
                        componentUniqueIdNetNameMap.Add(componentUniqueId, xNetNet.GetState_Name());
                    }

                    // Pin nodes are named by designator, a dash and the pad name, for example
                    // "U1-5". A non-discrete component keeps one pin node per pad across all nets.
                    nodes.Add(new ConstraintNodeData(component.GetState_Name().GetState_Text() + "-" + pad.GetState_Name(), false, pad.GetState_UniqueId(), componentUniqueId));
                }
            }
        }

        return nodes;
    }

    private static bool IsDiscreteComponent(IPCB_Component component, IEnumerable<string> xNetsDiscretesPrefixes, out IReadOnlyList<IPCB_Pad> pads)
    {
        // Only the first element of the split designator is compared with the prefix list, and the
        // comparison ignores case.
        var designatorPrefix = GetDesignatorPrefixAndIndex(component.GetState_Name().GetState_Text())[0];

        if (!xNetsDiscretesPrefixes.Contains(designatorPrefix, StringComparer.OrdinalIgnoreCase))
        {
            pads = null;
            return false;
        }

        pads = PcbGeneratorsUtils.GetPads(component).ToList();
        // A prefix match alone is not enough: the component must have at least two pads to join
        // nets. The pad list is still returned when there are fewer.
        return pads.Count >= 2;
    }

    private static bool IsSourceOrDestinationComponent(IPCB_Component component, IEnumerable<string> xNetsSourceDestinationPrefixes)
    {
        var designatorPrefix = GetDesignatorPrefixAndIndex(component.GetState_Name().GetState_Text())[0];
        return xNetsSourceDestinationPrefixes.Contains(designatorPrefix, StringComparer.OrdinalIgnoreCase);
    }

}
