/*
 * Declares the COM view of a fill primitive, which native code reaches through an IUnknown-based
 * vtable. A managed COM interface's vtable holds only the members it declares itself, in
 * declaration order. So the object and primitive members are declared again here, ahead of the
 * fill members, to line each slot up with the native layout. Through one pointer a caller gets the
 * handle, tag, id, placement, visibility, net and layer links, local and world conversions,
 * bounds, a description and a rectangle geometry. Reordering, inserting or removing any
 * declaration shifts every later slot.
 */
using System;
using System.Runtime.InteropServices;
namespace RT_Comparison.Interfaces
{
    /// <summary>
    /// The GUID is the interface ID that QueryInterface matches against, so changing it stops the
    /// native side from resolving this interface.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.Guid("3D33FADA-0A3A-45A4-9D0B-D9B6F2386A00")]
    public interface ICMP_Fill: ICMP_Primitive
    {
        /// <summary>
        /// The handle crosses as a BSTR in both directions, and the marshaller allocates and frees
        /// that string, so callers only ever see a managed string.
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
        /// The tag is a pointer-sized value that marshalling passes through unchanged; the
        /// interface attaches no meaning to it.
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
        /// The id is a 64-bit unsigned value; location and rotation come after it as getter and
        /// setter pairs taking plain structs and doubles.
        /// </summary>
        ulong GetId();
        TCMP_Point GetLocation();
        void SetLocation([System.Runtime.InteropServices.In] TCMP_Point argValue);
        double GetRotation();
        void SetRotation([System.Runtime.InteropServices.In] double argValue);
        /// <summary>
        /// I1 makes the bool cross as a single byte rather than the default wider boolean type, and
        /// that width must match the native signature.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetVisible();
        void SetVisible([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

        // ICMP_Fill
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        ICMP_Net GetNet ();
        /// <summary>
        /// The net, start layer and end layer are each an interface-pointer getter and setter pair,
        /// kept in this order because each one holds two adjacent slots.
        /// </summary>
        void SetNet ([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ICMP_Net argValue);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        ICMP_Layer GetStartLayer ();
        void SetStartLayer ([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ICMP_Layer argValue);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        ICMP_Layer GetEndLayer ();
        void SetEndLayer ([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ICMP_Layer argValue);

        /// <summary>
        /// These are point conversions between the fill's local frame and world coordinates, one
        /// for each direction; each takes and returns a TCMP_Point by value.
        /// </summary>
        TCMP_Point GetWorldPoint([System.Runtime.InteropServices.In]  TCMP_Point argLocalPoint);
        TCMP_Point GetLocalPoint([System.Runtime.InteropServices.In]  TCMP_Point argWorldPoint);

        /// <summary>
        /// This is the rotation counterpart of the point conversions, turning a local angle into a
        /// world angle and back as doubles.
        /// </summary>
        double GetWorldRotation([System.Runtime.InteropServices.In]  double argLocalRotation);
        double GetLocalRotation([System.Runtime.InteropServices.In] double argWorldRotation);

        /// <summary>
        /// The bounding rectangle comes back by value as a TCMP_Rect struct.
        /// </summary>
        TCMP_Rect GetBoundingRect();

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetDescription();
        /// <summary>
        /// The geometry is typed as the rectangle-specific geometry interface, so callers get
        /// rectangle members without a QueryInterface.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        ICMP_RectGeometry GetGeometry();
    }
}
