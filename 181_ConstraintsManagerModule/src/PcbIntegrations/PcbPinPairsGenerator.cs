/*
 * Generates PCB pin pairs from chains of constraint nodes. Each node names a component by unique
 * ID, and non-discrete nodes also name a pin. TryGenerate walks the chain depth first: it resolves
 * end nodes to pads on one net and crosses discrete components through
 * GetFurtherNetAndAddPrimitivesFromDiscreteNode, which may fan out into several nets. The walk
 * shares the current net, the source net name, the pad designators and the primitive ID list
 * through locals captured by the nested function. EnumerateAllNets separately maps nodes to the
 * nets they touch.
 */
using System.Collections.Generic;
using System.Linq;
using ConstraintsManager.Contracts.DataModels.ConstraintNodes;
using ConstraintsManager.Contracts.DataModels.PinPairs;
using ConstraintsManager.Module.DataModels.ConstraintNodes;
using ConstraintsManager.Module.DataModels.PinPairs;
using ConstraintsManager.Module.Services;

namespace ConstraintsManager.Module.PcbIntegrations;

public class PcbPinPairsGenerator : BasePinPairsGenerator
{
    private readonly RT_PCB.IPCB_BoardEx pcbBoard;

    public PcbPinPairsGenerator(RT_PCB.IPCB_BoardEx pcbBoard)
    {
        this.pcbBoard = pcbBoard;
    }

    protected override IEnumerable<(IConstraintNodeData, object)> EnumerateAllNets(IEnumerable<IConstraintNodeData> nodes)
    {
        // Nodes whose component is not on the board are skipped. A non-discrete node yields one
        // pair for its pin's net, and a discrete node yields one pair per pad, with a net that may
        // be null.
        foreach (var node in nodes)
        {
            if (!PcbGeneratorsUtils.TryGetComponentByUniqueId(this.pcbBoard, node.ComponentUniqueId, out var matchedComponent))
            {
                continue;
            }

            if (!node.IsDiscreteComponent)
            {
                var pin = PcbGeneratorsUtils.GetPads(matchedComponent).FirstOrDefault(compPad => string.Equals(compPad.GetState_UniqueId(), node.PinUniqueId, System.StringComparison.OrdinalIgnoreCase));
                if (pin == null)
                {
                    continue;
                }

                var net = pin.GetState_Net();
                yield return (node, net);
            }
            else
            {
                var compPads = PcbGeneratorsUtils.GetPads(matchedComponent);
                foreach (var compPad in compPads)
                {
                    yield return (node, compPad?.GetState_Net());
                }
            }
        }
    }

    protected override bool TryGenerate(
        IReadOnlyList<IConstraintNodeData> nodesList,
        IReadOnlyCollection<int> nodesIndicesStack,
        out IReadOnlyList<IConstraintPinPairData>? generatedPinPairs)
    {
        generatedPinPairs = null;
        var generatedPinPairsTemp = new List<IConstraintPinPairData>();
        var sourceNetName = string.Empty;
        var srcPadDesignator = string.Empty;
        var dstPadDesignator = string.Empty;
        var primitivesUniqueIds = new List<string>();
        RT_PCB.IPCB_Net? currentNet = null;

        void GenerateInternal(int processedNodesCount)
        {
            // Processes the indices in reverse enumeration order and skips those already consumed
            // by outer calls. Falling out of the loop means the chain is complete, so one pin pair
            // is recorded.
            foreach (var index in nodesIndicesStack.Reverse().Skip(processedNodesCount))
            {
                var node = nodesList[index];

                if (!PcbGeneratorsUtils.TryGetComponentByUniqueId(this.pcbBoard, node.ComponentUniqueId, out var matchedComponent))
                {
                    return;
                }

                // Nodes whose role is not Between are treated as ends. Only the first and the last
                // node of the chain must resolve to a pad on the current net; any others are
                // passed over without adding IDs.
                if (ConstraintNodeDataExtensions.FromToRoleAsEnum(node) != RT_SchConstraintsManager.TConstraintFromToRole.eConstraintFromTo_Between)
                {
                    if ((processedNodesCount != 0 && processedNodesCount != nodesIndicesStack.Count - 1) ||
                        AddPrimitiveFromNode(matchedComponent, node, primitivesUniqueIds, ref currentNet, ref sourceNetName, ref srcPadDesignator, ref dstPadDesignator))
                    {
                        processedNodesCount++;
                        continue;
                    }

                    // An end node that cannot be resolved abandons this branch without recording a
                    // pair.
                    return;
                }

                // Each net reachable across the discrete component becomes the current net, and
                // the rest of the chain is walked from the next node. Before the next net is
                // produced, the iterator removes every ID this branch added.
                foreach (var furtherNet in GetFurtherNetAndAddPrimitivesFromDiscreteNode(matchedComponent, primitivesUniqueIds, currentNet))
                {
                    currentNet = furtherNet;
                    GenerateInternal(processedNodesCount + 1);
                }

                return;
            }

            // ToList takes a snapshot of the IDs, because the shared list is trimmed again as the
            // walk backtracks.
            generatedPinPairsTemp.Add(
                new ConstraintPinPairData(
                    sourceNetName,
                    srcPadDesignator,
                    dstPadDesignator,
                    primitivesUniqueIds.ToList()));
        }

        GenerateInternal(0);

        generatedPinPairs = generatedPinPairsTemp;
        // Success means at least one complete chain was found; the possibly empty list is assigned
        // either way.
        return generatedPinPairs.Count != 0;
    }

