using System;
using System.Runtime.InteropServices;

namespace DelphiObjects_Interfaces
{
    /// <summary>
    /// A node of the outline (bookmarks) of a PDF document. No file of the tree calls a member on it.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPDFOutlineWrapper
    {
    }
}
