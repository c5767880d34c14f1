using System;
using System.Runtime.InteropServices;

namespace RT_PCB;

/// <summary>
/// Interface definition for the IPCB_MatrixItemEnumerator Interface
/// </summary>
[ComVisible(true)]
[Guid("8FCDE9FE-5AC4-46CA-B203-AB5A9E708A11")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IPCB_MatrixItemEnumerator
{
    /// <summary>
    /// Returns the name of the currently pointed at item.
    /// </summary>

    [return: MarshalAs(UnmanagedType.BStr)]
    string ItemName();

    /// <summary>
    /// Returns the type of the currently pointed at item.
    /// </summary>

    TMatrixItemType ItemType();

    /// <summary>
    /// Use Next to enumerate to the next item within the matrix. Returns TRUE if
    /// there are more items within the enumerator.
    /// After calling next the status of the item can be made with the
    /// appropriate ItemName and ItemType methods.
    /// </summary>

    [return: MarshalAs(UnmanagedType.I1)]
    bool Next();
}
