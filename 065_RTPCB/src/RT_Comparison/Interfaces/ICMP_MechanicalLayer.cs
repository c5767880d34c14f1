/*
 * Declares the COM view of a mechanical layer. It adds no members of its own beyond those of
 * ICMP_Layer. The object and layer members are declared again in the same order, so its vtable
 * layout matches ICMP_Layer. Its separate GUID lets QueryInterface tell a mechanical layer apart
 * from other layers.
 */
using System;
using System.Runtime.InteropServices;
namespace RT_Comparison.Interfaces
{
    /// <summary>
    /// This is the IID that marks an object as a mechanical layer when it is queried through COM.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.Guid("3ADD133B-30DB-47DF-A511-2051937B1DDA")]
    public interface ICMP_MechanicalLayer: ICMP_Layer
    {

        /// <summary>
        /// The handle is a BSTR pair, and the marshaller owns the string's allocation.
        /// </summary>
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
        /// The tag is an opaque pointer-sized value that marshalling does not convert.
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

        /// <summary>
        /// The name is marshalled as a BSTR in both directions.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetName();
        void SetName([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argValue);

        /// <summary>
        /// GetLayerKind returns a TCMP_LayerKind. GetIsOfKind answers a kind test with a one-byte
        /// bool.
        /// </summary>
        TCMP_LayerKind GetLayerKind();

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetIsOfKind([System.Runtime.InteropServices.In] TCMP_LayerKind argKind);
    }
}
