using System;
using SCHInterfaces;
using System.Runtime.InteropServices;

namespace SCHInterfaces
{
    /// <summary>
    /// Interface representing a notification related to a polyline cutter.
    /// </summary>
    [Guid("AEA03360-90FA-492D-A252-021F8C081D61")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPolylineCutterNotification : IEditObjectNotification, IAssistantNotification
    {
        /// <summary>
        /// Retrieves the current code associated with the polyline cutter's state.
        /// </summary>
        /// <returns>The current code.</returns>
        int GetState_Code();

        /// <summary>
        /// Retrieves the current graphical object associated with the polyline cutter's state.
        /// </summary>
        /// <returns>The current graphical object.</returns>
        [return: MarshalAs(UnmanagedType.Interface)]
        IGraphicalObject GetState_GraphicalObject();

        /// <summary>
        /// Retrieves the current document associated with the polyline cutter's state.
        /// </summary>
        /// <returns>The current document.</returns>
        [return: MarshalAs(UnmanagedType.Interface)]
        ISchDocument GetState_Document();
    }
}
