/*
 * Supplies loggers, either a named one from CreateLogger or the default one, and reports whether
 * logging is on and at which TLogLevel, with the bool passed as one byte.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_LoggerInterfaces
{
    /// <summary>
    /// Hands out the host's loggers, got through IClientAPI_Interface.GetLogManager.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ILogManager
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        ILogger CreateLogger([In, MarshalAs(UnmanagedType.BStr)] string argName);
        [return: MarshalAs(UnmanagedType.Interface)]
        ILogger GetDefaultLogger();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetLoggingEnabled();
        TLogLevel GetLogLevel();
    }
}
