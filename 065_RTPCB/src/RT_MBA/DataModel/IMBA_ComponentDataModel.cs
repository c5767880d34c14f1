using System.Runtime.InteropServices;

namespace RT_MBA.DataModel;

/// <summary>
/// A component placed on a part of the MBA document.
/// </summary>
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[ComVisible(true)]
public interface IMBA_ComponentDataModel : IMBA_CoreObjectDataModel {
}
