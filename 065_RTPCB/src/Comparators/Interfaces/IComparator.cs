using System.Runtime.InteropServices;

namespace Comparators.Interfaces;

/// <summary>
/// Base of the document comparators (IDocumentComparator). No file of the tree calls a member on it.
/// </summary>
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IComparator
{
}
