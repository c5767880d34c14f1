using System;
using System.Runtime.InteropServices;

namespace Rt_ComponentLibrary
{
    /// <summary>
    /// The data of a sub part choice, held in ISubPartChoiceDataList. No file of the tree calls a member of its own on it; I_ObjectAddress repeats the base slot as every derived interface here does.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISubPartChoiceData : IAbstractObject
    {
        new IntPtr I_ObjectAddress();
    }
}
