using System.Runtime.InteropServices;

namespace RT_MBA.DataModel;

/// <summary>
/// A component placed on a part of the MBA document.
/// </summary>
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[ComVisible(true)]
public interface IMBA_ComponentDataModel : IMBA_CoreObjectDataModel {
    /// <returns> the PCB data of this component (designator, placement, library and vault identity). </returns>
    [return: MarshalAs(UnmanagedType.Interface)]
    IMBA_ComponentPCBParamsDataModel GetPCBParams();

    /// <returns> the footprint this component is placed with. </returns>
    [return: MarshalAs(UnmanagedType.Interface)]
    IMBA_FootprintDataModel GetFootprint();
}
