using System;
using System.Runtime.InteropServices;

namespace SCHInterfaces
{
    /// <summary>
    /// Timing log of a run: BeginLog starts it, LogTime adds a timed step, EndLog writes it.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ITimeLogger
    {

        /// <summary>
        /// Members found from the implementer in the tree; their native slot order is not known here, so new members belong at the end.
        /// </summary>
        void BeginLog();
        void LogTime([MarshalAs(UnmanagedType.BStr)] string argMsg);
        void EndLog();
    }
}
