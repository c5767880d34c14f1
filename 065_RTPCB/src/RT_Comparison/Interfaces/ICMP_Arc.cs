using System;
using System.Runtime.InteropServices;

namespace RT_Comparison.Interfaces;

/// <summary>
/// An arc of a compared PCB: placed like every primitive (location, rotation), with its shape in an
/// arc geometry relative to the location.
/// </summary>
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface ICMP_Arc : ICMP_Primitive, ICMP_PCBObject, ICMP_Object
{
    [return: MarshalAs(UnmanagedType.Interface)]
    ICMP_ArcGeometry GetGeometry();
}
