/*
 * Declares the COM interface that returns a model file's text by file name and finds the line of a
 * named top-level model, of a given int type, within given text.
 */
using System;
using System.Runtime.InteropServices;

namespace Rt_AdvSim
{
    /// <summary>
    /// The simulation support server.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISimExternalSupport
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetModelFileText([In, MarshalAs(UnmanagedType.BStr)] string argFileName);
        uint GetTopLevelModelLine([In, MarshalAs(UnmanagedType.BStr)] string argText, [In, MarshalAs(UnmanagedType.BStr)] string argModelName, int argModelType);
    }
}
