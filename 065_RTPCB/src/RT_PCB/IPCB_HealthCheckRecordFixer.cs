/*
 * Declares Fix and IsUndoRedoHandledByImpl. Each returns a bool marshaled as one byte rather than
 * as a four-byte Win32 BOOL.
 */
using System.Runtime.InteropServices;

namespace RT_PCB;

/// <summary>IPCB_HealthCheckRecordFixer interface</summary>
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("90A950B0-A7BC-448F-B888-BC2FF0EA8F7F")]
public interface IPCB_HealthCheckRecordFixer
{
    [return: MarshalAs(UnmanagedType.I1)]
    bool Fix();
    [return: MarshalAs(UnmanagedType.I1)]
    bool IsUndoRedoHandledByImpl();
}
