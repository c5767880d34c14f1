using System.Runtime.InteropServices;
using RT_SystemDesign.ECO;

namespace RT_MBA.DataModel;

/// <summary>
/// A logical connection between the parts of a multi-board assembly: its ECO properties (the
/// designator) and its type (direct, cable, harness...).
/// </summary>
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[ComVisible(true)]
public interface IMBA_ConnectionDataModel : IMBA_CoreObjectDataModel {
    [return: MarshalAs(UnmanagedType.Interface)]
    IMBA_ECOProperties GetECOProperties();

    TSdConnectionType GetConnectionType();
}

/// <summary>
/// A board placed in a multi-board assembly: whether it is shown.
/// </summary>
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[ComVisible(true)]
public interface IMBA_BoardDataModel : IMBA_CoreObjectDataModel {
    bool GetVisible();
}
