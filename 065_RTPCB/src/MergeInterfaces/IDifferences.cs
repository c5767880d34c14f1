using System.Runtime.InteropServices;

namespace MergeInterfaces;

/// <summary>
/// The differences of a board in a PCB merge view. No file of the tree calls a member on it.
/// </summary>
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IDifferences
{
}
