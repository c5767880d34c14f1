/*
 * Declares a COM interface for one difference node, extending IDifference. It exposes the two
 * compared objects and their parents, the object kind and difference kind, a tree description, an
 * image index and a synchronize decision that can be read and set. It can also cross-probe, run an
 * ECO action in a given mode, and take child differences.
 */
using System;
using System.Runtime.InteropServices;

namespace Differences.Interfaces
{
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.Guid("2C2B5932-08D6-4AF7-9AB9-1B2976527A6C")]
    public interface IDifference_HierarchicalObject : IDifference
    {
        /// <summary>
        /// The object address comes back as a raw pointer, which the interop layer passes through
        /// without managing what it points to.
        /// </summary>
        System.IntPtr ObjectAdress();
        RT_Workspace.TWorkspaceObjectId GetObjectKind();
        RT_Workspace.TDifferenceKind GetDifferenceKind();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        System.String GetState_TreeDescriptorString();
        /// <summary>
        /// TSynchronizeDecision is byte-backed, so a byte outside eUpdateNone through
        /// UserAssignedToSourceChanges is not a defined decision.
        /// </summary>
        TSynchronizeDecision GetSynchronizeDecision();
        void SetSynchronizeDecision(TSynchronizeDecision argValue);
        void DoCrossProbe();
        System.Int32 GetImageIndex();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        RT_Workspace.IDMObject GetObject1();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        RT_Workspace.IDMObject GetObject2();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        RT_Workspace.IDMObject GetParentOfObject1();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        RT_Workspace.IDMObject GetParentOfObject2();
        /// <summary>
        /// The result is marshaled as a one-byte boolean rather than the default four-byte Win32
        /// BOOL, so the native side must return a single byte.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        System.Boolean DoEcoAction(RT_Workspace.TECO_Mode argMode);
        void AddChildDifference([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IDifference argDifference);
    }
}
