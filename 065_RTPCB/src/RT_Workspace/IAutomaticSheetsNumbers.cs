using System;
using System.Runtime.InteropServices;
using rt_basic;

namespace RT_Workspace
{
    /// <summary>
    /// Host interface IAutomaticSheetsNumbers: the sheet numbers the project gives its sheets automatically.
    /// </summary>
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAutomaticSheetsNumbers
    {
        int GetSheetNumber([MarshalAs(UnmanagedType.BStr)] string schematicUniqueId);
        int GetTotalSheetsNumber();
    }
}
