//------------------------------------------------------------------
// This is a intermediate interface to implement the workspace
// Model designed as public
// IWSM_Structure
//------------------------------------------------------------------
using System;
using System.Runtime.InteropServices;


namespace WS_Interfaces
{
    /// <summary>
    /// Flat, indexed list of structure items; valid indexes run from zero to ItemCount minus one.
    /// </summary>
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("2F6D6677-933E-43AA-B767-560ACEE98472")]
    public interface IWSM_Structure
    {
        int ItemCount();

        [return: MarshalAs(UnmanagedType.Interface)]
        IWSM_StructureItem GetItem(int argIndex);

    }
}
