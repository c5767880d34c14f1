using System;
using System.Runtime.InteropServices;

namespace Rt_EDesignData
{
    /// <summary>
    /// The design data server.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEDesignDataInterface
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        IEDesignData_ReleaseManager GetState_ReleaseManager();
        [return: MarshalAs(UnmanagedType.Interface)]
        IEDesignData_GUIActions GetGUIActions();
    }
}
