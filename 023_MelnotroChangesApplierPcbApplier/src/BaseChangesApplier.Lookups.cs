using TeldeZa.Helpers;
using RT_Comparison.Interfaces;
using RT_PCB;
using Rt_LayerStackManager.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.ChangesApplier.Pcb.Appliers;

/// <summary>
/// The base appliers' lookups of objects by handle (in a parent group, the board's nets) and the
/// setters of stack-cache and layer-stack values.
/// </summary>
public abstract partial class BaseChangesApplier
{
    /// <summary>
    /// The child of the parent group whose handle is the given one, or null when the parent is no
    /// group or holds no such child of that type.
    /// </summary>
    protected T FindInParent<T>(string handle, object parentObject) where T : class
    {
        if (string.IsNullOrEmpty(handle) || !(parentObject is IPCB_Group group))
            return null;

        return group.GetGroupObjects().FirstOrDefault(prim => prim is T && PcbHandles.GetHandle(prim) == handle) as T;
    }

    /// <summary>
    /// The board's nets are read once per destination board, keyed by handle; nets added later
    /// through AddNewNet are found as well.
    /// </summary>
    protected IPCB_Net FindNetByHandle(string handle)
    {
        if (string.IsNullOrEmpty(handle) || DestinationBoard == null)
            return null;

        if (netsDict == null || netsBoard != DestinationBoard)
        {
            netsBoard = DestinationBoard;
            netsDict = new Dictionary<string, IPCB_Net>();
            foreach (var net in DestinationBoard.GetBoardObjects(null, null, TObjectId.eNetObject).OfType<IPCB_Net>())
                netsDict[PcbHandles.GetHandle((IPCB_Primitive)net, false)] = net;
        }

        return netsDict.TryGetValue(handle, out var found) ? found : null;
    }

    private IPCB_Board netsBoard;

    protected void SetUseSeparateExpansions(IPCB_Primitive prim, bool value)
    {
        if (!(prim is IPCB_StackObject stack))
            return;

        var cache = stack.GetState_Cache();
        cache.UseSeparateExpansions = value;
        stack.SetState_Cache(cache);
        stack.InvalidateCache();
    }

    /// <summary>
    /// A length is written in mils (see DiffHelper.GetSizeStrFromLengthValue); empty metadata is a
    /// length without value.
    /// </summary>
    protected bool SetLsmLengthValue(ICMP_ObjectDifference changes, ICMP_PropertyValue propValue, Action<TLsmSdkLengthValue> setCallback)
    {
        return SetLsmValue(changes, propValue, (hasValue, value) => setCallback(new TLsmSdkLengthValue { HasValue = hasValue, Value = value, LengthUnit = TLsmSdkLengthUnit.LsmSdkLengthUnit_Mil }));
    }

    /// <summary>
    /// A mass is written in ounces (see DiffHelper.GetMassStrFromMassValue).
    /// </summary>
    protected bool SetLsmMassValue(ICMP_ObjectDifference changes, ICMP_PropertyValue propValue, Action<TLsmSdkMassValue> setCallback)
    {
        return SetLsmValue(changes, propValue, (hasValue, value) => setCallback(new TLsmSdkMassValue { HasValue = hasValue, Value = value, MassUnit = TLsmSdkMassUnit.LsmSdkMassUnit_Ounce }));
    }

    protected bool SetLsmNullableDoubleValue(ICMP_ObjectDifference changes, ICMP_PropertyValue propValue, Action<TLsmSdkNullableDouble> setCallback)
    {
        return SetLsmValue(changes, propValue, (hasValue, value) => setCallback(new TLsmSdkNullableDouble { HasValue = hasValue, Value = value }));
    }

    private bool SetLsmValue(ICMP_ObjectDifference changes, ICMP_PropertyValue propValue, Action<bool, double> setCallback)
    {
        if (string.IsNullOrEmpty(propValue.GetMetadata()))
        {
            setCallback(false, 0);
            return true;
        }

        if (!MathHelper.TryConvertToDouble(propValue.GetMetadata(), out double value))
        {
            LogWithCallback(changes, false, "InvalidArgument", $"Cannot parse property \"{propValue.GetName()}\" of \"{changes.GetDisplayText()}\" because value \"{propValue.GetMetadata()}\" is invalid");
            return false;
        }

        setCallback(true, value);
        return true;
    }
}
