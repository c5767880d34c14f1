/*
 * Declares the COM contract for a cover layer, derived from ICMP_DielectricLayer but with its own
 * interface ID. The members are redeclared in the same order as in that base, since the vtable
 * seen through this interface includes only the methods declared here. Layer kind and orientation
 * cross as enum values, and names cross as BSTRs.
 */
using System.Runtime.InteropServices;

namespace RT_Comparison.Interfaces
{
    [ComVisible(true),
    Guid("F35FE6B6-DC30-43D8-ACEE-9055026DC438"),
    InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICMP_CoverLayer : ICMP_DielectricLayer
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
        /// <summary>
        /// For an [In] BSTR the marshaller frees the native copy after the call, so the callee must
        /// copy any string it keeps.
        /// </summary>
        void SetMaterialName([In, MarshalAs(UnmanagedType.BStr)]string argValue);
        double GetThickness();
        void SetThickness(double argValue);
        TCMP_LayerOrientation GetLayerOrientation();
        void SetLayerOrientation([In] TCMP_LayerOrientation argValue);
        /// <summary>
        /// The parent stack comes back wrapped by the runtime and can be released with
        /// Marshal.ReleaseComObject when done.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]ICMP_SubStack GetParentStack();
        int GetStackPosition();
        double GetDielectricConstant();
        void SetDielectricConstant(double argValue);
        double GetLossTangent();
        void SetLossTangent(double argValue);
    }
}
