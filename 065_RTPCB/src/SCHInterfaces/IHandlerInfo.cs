using System;
using System.Runtime.InteropServices;
using rt_basic;

namespace SCHInterfaces
{
    /// <summary>
    /// One key handler of an interactive process: the key it answers, its process launcher id, its
    /// description and shortcut text, and the action it runs.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IHandlerInfo
    {

        /// <summary>
        /// Members found from the callers and implementers in the tree; their native slot order is not known here, so new members belong at the end.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool CanHandle(int argKey, TShiftState argShiftState);
        void Invoke(object argHandlerArg);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetPLID();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetDescription();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetShortcutText();
        int GetKey();
        TShiftState GetShift();
        int GetKey2();
        TShiftState GetShift2();
        /// <summary>The same id, or the same two key bindings.</summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsSameHandler([In, MarshalAs(UnmanagedType.Interface)] IHandlerInfo argHandlerInfo);
    }
}
