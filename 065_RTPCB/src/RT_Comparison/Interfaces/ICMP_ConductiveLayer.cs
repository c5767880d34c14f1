/*
 * Declares the COM contract for a conductive layer in a stack. It repeats the generic object and
 * physical-layer members so that this interface's own vtable carries them in a fixed order.
 * Strings pass as BSTRs, booleans as one byte, and layer kind and orientation as their enum
 * values.
 */
using System.Runtime.InteropServices;

namespace RT_Comparison.Interfaces
{
    /// <summary>
    /// The Guid is the interface ID that COM callers query for, so changing it makes existing
    /// callers fail to find this interface.
    /// </summary>
    [ComVisible(true),
    Guid("3CB9AB30-BFC1-432D-B341-0065F617E002"),
    InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICMP_ConductiveLayer : ICMP_PhysicalLayer
    {
        [return: MarshalAs(UnmanagedType.BStr)]string GetHandle();
        void SetHandle([In, MarshalAs(UnmanagedType.BStr)]string argValue);
        [return: MarshalAs(UnmanagedType.BStr)]string GetObjectKind();
        [return: MarshalAs(UnmanagedType.Interface)]ICMP_Object GetParentObject();
        System.IntPtr GetTag();
        void SetTag(System.IntPtr argValue);
        void SetParentObject([In, MarshalAs(UnmanagedType.Interface)]ICMP_Object argValue);
        [return: MarshalAs(UnmanagedType.Interface)]ICMP_Object GetTopParent();
        [return: MarshalAs(UnmanagedType.Interface)]ICMP_Object Clone();
        void CopyFrom([In, MarshalAs(UnmanagedType.Interface)]ICMP_Object argSourceObject);
        ulong GetId();
        [return: MarshalAs(UnmanagedType.BStr)]string GetName();
        void SetName([In, MarshalAs(UnmanagedType.BStr)]string argValue);
        TCMP_LayerKind GetLayerKind();
        [return: MarshalAs(UnmanagedType.I1)]bool GetIsOfKind([In] TCMP_LayerKind argKind);
        [return: MarshalAs(UnmanagedType.BStr)]string GetMaterialName();
        void SetMaterialName([In, MarshalAs(UnmanagedType.BStr)]string argValue);
        double GetThickness();
        void SetThickness(double argValue);
        TCMP_LayerOrientation GetLayerOrientation();
        void SetLayerOrientation([In] TCMP_LayerOrientation argValue);
        [return: MarshalAs(UnmanagedType.Interface)]ICMP_SubStack GetParentStack();
        int GetStackPosition();
        /// <summary>
        /// GetIsPlane and SetIsPlane come after the members this interface shares, slot for slot,
        /// with ICMP_DielectricLayer, so adding a member before them would move their vtable
        /// positions.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]bool GetIsPlane();
        void SetIsPlane([MarshalAs(UnmanagedType.I1)]bool argValue);
    }
}
