using System;
using System.Runtime.InteropServices;

namespace RT_SchDataModel
{
    /// <summary>
    /// Harness core of the schematic data model: creates harness documents and gives out the harness project and helpers.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IHarnessCore
    {
    }
}
