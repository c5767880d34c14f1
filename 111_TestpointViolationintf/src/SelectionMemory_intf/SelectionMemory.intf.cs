/*
 * Declares a COM interface that manages numbered selection memories, each addressed by
 * argMemoryIndex. Each memory can be locked, cleared, highlighted, counted, reported as a status
 * string, and copied to or from the current selection. It shares the native and managed wrapper
 * accessors and the dispose call of the other implementation interfaces.
 */
using System;
using System.Runtime.InteropServices;

using Datalib0_intf;
using RT_Workspace;
using BaseImplementation_intf;

namespace SelectionMemory_intf
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("455f4830-5973-5249-be89-7bf2d2080060")]
    public interface ISelectionMemoryManagerImplementation : IBaseImplementation
    {
        IntPtr GetOrCreateNativeWrapper();
        void SetNativeWrapper(IntPtr argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        object GetOrCreateManagedWrapper();
        void SetManagedWrapper([In] [MarshalAs(UnmanagedType.Interface)] object argValue);
        new void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);
        void InitAfterCreation([In] [MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argOwnerBoard);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetLocked(int argMemoryIndex);
        void SetLocked(int argMemoryIndex, [MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The highlight method set is passed by value, and argClearExisting is marshaled as a
        /// one-byte bool.
        /// </summary>
        void DoHighlight(int argMemoryIndex, THighlightMethodSet argHighlightMethods, [MarshalAs(UnmanagedType.I1)] bool argClearExisting);
        void Import_FromSelection(int argMemoryIndex);
        void Import_FromSelectionPlus(int argMemoryIndex);
        void Export_ToSelection(int argMemoryIndex);
        void Export_ToSelectionPlus(int argMemoryIndex);
        void ClearMemory(int argMemoryIndex);
        /// <summary>
        /// The status text is returned as a BSTR, which the marshaler converts to a managed string.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string MemoryStatusString(int argMemoryIndex);
        int ObjectCount(int argMemoryIndex);
        void ResetMemoryCache(int argMemoryIndex);
    }
}
