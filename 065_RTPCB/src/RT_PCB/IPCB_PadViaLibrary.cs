/*
 * Exposes a named pad/via template library. It offers count and index access, lookup by id, adding
 * a template directly or from a primitive, removal and a duplicate check. Templates cross as
 * interface wrappers.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_PCB
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_PadViaLibrary
    {
        string GetState_LibraryName();

        /// <summary>
        /// Read the count, then index with ints below it. AddTemplate and RemoveTemplate change the
        /// set, so read the count again after either one.
        /// </summary>
        int GetState_Count();

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_PadViaTemplate GetState_Template(int argIndex);

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_PadViaTemplate FindTemplate(string argId);

        void AddTemplate([MarshalAs(UnmanagedType.Interface)] IPCB_PadViaTemplate argTemplate);

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_PadViaTemplate AddTemplateByPrimitive([MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argPrimitive);

        void RemoveTemplate([MarshalAs(UnmanagedType.Interface)] IPCB_PadViaTemplate argTemplate);

        [return: MarshalAs(UnmanagedType.I1)]
        Boolean CheckDublicate([MarshalAs(UnmanagedType.Interface)] IPCB_PadViaTemplate argTemplate);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_LibraryID();
    }
}
