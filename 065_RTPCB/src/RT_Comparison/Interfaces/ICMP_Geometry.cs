/*
 * Declares the COM view of a geometry object, on the same IUnknown vtable scheme as the other
 * interfaces. The object members are declared again first so the slots match the native order.
 * Next come the geometry kind, line width, bounding rectangle and description. Unlike the
 * primitive interfaces, it has no location, rotation, visibility, net or layer members.
 */
using System;
using System.Runtime.InteropServices;
namespace RT_Comparison.Interfaces
{
    /// <summary>
    /// The GUID is the IID used by QueryInterface; the native side looks up this interface by it.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.Guid("D7539162-8040-4F29-AB25-5BAEA1BA1A16")]
    public interface ICMP_Geometry: ICMP_PCBObject
    {
        /// <summary>
        /// The handle is marshalled as a BSTR both ways, so the string's allocation is handled by
        /// the marshaller.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetHandle();
        void SetHandle([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argValue);

        // ICMP_Object -------------------------
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetObjectKind();

        /// <summary>
        /// The new modifier hides the inherited declaration, which gives this interface its own
        /// slot for the parent, top parent and clone calls.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        new ICMP_Object GetParentObject();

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

        // ICMP_Geometry
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetGeometryKind ();
        /// <summary>
        /// The line width is a plain double pair. SetLineWidth has no In attribute, but a by-value
        /// double only flows inward either way.
        /// </summary>
        double GetLineWidth ();
        void SetLineWidth (double argValue);

        TCMP_Rect GetBoundingRect();

        /// <summary>
        /// The description is returned as a BSTR-marshalled string, like the geometry kind above.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetDescription();
    }
}
