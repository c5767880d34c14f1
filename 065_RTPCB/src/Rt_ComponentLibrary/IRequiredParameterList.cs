using System;
using System.Runtime.InteropServices;

namespace Rt_ComponentLibrary
{
    /// <summary>
    /// The required parameters of a component set: adding one, and finding one by name or creating it.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IRequiredParameterList : IAbstractObjectList
    {
        new IntPtr I_ObjectAddress();
        new Int32 Count();
        Int32 Add([MarshalAs(UnmanagedType.Interface)] IRequiredParameter argItem);
        [return: MarshalAs(UnmanagedType.Interface)]
        IRequiredParameter FindOrCreate([In] [MarshalAs(UnmanagedType.BStr)] string argName);
        [return: MarshalAs(UnmanagedType.Interface)]
        IRequiredParameter Find([In] [MarshalAs(UnmanagedType.BStr)] string argName);
    }
}
