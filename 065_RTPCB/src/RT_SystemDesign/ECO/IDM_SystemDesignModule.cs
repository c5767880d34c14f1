using System;
using System.Runtime.InteropServices;

namespace RT_SystemDesign.ECO
{
    /// <summary>
    /// A module of a system design, with the source document it comes from.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDM_SystemDesignModule : IDM_SystemDesignObject
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_Source();
    }
}
