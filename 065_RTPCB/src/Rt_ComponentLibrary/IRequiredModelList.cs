using System;
using System.Runtime.InteropServices;

namespace Rt_ComponentLibrary
{
    /// <summary>
    /// The required models of a component set: the base slots repeated as every list here does, then the
    /// required model of a model kind found (made when missing) and one more added for a kind.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IRequiredModelList : IAbstractObjectList
    {
        new IntPtr I_ObjectAddress();
        new Int32 Count();
        [return: MarshalAs(UnmanagedType.Interface)]
        IRequiredModel FindOrCreate([In] [MarshalAs(UnmanagedType.BStr)] string argModelKind);
        [return: MarshalAs(UnmanagedType.Interface)]
        IRequiredModel AddForModelKind([In] [MarshalAs(UnmanagedType.BStr)] string argModelKind);
    }
}
