//------------------------------------------------------------------
// This is a intermediate interface to implement the workspace
// Model designed as public
// IWSM_StructureItem
//------------------------------------------------------------------
using System;
using System.Runtime.InteropServices;

namespace WS_Interfaces
{
    /// <summary>
    /// One structure item. It exposes its type and parameter values only as strings.
    /// </summary>
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("D6CDB13C-99ED-4F95-8764-144815BECB5D")]
    public interface IWSM_StructureItem
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string ItemType();

        /// <summary>
        /// Looks up a parameter value by name; the name is passed in as a BSTR.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string ParameterValueByName([In] [MarshalAs(UnmanagedType.BStr)] string argName);

    }


}
