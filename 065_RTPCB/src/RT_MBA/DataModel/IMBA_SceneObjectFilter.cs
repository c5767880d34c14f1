using System;
using System.Runtime.InteropServices;

namespace RT_MBA.DataModel;

/// <summary>
/// The scene filter callback allow the user to filter the result of a scene object query. E.g.
/// IMBA_SceneObjectDataModel::GetCollection
/// </summary>
[Guid("5B1E9E88-07C7-4B3C-BE10-9389ECA0CF97")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[ComVisible(true)]
public interface IMBA_SceneObjectFilter {
    /// <summary>
    /// </summary>
    /// <param name="argobject"> scene object to query </param>
    /// <returns> true if the item is accepted. </returns>
    [return: MarshalAs(UnmanagedType.I1)]
    bool Filter([MarshalAs(UnmanagedType.Interface), In] IMBA_SceneObjectDataModel argObject);
}
