using System;
using System.Runtime.InteropServices;

namespace DelphiObjects_Interfaces
{
    /// <summary>
    /// A GDI+ metafile that CreateGdiPlusMetafile wraps as an IMetafile. No file of the tree calls a member on it.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IGdiPlusMetafile
    {
    }
}
