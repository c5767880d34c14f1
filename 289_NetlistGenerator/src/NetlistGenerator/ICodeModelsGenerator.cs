/*
 * Declares a COM contract with one parameterless generation call and three text-returning methods,
 * each string marshaled to unmanaged callers as a BSTR.
 */
using System;
using System.Runtime.InteropServices;

namespace NetlistGenerator
{
    /// <summary>
    /// IUnknown-only, so COM clients bind through the vtable in declared member order; reordering
    /// or inserting methods breaks existing callers.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("FBD394CC-3DD1-4638-8649-68EAF613DBDD")]
    public interface ICodeModelsGenerator
    {
        // Handling digital data
        void Generate();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetDigitalDataText();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetComponentsText();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetModelsText();
    }
}
