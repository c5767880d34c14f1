using System;
using System.Runtime.InteropServices;

namespace Rt_Schematic
{
    /// <summary>
    /// Hears the pins selected in a model editor (a symbol's or footprint's preview), as the
    /// selected pins' text.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IModelEditorSelectionListener
    {
        void PinSelectionChanged([In, MarshalAs(UnmanagedType.BStr)] string argNewSelectedPins);
    }
}