    private static bool AddPrimitiveFromNode(
        RT_PCB.IPCB_Component component,
        IConstraintNodeData node,
        List<string> primitivesUniqueIds,
        ref RT_PCB.IPCB_Net? currentNet,
        ref string sourceNetName,
        ref string srcPadDesignator,
        ref string dstPadDesignator)
    {
        var compPads = PcbGeneratorsUtils.GetPads(component);
        var pin = compPads.FirstOrDefault(compPad => string.Equals(compPad.GetState_UniqueId(), node.PinUniqueId, System.StringComparison.OrdinalIgnoreCase));
        // Fails when the pin is missing or sits on a different net from the one reached so far. On
        // the first end node currentNet is still null, so any net is accepted.
        if (pin == null || (currentNet != null && currentNet != pin.GetState_Net()))
        {
            return false;
        }

        currentNet = pin.GetState_Net();
        if (currentNet == null)
        {
            return false;
        }

        // The designator joins the component's displayed name text with the pad name; for example,
        // U1 and pad 3 give U1-3.
        var padDesignator = component.GetState_Name().GetState_Text() + "-" + pin.GetState_Name();

        // An empty source net name marks the first resolved end, which becomes the source; each
        // later resolved end overwrites the destination.
        if (sourceNetName.Length == 0)
        {
            sourceNetName = currentNet.GetState_Name();
            srcPadDesignator = padDesignator;

            // A From node that starts an empty ID list gets the SOURCE_PIN_PAIR marker placed
            // ahead of its own ID.
            if (ConstraintNodeDataExtensions.FromToRoleAsEnum(node) == RT_SchConstraintsManager.TConstraintFromToRole.eConstraintFromTo_From && primitivesUniqueIds.Count == 0)
            {
                primitivesUniqueIds.Add("SOURCE_PIN_PAIR");
            }
        }
        else
        {
            dstPadDesignator = padDesignator;
        }

        primitivesUniqueIds.Add(component.GetState_UniqueId() + "-" + pin.GetState_Name());
        return true;
    }

    private static IEnumerable<RT_PCB.IPCB_Net> GetFurtherNetAndAddPrimitivesFromDiscreteNode(
        RT_PCB.IPCB_Component component,
        List<string> primitivesUniqueIds,
        RT_PCB.IPCB_Net? currentNet)
    {
        // The starting length lets each branch be cut back once the caller has finished with the
        // net it was given.
        var primitivesUniqueIdsInitCount = primitivesUniqueIds.Count;
        var componentPads = PcbGeneratorsUtils.GetPads(component).ToList();
        foreach (var componentPad in componentPads)
        {
            // Only pads on the net already reached serve as entry points into the component.
            if (currentNet == componentPad.GetState_Net())
            {
                foreach (var pad in PcbGeneratorsUtils.GetFurtherPadsFromDiscreteComponent(componentPad, component, componentPads))
                {
                    var pinNet = pad.GetState_Net();
                    // Skips far pads that are unconnected or that lead back to the same net.
                    if (pinNet == null || currentNet == pinNet)
                    {
                        continue;
                    }

                    // Records the entry pad, the component and the exit pad, in that order, for
                    // this branch only.
                    primitivesUniqueIds.Add(component.GetState_UniqueId() + "-" + componentPad.GetState_Name());
                    primitivesUniqueIds.Add(component.GetState_UniqueId());
                    primitivesUniqueIds.Add(component.GetState_UniqueId() + "-" + pad.GetState_Name());
                    yield return pinNet;
                    // Runs when the caller asks for the next net, after it has walked the branch,
                    // and also removes IDs added deeper in that walk.
                    primitivesUniqueIds.RemoveRange(primitivesUniqueIdsInitCount, primitivesUniqueIds.Count - primitivesUniqueIdsInitCount);
                }
            }
        }
    }
}
