using System;
using System.Runtime.InteropServices;

namespace SCHInterfaces
{
    /// <summary>
    /// Writes the subcircuits of a project's schematics as sheet documents under an output folder.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISubcircuitExtractor
    {

        /// <summary>
        /// Members found from the implementer in the tree; their native slot order is not known here, so new members belong at the end.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool ExtractFromProject([MarshalAs(UnmanagedType.BStr)] string argProjectPath, [MarshalAs(UnmanagedType.BStr)] string argOutputPath);
    }
}
