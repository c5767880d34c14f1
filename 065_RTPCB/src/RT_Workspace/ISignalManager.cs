using System;
using System.Runtime.InteropServices;
using rt_basic;

namespace RT_Workspace
{
    /// <summary>
    /// Host interface ISignalManager: a document's signal manager (sub nets, instances, signals, entity ports).
    /// </summary>
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISignalManager : IDMObject
    {
    }
}
