using System.Runtime.InteropServices;

namespace RT_MBA.DataModel;

/// <summary>
/// A 3D body of a footprint (part 286's footprints take none: AddBody and GetBody refuse).
/// </summary>
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[ComVisible(true)]
public interface IMBA_Body3DDataModel : IMBA_CoreObjectDataModel {
}
