using System;
using System.Runtime.InteropServices;

namespace Rt_Schematic
{
    /// <summary>
    /// A schematic painter with no document view of its own, which the schematic server creates to
    /// measure text: the rectangle a string takes in a font at a location.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISch_DocumentPainterView
    {
        void GetStringMaxMin(rt_basic.TLocation argLocation, [In, MarshalAs(UnmanagedType.BStr)] string argS, int argFontId, out Basic.TCoordRect argRect);
    }
}
