/*
 * Declares the COM contract for a placed component, called through an IUnknown-based vtable with
 * explicit marshalling on each member. Generic object members such as GetHandle, GetTag and GetId
 * are declared again here, as in the layer and geometry interfaces. A .NET COM vtable holds only
 * the methods declared on the interface itself, so this list alone fixes the slot order. A failing
 * HRESULT from any member surfaces as a managed exception, since no member uses PreserveSig.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace RT_Comparison.Interfaces
{
    /// <summary>
    /// The ICMP_Component interface represents the Component actually used in a PCB.
    /// This interface derives from ICMP_Group, ICMP_Primitive and ICMP_PCBObject. See the ICMP_Group,
    /// ICMP_Primitive and ICMP_PCBObject interfaces for other related methods and properties.
    /// </summary>
    [ComVisible(true),
    Guid("C9DFBE77-CD74-4E42-8E31-BB6FCBF4E71A"),
    InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICMP_Component : ICMP_Group, ICMP_Primitive, ICMP_PCBObject
    {
        /// <summary>
        /// Declaration order is vtable order, so inserting, removing or moving any line here shifts
        /// every later slot and breaks callers built against the current layout.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]string GetHandle();
        void SetHandle([In, MarshalAs(UnmanagedType.BStr)]string argValue);
        [return: MarshalAs(UnmanagedType.BStr)]string GetObjectKind();
        [return: MarshalAs(UnmanagedType.Interface)]ICMP_Object GetParentObject();
        /// <summary>
        /// The tag is a pointer-sized opaque value; the marshaller neither reads nor frees what it
        /// points to.
        /// </summary>
        System.IntPtr GetTag();
        void SetTag(System.IntPtr argValue);
        void SetParentObject([In, MarshalAs(UnmanagedType.Interface)]ICMP_Object argValue);
        [return: MarshalAs(UnmanagedType.Interface)]ICMP_Object GetTopParent();
        [return: MarshalAs(UnmanagedType.Interface)]ICMP_Object Clone();
        void CopyFrom([In, MarshalAs(UnmanagedType.Interface)]ICMP_Object argSourceObject);
        ulong GetId();
        TCMP_Point GetLocation();
        void SetLocation([In] TCMP_Point argValue);
        double GetRotation();
        void SetRotation(double argValue);
        /// <summary>
        /// I1 makes the bool a single byte instead of the default four-byte BOOL, so both sides
        /// must use that width.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]bool GetVisible();
        void SetVisible([MarshalAs(UnmanagedType.I1)]bool argValue);
        [return: MarshalAs(UnmanagedType.Interface)]ICMP_Net GetNet();
        void SetNet([In, MarshalAs(UnmanagedType.Interface)]ICMP_Net argValue);
        [return: MarshalAs(UnmanagedType.Interface)]ICMP_Layer GetStartLayer();
        void SetStartLayer([In, MarshalAs(UnmanagedType.Interface)]ICMP_Layer argValue);
        [return: MarshalAs(UnmanagedType.Interface)]ICMP_Layer GetEndLayer();
        void SetEndLayer([In, MarshalAs(UnmanagedType.Interface)]ICMP_Layer argValue);
        TCMP_Point GetWorldPoint([In] TCMP_Point argLocalPoint);
        TCMP_Point GetLocalPoint([In] TCMP_Point argWorldPoint);
        double GetWorldRotation([In] double argLocalRotation);
        double GetLocalRotation([In] double argWorldRotation);
        TCMP_Rect GetBoundingRect();
        [return: MarshalAs(UnmanagedType.BStr)]string GetDescription();
        [return: MarshalAs(UnmanagedType.Interface)]ICMP_PrimitiveList GetPrimitives();
        [return: MarshalAs(UnmanagedType.Interface)]ICMP_Text GetDesignator();
        [return: MarshalAs(UnmanagedType.Interface)]ICMP_Text GetComment();
        [return: MarshalAs(UnmanagedType.Interface)]ICMP_ParameterList GetParameters();
    }
}
