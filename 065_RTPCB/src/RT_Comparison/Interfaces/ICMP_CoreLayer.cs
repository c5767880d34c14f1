/*
 * Declares the COM contract for a core layer, with a member list that matches ICMP_DielectricLayer
 * and ICMP_CoverLayer in order, including dielectric constant and loss tangent. Each interface
 * still needs the full list, because a .NET COM vtable includes only the methods declared on that
 * interface and not inherited ones.
 */
using System.Runtime.InteropServices;

namespace RT_Comparison.Interfaces
{
    /// <summary>
    /// This Guid sets the core layer apart from the other layer interfaces that share the same
    /// method layout, so callers pick the type by querying for this ID.
    /// </summary>
    [ComVisible(true),
    Guid("09BAD1E1-A901-4D73-880A-EC55D8EF2512"),
    InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICMP_CoreLayer : ICMP_InnerDielectricLayer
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
        /// Doubles pass through unchanged as eight-byte values, with no conversion by the
        /// marshaller.
        /// </summary>
        double GetDielectricConstant();
        void SetDielectricConstant(double argValue);
        double GetLossTangent();
        void SetLossTangent(double argValue);
    }
}
