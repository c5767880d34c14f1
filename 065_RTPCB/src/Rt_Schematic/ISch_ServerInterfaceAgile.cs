using System;
using System.Runtime.InteropServices;

namespace Rt_Schematic
{
    /// <summary>
    /// Schematic server entry point that works before the full schematic server is started: preferences and document lookup by path or id.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISch_ServerInterfaceAgile
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        ISch_Preferences GetState_SchPreferences();

        [return: MarshalAs(UnmanagedType.Interface)]
        ISch_Document GetSchDocumentByPath([In, MarshalAs(UnmanagedType.BStr)] string argPath);

        [return: MarshalAs(UnmanagedType.Interface)]
        ISch_Document LoadSchDocumentByPath([In, MarshalAs(UnmanagedType.BStr)] string argPath);

        [return: MarshalAs(UnmanagedType.Interface)]
        ISch_Document GetSchDocumentBySchDocID(int argSchDocID);
    }
}
