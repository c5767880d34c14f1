using System;
using System.Runtime.InteropServices;

namespace RT_MBA.DataModel;

/// <summary>
/// Defines a common interface for objects that contain an external zone. In other words, objects
/// are parts and components. Components are subremarks of parts,
/// </summary>
[Guid("8342AD5A-072B-40A5-8ED9-8E5A71A4DAD9")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[ComVisible(true)]
public interface IMBA_PartItemDataModel {
    /// <summary>
    /// </summary>
    /// <returns> the parent part for this component. </returns>
    [return: MarshalAs(UnmanagedType.Interface)]
    IMBA_PartDataModel GetOwnerPart();

    /// <summary>
    /// </summary>
    /// <param name="argvalue"> sets the parent part for this component. </param>
    void SetOwnerPart([MarshalAs(UnmanagedType.Interface), In] IMBA_PartDataModel argValue);
}
