/*
 * Describes one named sub-line entry through three indexed lists: bundles, sub-line data and
 * sub-wire data. Each list is read by index with its Get method and sized by its matching count
 * method.
 */
namespace Rt_Schematic;

using global::System.Runtime.InteropServices;
using global::Rt_Schematic;

[ComVisible(true)]
[InterfaceType(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
[Guid("6F3A8D27-0CF8-4BB2-AED8-B6C6AA5FB311")]
public interface ISch_HarnessBundleSubLineContent
{
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetName();

    [return: MarshalAs(UnmanagedType.Interface)]
    ISch_HarnessBundle GetBundle(int argIndex);

    int GetBundlesCount();

    [return: MarshalAs(UnmanagedType.Interface)]
    ISch_HarnessBundleSubLineData GetSubLineData(int argIndex);

    int GetSubLinesDataCount();

    [return: MarshalAs(UnmanagedType.Interface)]
    ISch_HarnessWireData GetSubWireData(int argIndex);

    int GetSubWiresDataCount();
}
