/*
 * Declares the COM view of a group primitive. It repeats, slot for slot and in the same order, the
 * object and primitive members that the fill interface declares. Its one extra member comes last
 * and returns the group's children as a primitive list. Because the vtable follows declaration
 * order, anything added later belongs after that final member so the existing slots keep their
 * positions.
 */
using System;
using System.Runtime.InteropServices;
namespace RT_Comparison.Interfaces
{
    /// <summary>
    /// The GUID identifies this interface to QueryInterface and is distinct from the fill
    /// interface's ID, even though most of the slots match.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.Guid("789A3A0C-0982-42F9-ADB7-A3559100D3E4")]
    public interface ICMP_Group: ICMP_Primitive
    {
        /// <summary>
        /// The handle crosses as a BSTR, which the marshaller allocates and frees.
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
        /// The tag is an opaque pointer-sized value, passed through without any marshalling
        /// conversion.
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
        /// The id is a 64-bit unsigned number; the location is a TCMP_Point and the rotation a
        /// double, each as a getter and setter pair.
        /// </summary>
        ulong GetId();
        TCMP_Point GetLocation();
        void SetLocation([System.Runtime.InteropServices.In] TCMP_Point argValue);
        double GetRotation();
        void SetRotation([System.Runtime.InteropServices.In] double argValue);
        /// <summary>
        /// Visibility is marshalled as a one-byte bool in both directions, and that width must
        /// agree with the native side.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetVisible();
        void SetVisible([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// The net, start layer and end layer are each exposed as an interface-pointer getter and
        /// setter, in the same order as the fill interface.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        ICMP_Net GetNet ();
        void SetNet ([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ICMP_Net argValue);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        ICMP_Layer GetStartLayer ();
        void SetStartLayer ([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ICMP_Layer argValue);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        ICMP_Layer GetEndLayer ();
        void SetEndLayer ([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ICMP_Layer argValue);

        /// <summary>
        /// These conversions take a point in one frame and return it in the other, local to world
        /// and world to local.
        /// </summary>
        TCMP_Point GetWorldPoint([System.Runtime.InteropServices.In]  TCMP_Point argLocalPoint);
        TCMP_Point GetLocalPoint([System.Runtime.InteropServices.In]  TCMP_Point argWorldPoint);

        /// <summary>
        /// These are the same two conversions applied to rotation angles held as doubles.
        /// </summary>
        double GetWorldRotation([System.Runtime.InteropServices.In]  double argLocalRotation);
        double GetLocalRotation([System.Runtime.InteropServices.In] double argWorldRotation);

        /// <summary>
        /// The bounds are returned by value as a TCMP_Rect.
        /// </summary>
        TCMP_Rect GetBoundingRect();

        /// <summary>
        /// GetPrimitives follows the description, as the group's only own slot, and returns its
        /// members as an ICMP_PrimitiveList interface pointer.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetDescription();

        // ICMP_Group
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        ICMP_PrimitiveList GetPrimitives ();
    }
}
