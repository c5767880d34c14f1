/*
 * Declares an IUnknown-based COM interface of cleanup helpers for a region shape. CleanUp and
 * GetSmallSegments take an int tolerance, and GetSmallSegments returns its result as an
 * ICoordPointPairList.
 */
using System.Runtime.InteropServices;

namespace RT_PCB;

[ComVisible(true)]
[Guid("3AA8735E-A8F1-4FA2-9597-57AB7BD98A72")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IPCB_RegionShape_Utils
{
    /* IRegionShape_Utils Methods */
    void RemoveRedundantVertices();
    void CleanUp(int argTolerance);
    [return: MarshalAs(UnmanagedType.Interface)]
    ICoordPointPairList GetSmallSegments(int argTolerance);
}
