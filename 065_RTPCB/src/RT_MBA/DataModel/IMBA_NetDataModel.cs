using System.Runtime.InteropServices;

namespace RT_MBA.DataModel;

/// <summary>
/// A net of a part of the MBA document.
/// </summary>
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[ComVisible(true)]
public interface IMBA_NetDataModel : IMBA_CoreObjectDataModel {
}
