using System;
using System.Runtime.InteropServices;

namespace Rt_ComponentLibrary
{
    /// <summary>
    /// The required models of a component set. No file of the tree calls a member of its own on it; the base slots are repeated as every list here does.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IRequiredModelList : IAbstractObjectList
    {
        new IntPtr I_ObjectAddress();
        new Int32 Count();
    }
}
