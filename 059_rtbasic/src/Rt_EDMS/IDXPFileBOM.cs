using System;
using System.Runtime.InteropServices;

namespace Rt_EDMS
{
    /// <summary>
    /// A BOM file of a vault item revision, made by DelphiObjects_Interfaces CreateFileBOM and filled
    /// by LoadFile.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDXPFileBOM
    {
        void LoadFile([In, MarshalAs(UnmanagedType.BStr)] string argFileName);
    }
}
