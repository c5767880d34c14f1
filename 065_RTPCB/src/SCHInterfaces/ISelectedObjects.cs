/*
 * Declares the COM contract, exposed through IUnknown under a fixed GUID, for reading and changing
 * a set of selected graphical objects. The interface derives only from IUnknown, so each method's
 * place in the declaration fixes its vtable slot. Reordering or removing members would therefore
 * break any caller or implementer built against the current layout.
 */
namespace SCHInterfaces
{
    using RT_SafeInterfaceList;
    using RT_Symbol;
    using RT_Workspace;
    using System;
    using System.Runtime.InteropServices;
    using rt_basic;

    [Guid("F703B72B-A387-43E8-96A4-A1889027DD12"), ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISelectedObjects
    {
        void BeginUpdate();
        void EndUpdate();
        void SingleObject([In, MarshalAs(UnmanagedType.Interface)] IGraphicalObject argP);
        void Add([In, MarshalAs(UnmanagedType.Interface)] IGraphicalObject argP);
        void Delete([In, MarshalAs(UnmanagedType.Interface)] IGraphicalObject argP);
        /// <summary>
        /// The bool result is marshaled as one byte, not as the four-byte Win32 BOOL used by
        /// default, so the other side must read a single byte.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool Includes([In, MarshalAs(UnmanagedType.Interface)] IGraphicalObject argP);
        [return: MarshalAs(UnmanagedType.I1)]
        bool IncludesObjOrOwnerGroup([In, MarshalAs(UnmanagedType.Interface)] IGraphicalObject argP);
        void Clear();
        int Count();
        int CountWithoutSchematicBlocksObjects();
        [return: MarshalAs(UnmanagedType.Interface)]
        IGraphicalObject At(int argIndex);
        void GetState([MarshalAs(UnmanagedType.Interface)] ISafeInterfaceList argList);
        int GetState_AppropriateCursor(int argX, int argY, [In, MarshalAs(UnmanagedType.Interface)] IHitTestResult argHitTestObj);
        void MarkCentrePointAsDirty();
        TLocation GetStateCentrePoint();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsSelectionAllowed([In, MarshalAs(UnmanagedType.Interface)] IGraphicalObject argP);
        void ForceSelectionChangedNotify();
    }
}
