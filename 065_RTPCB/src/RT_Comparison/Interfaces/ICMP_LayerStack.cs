/*
 * Declares the COM view of a layer stack that holds substacks and mechanical layers. Each
 * collection is reached by int index, with a count, an add that creates and returns a new member,
 * a delete by index and a clear. AddMechLayer and AddSubStack, which take an existing object
 * instead, come last, so their slots sit after all the index-based members. The object members are
 * declared first to keep the native vtable order.
 */
using System;
using System.Runtime.InteropServices;
namespace RT_Comparison.Interfaces
{
    /// <summary>
    /// The GUID is the IID that QueryInterface matches to find this interface.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.Guid("4D70B8B8-C7C2-4653-8044-9DDC70B1214D")]
    public interface ICMP_LayerStack: ICMP_PCBObject
    {
        /// <summary>
        /// The handle crosses as a BSTR, allocated and freed by the marshaller.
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
        /// The tag is a pointer-sized opaque value passed through unchanged.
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

        // ICMP_LayerStack
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        ICMP_SubStack GetSubStack (int argIndex);
        /// <summary>
        /// GetSubStackCount gives the number of substacks that GetSubStack indexes into.
        /// </summary>
        int GetSubStackCount ();
        /// <summary>
        /// AddNewSubStack takes no argument and returns the new substack interface for the caller
        /// to fill in.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        ICMP_SubStack AddNewSubStack ();
        /// <summary>
        /// DeleteSubstack removes one substack by int index, and ClearSubstacks empties the whole
        /// collection.
        /// </summary>
        void DeleteSubstack (int argIndex);
        void ClearSubstacks ();
        /// <summary>
        /// The mechanical-layer members copy the substack set: get by index, count, add new, delete
        /// and clear.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        ICMP_MechanicalLayer GetMechLayer (int argIndex);
        int GetMechLayerCount ();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        ICMP_MechanicalLayer AddNewMechLayer ();
        void DeleteMechLayer (int argIndex);
        void ClearMechLayers ();
        /// <summary>
        /// AddMechLayer takes an existing mechanical layer as an In interface pointer rather than
        /// creating a new one. AddSubStack does the same for substacks.
        /// </summary>
        void AddMechLayer ([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ICMP_MechanicalLayer argLayer);
        void AddSubStack ([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ICMP_SubStack argSubstack);
    }
}
