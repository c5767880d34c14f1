using System.Runtime.InteropServices;
using RT_MBA.Types;

namespace RT_MBA.DataModel;

/// <summary>
/// The root of an MBA document: its placed super assemblies and its measurement system.
/// </summary>
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[ComVisible(true)]
public interface IMBA_DocumentDataModel : IMBA_CoreObjectDataModel {
    /// <summary>
    /// </summary>
    /// <returns> the parts placed in the document. </returns>
    [return: MarshalAs(UnmanagedType.Interface)]
    IMBA_ArrayList GetSuperAssemblies();

    TMBAMeasurementSystem GetMeasurementSystem();

    void SetMeasurementSystem([In] TMBAMeasurementSystem argMeasurementSystem);

    [return: MarshalAs(UnmanagedType.Interface)]
    IMBA_TreeNode GetTree();
}
