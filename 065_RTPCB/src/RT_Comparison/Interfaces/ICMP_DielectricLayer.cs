/*
 * Declares the COM contract for a dielectric layer, adding dielectric constant and loss tangent to
 * the physical layer members. It is the base of ICMP_CoverLayer, and ICMP_CoreLayer repeats the
 * same member order. Every member is redeclared because a .NET COM vtable covers only the methods
 * declared on the interface itself.
 */
using System.Runtime.InteropServices;

namespace RT_Comparison.Interfaces
{
    [ComVisible(true),
    Guid("0817623A-52DC-4EF7-AE7A-14D6EEC0453A"),
    InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICMP_DielectricLayer : ICMP_PhysicalLayer
    {
        [return: MarshalAs(UnmanagedType.BStr)]string GetHandle();
        void SetHandle([In, MarshalAs(UnmanagedType.BStr)]string argValue);
        [return: MarshalAs(UnmanagedType.BStr)]string GetObjectKind();
        [return: MarshalAs(UnmanagedType.Interface)]ICMP_Object GetParentObject();
        /// <summary>
        /// GetTag and SetTag carry a raw pointer-sized value, and nothing here gives it a type or
        /// frees it.
        /// </summary>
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
        /// The two electrical properties come after GetStackPosition and match ICMP_CoverLayer and
        /// ICMP_CoreLayer slot for slot.
        /// </summary>
        double GetDielectricConstant();
        void SetDielectricConstant(double argValue);
        double GetLossTangent();
        void SetLossTangent(double argValue);
    }
}
