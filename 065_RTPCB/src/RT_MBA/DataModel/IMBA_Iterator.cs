using System.Runtime.InteropServices;

namespace RT_MBA.DataModel;

/// <summary>
/// An iterator over an IMBA_ArrayList (part 286's lists offer none: GetIterator refuses).
/// </summary>
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[ComVisible(true)]
public interface IMBA_Iterator {
}
