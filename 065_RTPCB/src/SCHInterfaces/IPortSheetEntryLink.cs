using System;
using System.Runtime.InteropServices;

namespace SCHInterfaces
{
    /// <summary>
    /// Interface representing a link between a port and a sheet entry.
    /// </summary>
    [Guid("0367E6C2-2DDC-4A3D-B598-D2E6320859B1")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]

    public interface IPortSheetEntryLink
    {
        /// <summary>
        /// Retrieves the sheet entry associated with this link.
        /// </summary>
        /// <returns>The sheet entry.</returns>
        [return: MarshalAs(UnmanagedType.Interface)]
        ISchSheetEntry GetSheetEntry();

        /// <summary>
        /// Retrieves the port associated with this link.
        /// </summary>
        /// <returns>
        /// The port.
        /// </returns>
        [return: MarshalAs(UnmanagedType.Interface)]
        IAdaptedPort GetPort();

        /// <summary>
        /// Checks if the sheet entry is repeated.
        /// </summary>
        /// <returns>True if the sheet entry is repeated, otherwise false.</returns>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetIsSheetEntryRepeated();
    }
}
