/*
 * Declares a COM interface for a schematic difference node that repeats each member of
 * IDifference_HierarchicalObject with new. A derived COM interface's vtable gets only the members
 * it declares itself. The base members are copied here in the same sequence so they occupy the
 * leading slots after IUnknown.
 */
using System;
using System.Runtime.InteropServices;

namespace Differences.Interfaces
{
    /// <summary>
    /// This IID is separate from both the base and the PCB node interfaces, so each can be queried
    /// on its own.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.Guid("72C67BE7-3A12-4DF9-A217-5B2A484B8675")]
    public interface IDifference_HierarchicalSCHObject : IDifference_HierarchicalObject, IDifference
    {
        /// <summary>
        /// Keep these members in exactly the base interface's sequence and with the same
        /// marshaling, or calls from native code land in the wrong slot.
        /// </summary>
        new System.IntPtr ObjectAdress();
        new RT_Workspace.TWorkspaceObjectId GetObjectKind();
        new RT_Workspace.TDifferenceKind GetDifferenceKind();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        new System.String GetState_TreeDescriptorString();
        new TSynchronizeDecision GetSynchronizeDecision();
        new void SetSynchronizeDecision(TSynchronizeDecision argValue);
        new void DoCrossProbe();
        new System.Int32 GetImageIndex();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        new RT_Workspace.IDMObject GetObject1();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        new RT_Workspace.IDMObject GetObject2();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        new RT_Workspace.IDMObject GetParentOfObject1();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        new RT_Workspace.IDMObject GetParentOfObject2();
        /// <summary>
        /// The ECO result is a single-byte boolean here too.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        new System.Boolean DoEcoAction(RT_Workspace.TECO_Mode argMode);
        new void AddChildDifference([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IDifference argDifference);
    }
}
