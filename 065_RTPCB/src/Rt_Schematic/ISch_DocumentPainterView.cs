using System;
using System.Runtime.InteropServices;

namespace Rt_Schematic
{
    /// <summary>
    /// A schematic painter the schematic server creates: it measures text (the rectangle a string
    /// takes in a font at a location) and paints a document given to it (a preview's form).
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISch_DocumentPainterView
    {
        void GetStringMaxMin(rt_basic.TLocation argLocation, [In, MarshalAs(UnmanagedType.BStr)] string argS, int argFontId, out Basic.TCoordRect argRect);
        void SetState_DocumentToPaint([In, MarshalAs(UnmanagedType.Interface)] ISch_Document argDocument);
        void Refresh();
    }
}
