using System;
using System.Runtime.InteropServices;

namespace RT_DotNetHelperFactory
{
    /// <summary>
    /// The host's screen resources for .NET code: its cursors by identifier (the drag cursors).
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IScreenAdapter
    {
        /// <summary>The handle of the host's cursor of the identifier.</summary>
        IntPtr GetCursors(int argCursorId);
    }
}
