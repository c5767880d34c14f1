using System.Runtime.InteropServices;
using RT_MBA.DataModel;

namespace RT_MBA.Controller;

/// <summary>
/// The selection of a multi-board assembly document.
/// </summary>
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[ComVisible(true)]
public interface IMBA_SelectionController {
    [return: MarshalAs(UnmanagedType.Interface)]
    IMBA_ArrayList GetSelectedObjects();
}
