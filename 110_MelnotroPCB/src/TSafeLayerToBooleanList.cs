/*
 * Forwards a per-layer boolean map to a parent IPCBDM_SafeLayerToBoolean, serving it through three
 * interfaces by explicit implementation. Every operation checks the parent first; once ReleaseData
 * has detached it, reads return false, an empty string, 0 or null, and writes, Clear and copies do
 * nothing. The parent is set only by the constructor, so release cannot be undone.
 */
using System.Runtime.InteropServices;
using Basic;
using RT_PCB;
using PCBDataModel.Interfaces.SafeLayerToBoolean;

namespace Melnotro.Pcb;

public class TSafeLayerToBooleanList : IPCB_SafeLayerToBoolean, IPCBDM_SafeLayerToBoolean, ISafeLayerToBooleanInternal
{
    /// <summary>
    /// Null after ReleaseData; every forwarding method tests it before use.
    /// </summary>
    private IPCBDM_SafeLayerToBoolean? FParentInterface;

    private IPCBDM_SafeLayerToBoolean? GetParentInterface() => FParentInterface;

    protected bool GetProperty_Data(TV7_Layer aLayer)
    {
        var result = false;
        if (FParentInterface is null)
        {
            return result;
        }

        result = FParentInterface.GetProperty_Data(aLayer);
        return result;
    }

    protected void SetProperty_Data(TV7_Layer aLayer, bool aValue)
    {
        if (FParentInterface is null)
        {
            return;
        }

        FParentInterface.SetProperty_Data(aLayer, aValue);
    }

    protected string GetProperty_AsString()
    {
        var result = "";
        if (FParentInterface is null)
        {
            return result;
        }

        result = FParentInterface.GetProperty_AsString();
        return result;
    }

    protected void SetProperty_AsString(string aValue)
    {
        if (FParentInterface is null)
        {
            return;
        }

        FParentInterface.SetProperty_AsString(aValue);
    }

    protected void Clear()
    {
        if (FParentInterface is null)
        {
            return;
        }

        FParentInterface.Clear();
    }

    protected int Count()
    {
        var result = 0;
        if (FParentInterface is null)
        {
            return result;
        }

        result = FParentInterface.Count();
        return result;
    }

    /// <summary>
    /// Returns null, not an empty iterator, when detached, so callers that iterate must check.
    /// </summary>
    protected IPCB_LayerIterator LayerIterator()
    {
        IPCB_LayerIterator result = null!;
        if (FParentInterface is null)
        {
            return result;
        }

        result = FParentInterface.LayerIterator();
        return result;
    }

    /// <summary>
    /// Same null result as LayerIterator when detached.
    /// </summary>
    protected IPCB_LayerSet Keys()
    {
        IPCB_LayerSet result = null!;
        if (FParentInterface is null)
        {
            return result;
        }

        result = FParentInterface.Keys();
        return result;
    }

    /// <summary>
    /// The target must also implement IPCBDM_SafeLayerToBoolean or the cast throws
    /// InvalidCastException; a null layer set is passed on to the parent.
    /// </summary>
    protected void CopyTo(IPCB_SafeLayerToBoolean aTarget)
    {
        if (FParentInterface is null)
        {
            return;
        }

        FParentInterface.CopyTo((IPCBDM_SafeLayerToBoolean)aTarget, null!);
    }

    /// <summary>
    /// Detaches from the parent without notifying it; the parent object itself is left as is.
    /// </summary>
    protected void ReleaseData() => FParentInterface = null;

    protected IPCBDM_SafeLayerToBoolean? ParentInterface => GetParentInterface();

    /// <summary>
    /// The parent is stored as given; a null argument yields a list that behaves as already
    /// released.
    /// </summary>
    public TSafeLayerToBooleanList(IPCBDM_SafeLayerToBoolean aParentInterface) => FParentInterface = aParentInterface;
   
    bool IPCB_SafeLayerToBoolean.GetProperty_Data(TV7_Layer ALayer) => GetProperty_Data(ALayer);
    void IPCB_SafeLayerToBoolean.SetProperty_Data(TV7_Layer ALayer, bool AValue) => SetProperty_Data(ALayer, AValue);
    string IPCB_SafeLayerToBoolean.GetProperty_AsString() => GetProperty_AsString();
    void IPCB_SafeLayerToBoolean.SetProperty_AsString(string AValue) => SetProperty_AsString(AValue);
    void IPCB_SafeLayerToBoolean.Clear() => Clear();
    int IPCB_SafeLayerToBoolean.Count() => Count();
    IPCB_LayerIterator IPCB_SafeLayerToBoolean.LayerIterator() => LayerIterator();
    IPCB_LayerSet IPCB_SafeLayerToBoolean.Keys() => Keys();
    void IPCB_SafeLayerToBoolean.CopyTo(IPCB_SafeLayerToBoolean ATarget) => CopyTo(ATarget);
    void ISafeLayerToBooleanInternal.ReleaseData() => ReleaseData();
    bool IPCBDM_SafeLayerToBoolean.GetProperty_Data(TV7_Layer argLayer)
        => GetProperty_Data(argLayer);

    void IPCBDM_SafeLayerToBoolean.SetProperty_Data(TV7_Layer argLayer, bool argValue)
        => SetProperty_Data(argLayer, argValue);

    string IPCBDM_SafeLayerToBoolean.GetProperty_AsString() => GetProperty_AsString();

    void IPCBDM_SafeLayerToBoolean.SetProperty_AsString(string argValue)
        => SetProperty_AsString(argValue);

    void IPCBDM_SafeLayerToBoolean.Clear() => Clear();
    int IPCBDM_SafeLayerToBoolean.Count() => Count();

    /// <summary>
    /// Calls the parent directly instead of the protected CopyTo so that argLayerSet reaches it;
    /// the In and MarshalAs attributes mark both parameters as COM interface pointers passed
    /// inward.
    /// </summary>
    void IPCBDM_SafeLayerToBoolean.CopyTo([In] [MarshalAs(UnmanagedType.Interface)]
                                          IPCBDM_SafeLayerToBoolean argDest,
                                          [In] [MarshalAs(UnmanagedType.Interface)]
                                          IPCB_LayerSet argLayerSet)
    {
        if (FParentInterface is null)
        {
            return;
        }

        FParentInterface.CopyTo(argDest, argLayerSet);
    }

    IPCB_LayerIterator IPCBDM_SafeLayerToBoolean.LayerIterator() => LayerIterator();
    IPCB_LayerSet IPCBDM_SafeLayerToBoolean.Keys() => Keys();
}
