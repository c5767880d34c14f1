using System;
using System.Runtime.InteropServices;

namespace RT_IntegratedLibrary
{
    /// <summary>
    /// A kind of model library (PCBLIB, SCHLIB ...), as the model type manager knows it.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IModelType
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        IModelEditor Editor();
        [return: MarshalAs(UnmanagedType.BStr)]
        string NameW();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DescriptionW();
    }
}
