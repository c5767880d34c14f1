using System.Runtime.InteropServices;

namespace RT_MBA.DataModel;

/// <summary>
/// The pad a pin of the MBA document sits on.
/// </summary>
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[ComVisible(true)]
public interface IMBA_PadDataModel : IMBA_CoreObjectDataModel {
}
