/*
 * Sends messages to the host log, either through one method per level from Trace to Fatal, or
 * through Log with an explicit TLogLevel. The levelled LogStartProcess and LogStopProcess
 * overloads come after the plain ones and take their own vtable slots, in declaration order.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_LoggerInterfaces
{
    /// <summary>
    /// Writes to the host log; LogStartProcess and LogStopProcess bracket a named process (the forms with
    /// a level log at that level).
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ILogger
    {
        void Trace([In, MarshalAs(UnmanagedType.BStr)] string argMessage);
        void Debug([In, MarshalAs(UnmanagedType.BStr)] string argMessage);
        void Info([In, MarshalAs(UnmanagedType.BStr)] string argMessage);
        void Warn([In, MarshalAs(UnmanagedType.BStr)] string argMessage);
        void Error([In, MarshalAs(UnmanagedType.BStr)] string argMessage);
        void Fatal([In, MarshalAs(UnmanagedType.BStr)] string argMessage);
        void LogStartProcess([In, MarshalAs(UnmanagedType.BStr)] string argProcessName, [In, MarshalAs(UnmanagedType.BStr)] string argDetails);
        void LogStopProcess([In, MarshalAs(UnmanagedType.BStr)] string argProcessName, [In, MarshalAs(UnmanagedType.BStr)] string argDetails);
        /// <summary>
        /// Log takes the level at run time, while the named methods fix it in advance.
        /// </summary>
        void Log([In] TLogLevel argLevel, [In, MarshalAs(UnmanagedType.BStr)] string argMessage);
        void LogStartProcess([In, MarshalAs(UnmanagedType.BStr)] string argProcessName, [In, Optional, MarshalAs(UnmanagedType.BStr)] string argDetails, [In] TLogLevel level);
        /// <summary>
        /// Unlike the two-argument form, this overload returns a long.
        /// </summary>
        long LogStopProcess([In, MarshalAs(UnmanagedType.BStr)] string argProcessName, [In, Optional, MarshalAs(UnmanagedType.BStr)] string argDetails, [In] TLogLevel level);
    }
}
