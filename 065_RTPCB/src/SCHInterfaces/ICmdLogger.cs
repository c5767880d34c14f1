using System;
using System.Runtime.InteropServices;

namespace SCHInterfaces
{
    /// <summary>
    /// Timing log of one interactive command: its start, initialisation, messages, paints and finish.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICmdLogger
    {

        /// <summary>
        /// Members found from the callers and implementers in the tree; their native slot order is not known here, so new members belong at the end.
        /// </summary>
        void BeginCmd([MarshalAs(UnmanagedType.BStr)] string argName);
        void EndCmd();
        void EndInit();
        void BeginFinish();
        void BeginMessage(int argCode);
        void EndMessage();
        void BeginPaint();
        void EndPaint();
    }
}
