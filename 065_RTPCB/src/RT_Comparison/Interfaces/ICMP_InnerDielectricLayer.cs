/*
 * Declares the COM view of a dielectric layer that sits inside a substack. In native vtable order
 * it repeats the object members, then the layer name and kind, then the dielectric members:
 * material, thickness and orientation. After those it adds the parent stack, the stack position,
 * the dielectric constant and the loss tangent. Each group must stay in its place, because the
 * slot positions come only from declaration order.
 */
using System;
using System.Runtime.InteropServices;
namespace RT_Comparison.Interfaces
{
    /// <summary>
    /// The GUID is this interface's IID, which QueryInterface uses to tell it apart from the other
    /// layer interfaces.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.Guid("BC9BC789-AAA1-4474-8DFC-2ACE73AEC234")]
    public interface ICMP_InnerDielectricLayer: ICMP_DielectricLayer
    {
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetHandle();
        void SetHandle([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argValue);

        // ICMP_Object -------------------------
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetObjectKind();

        // ICMP_Primitive-------------------------
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        new ICMP_Object GetParentObject();

        /// <summary>
        /// The tag is a pointer-sized opaque value, passed through marshalling unchanged.
        /// </summary>
        System.IntPtr GetTag();
        void SetTag(IntPtr argValue);
        
        void SetParentObject([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ICMP_Object argValue);

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        new ICMP_Object GetTopParent();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        new ICMP_Object Clone();
        void CopyFrom([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ICMP_Object argSourceObject);

        /// <summary>
        /// The id is an unsigned 64-bit value.
        /// </summary>
        ulong GetId();

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetName();
        void SetName([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argValue);

        /// <summary>
        /// GetLayerKind returns the kind as a TCMP_LayerKind value. GetIsOfKind takes a kind and
        /// answers with a one-byte bool.
        /// </summary>
        TCMP_LayerKind GetLayerKind();

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetIsOfKind([System.Runtime.InteropServices.In] TCMP_LayerKind argKind);


        /// <summary>
        /// The material name is a BSTR pair, and the marshaller owns the allocation of the returned
        /// string.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetMaterialName();
        void SetMaterialName([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argValue);

        /// <summary>
        /// The thickness is a double, passed in by value through the setter.
        /// </summary>
        double GetThickness();
        void SetThickness([System.Runtime.InteropServices.In] double argValue);

        /// <summary>
        /// The orientation is a TCMP_LayerOrientation value, read and written as a pair.
        /// </summary>
        TCMP_LayerOrientation GetLayerOrientation();
        void SetLayerOrientation([System.Runtime.InteropServices.In] TCMP_LayerOrientation argValue);

        // ICMP_InnerDielectricLayer
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        ICMP_SubStack GetParentStack ();
        /// <summary>
        /// The stack position is an int returned next to GetParentStack, which gives the
        /// ICMP_SubStack holding this layer.
        /// </summary>
        int GetStackPosition ();

        /// <summary>
        /// The dielectric constant and loss tangent are each a double getter and setter pair, and
        /// they are the last slots in the vtable.
        /// </summary>
        double GetDielectricConstant();
        void SetDielectricConstant([System.Runtime.InteropServices.In] double argValue);

        double GetLossTangent();
        void SetLossTangent([System.Runtime.InteropServices.In] double argValue);
    }
}
