using System;
using System.Runtime.InteropServices;

namespace SCHInterfaces
{
    /// <summary>
    /// Timing of one paint pass of the schematic view.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPainterLogger
    {

        /// <summary>
        /// Members found from the implementer in the tree; their native slot order is not known here, so new members belong at the end.
        /// </summary>
        void BeginPaint();
        void EndPaint();
    }
}
