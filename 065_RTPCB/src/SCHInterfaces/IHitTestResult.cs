/*
 * Exposes to COM one query that hit-tests a graphical object at an integer X, Y point and returns
 * a THitTestResult.
 */
using System;
using System.Runtime.InteropServices;
using Basic;
using Rt_Schematic;
using rt_basic;
using SCHInterfaces;

namespace SCHInterfaces
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("E4878188-A8AD-4E76-8C76-0FF90F21A818")]
    public interface IHitTestResult
    {
        THitTestResult GetState_HitTestResult([In, MarshalAs(UnmanagedType.Interface)] IGraphicalObject argGrafObject, int argX, int argY);
    }
}
