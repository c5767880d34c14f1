/*
 * Declares a COM callback, based on IUnknown, that returns a hit-test result for a graphical
 * object at a point; ISCHPainter.GetState_HitTestResult receives one of these as an argument.
 */
using System.Runtime.InteropServices;

using Rt_Schematic;
using rt_basic;

namespace SCHInterfaces
{
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIUnknown), System.Runtime.InteropServices.GuidAttribute("87C6B361-0FE2-4D84-9CC4-361519AAD8E2")]
    public interface ISCHHitTester
    {
        THitTestResult GetState_HitTestResult([In, MarshalAs(UnmanagedType.Interface)] IGraphicalObject argGrafObject, int argX, int argY);
    }

}
