using System;
using System.Runtime.InteropServices;

namespace RT_Workspace
{
    /// <summary>
    /// Makes the schematic compilator of the schematic compilation assembly.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISchCompilatorFactory
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        ISchCompilator CreateSchCompilator();
    }
}
