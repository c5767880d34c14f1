/*
 * Gives a COM view of one harness bundle's content: the bundle itself plus an indexed list of
 * sub-line entries, sized by GetSubLinesContentCount.
 */
namespace Rt_Schematic;

using global::System.Runtime.InteropServices;
using global::Rt_Schematic;

[ComVisible(true)]
[InterfaceType(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
[Guid("DD8B561F-9905-488C-A3CD-3FDD98E9FDEE")]
public interface ISch_HarnessBundleContent
{
    [return: MarshalAs(UnmanagedType.Interface)]
    ISch_HarnessBundle GetBundle();

    [return: MarshalAs(UnmanagedType.Interface)]
    ISch_HarnessBundleSubLineContent GetSubLineContent(int argIndex);

    int GetSubLinesContentCount();
}
