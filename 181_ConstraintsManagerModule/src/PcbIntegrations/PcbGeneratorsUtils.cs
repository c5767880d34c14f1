/*
 * Board lookups used by pin-pair generation: find a net by name or a component by unique ID, list
 * a group's pads, and work out which pads of a discrete component lie across from a given pad. Net
 * and pad scans use native iterators that are destroyed in finally blocks, so each iterator lives
 * for one scan or one enumeration only. GetFurtherPadsFromDiscreteComponent works on a pad list
 * taken from the same component and may read that component's pin-pair parameter to choose how
 * pins pair up.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.Edp.Classes.Contracts;

namespace ConstraintsManager.Module.PcbIntegrations;

public static class PcbGeneratorsUtils
{
    /// <summary>
    /// Filter sets are built once and reused by every iterator created in this class.
    /// </summary>
    private static readonly RT_PCB.TObjectSet NetObjectSet = new(RT_PCB.TObjectId.eNetObject);

    private static readonly RT_PCB.TObjectSet PadObjectSet = new(RT_PCB.TObjectId.ePadObject);

    public static bool TryGetNetByNetName(PCBInterfaces.IPCB_Board4 pcbBoard, string netName, out RT_PCB.IPCB_Net? matchedNet)
    {
        // The native iterator is destroyed in the finally block, including when a match returns
        // early from inside the loop.
        var boardIterator = pcbBoard.BoardIterator_Create();
        try
        {
            boardIterator.AddFilter_ObjectSet(NetObjectSet);
            boardIterator.AddFilter_AllLayers();

            var net = boardIterator.FirstPCBObject() as RT_PCB.IPCB_Net;
            while (net != null)
            {
                // Names match ignoring case, so the first net reached wins if several nets differ
                // only by case.
                if (string.Equals(net.GetState_Name(), netName, System.StringComparison.OrdinalIgnoreCase))
                {
                    matchedNet = net;
                    return true;
                }

                net = boardIterator.NextPCBObject() as RT_PCB.IPCB_Net;
            }
        }
        finally
        {
            pcbBoard.BoardIterator_Destroy(ref boardIterator);
        }

        matchedNet = null;
        return false;
    }

    /// <summary>
    /// Walks the board's full component list by index and compares each footprint's unique ID
    /// ignoring case, returning the first match.
    /// </summary>
    public static bool TryGetComponentByUniqueId(RT_PCB.IPCB_BoardEx pcbBoard, string uniqueId, out RT_PCB.IPCB_Component? matchedComponent)
    {
        var components = pcbBoard.GetState_FullComponents().GetComponents(null);
        var componentsCount = components.GetCount();
        for (var i = 0; i < componentsCount; i++)
        {
            var component = components.GetItem(i).GetFootprint();
            if (string.Equals(component.GetState_UniqueId(), uniqueId, System.StringComparison.OrdinalIgnoreCase))
            {
                matchedComponent = component;
                return true;
            }
        }

        matchedComponent = null;
        return false;
    }

    /// <summary>
    /// Lazy: the group iterator exists only while the sequence is enumerated. It is destroyed when
    /// enumeration ends or the enumerator is disposed, so callers using FirstOrDefault release it
    /// early.
    /// </summary>
    public static IEnumerable<RT_PCB.IPCB_Pad> GetPads(RT_PCB.IPCB_Group group)
    {
        var padsIterator = group.GroupIterator_Create();
        try
        {
            padsIterator.AddFilter_ObjectSet(PadObjectSet);
            padsIterator.AddFilter_AllLayers();

            var pad = padsIterator.FirstPCBObject() as RT_PCB.IPCB_Pad;
            while (pad != null)
            {
                yield return pad;
                pad = padsIterator.NextPCBObject() as RT_PCB.IPCB_Pad;
            }
        }
        finally
        {
            group.GroupIterator_Destroy(ref padsIterator);
        }
    }

    /// <summary>
    /// Yields nothing, one pad or several pads, depending on the pin count and the pad names; pads
    /// is expected to hold the pads of component.
    /// </summary>
    public static IEnumerable<RT_PCB.IPCB_Pad> GetFurtherPadsFromDiscreteComponent(RT_PCB.IPCB_Pad srcPad, RT_PCB.IPCB_Component component, IReadOnlyList<RT_PCB.IPCB_Pad> pads)
    {
        var count = pads.Count;
        // 2 pins - We assume that it's either a single resistor or a resistor network marked as discrete with exactly 2 pins.
        if (count == 2)
        {
            // With exactly two pads, the other pad is the only candidate.
            yield return srcPad == pads[0] ? pads[1] : pads[0];
        }
        // Even number of pins - We assume that it's either a single inline resistor, or a network of discrete resistors in pairs.
        else if (count % 2 == 0)
        {
            var srcPadName = srcPad.GetState_Name();
            // The source pad name must be a number from 1 to the pin count and must be unique
            // among the pads, otherwise nothing is yielded; an empty pad list lands in this branch
            // and always stops here.
            if (!int.TryParse(srcPadName, out var srcPadNumber) || srcPadNumber <= 0 || srcPadNumber > count ||
                pads.Count(pad => string.Equals(pad.GetState_Name(), srcPadName, System.StringComparison.OrdinalIgnoreCase)) != 1)
            {
                yield break;
            }

            // With the SIP pin-pair parameter set, pins pair as neighbours (1-2, 3-4): an odd n
            // maps to n+1 and an even n to n-1. Otherwise pins pair across the package, so with 8
            // pins, pin 2 maps to 8 - 2 + 1 = 7.
            var dstPadName = (IsSingleInlinePinPairsConfigurationSetOnComponent(component) ? srcPadNumber % 2 == 0 ? srcPadNumber - 1 : srcPadNumber + 1 : count - srcPadNumber + 1)
                .ToString();
            RT_PCB.IPCB_Pad? dstPad = null;
            // The destination is used only if exactly one pad carries its name; a second match
            // stops with no result.
            foreach (var pad in pads.Where(pad => string.Equals(pad.GetState_Name(), dstPadName, System.StringComparison.OrdinalIgnoreCase)))
            {
                if (dstPad == null)
                {
                    dstPad = pad;
                }
                else
                {
                    yield break;
                }
            }

            if (dstPad != null)
            {
                yield return dstPad;
            }
        }
        // Odd number of pins - We assume that it's a single star-point (wye / star / tee) resistor, but the center pin could be not labeled or mislabeled.
        else
        {
            RT_PCB.IPCB_Pad? centralPad = null;
            // The centre pad is found by the first-pin name constant and must be unique; finding
            // none or several yields nothing.
            foreach (var pad in pads.Where(pad => string.Equals(pad.GetState_Name(), Melnotro.Edp.Classes.Contracts.Constants.XNetGeneration.FirstPinName, System.StringComparison.OrdinalIgnoreCase)))
            {
                if (centralPad == null)
                {
                    centralPad = pad;
                }
                else
                {
                    yield break;
                }
            }

            if (centralPad != null)
            {
                // From the centre pad every other pad is reachable, while from any outer pad only
                // the centre pad is.
                if (srcPad == centralPad)
                {
                    foreach (var pad in pads.Where(pad => pad != srcPad))
                    {
                        yield return pad;
                    }
                }
                else
                {
                    yield return centralPad;
                }
            }
        }
    }

    private static bool IsSingleInlinePinPairsConfigurationSetOnComponent(RT_PCB.IPCB_Component component)
    {
        var componentInfo = (component as PCBInterfaces.IPCB_Component3)?.GetPCBComponentInfo();
        var userParameters = componentInfo?.GetUserParameters();
        // The null-conditional steps let a component that lacks the component interface, info,
        // user parameters or the parameter itself produce a null value instead of throwing.
        var paramValue = userParameters?.FindByName(Melnotro.Edp.Classes.Contracts.Constants.XNetGeneration.ParamName_PinPairsConfig)?.GetValue();
        return string.Equals(paramValue, Melnotro.Edp.Classes.Contracts.Constants.XNetGeneration.ParamValue_PinPairsConfigSIP, System.StringComparison.OrdinalIgnoreCase);
    }
}
