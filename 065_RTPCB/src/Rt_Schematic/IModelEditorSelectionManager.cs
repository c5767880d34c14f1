using System;
using System.Runtime.InteropServices;

namespace Rt_Schematic
{
    /// <summary>
    /// The model editors' pin selection, handed to the listeners registered for a model.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IModelEditorSelectionManager
    {
        void RegisterSelectionListener([In, MarshalAs(UnmanagedType.Interface)] IModelEditorSelectionListener argListener, [In, MarshalAs(UnmanagedType.BStr)] string argModelId);
        void UnregisterSelectionListener([In, MarshalAs(UnmanagedType.Interface)] IModelEditorSelectionListener argListener);
        /// <summary>Hands the pins selected in a model's editor to the listeners of the model.</summary>
        void NotifyPinSelectionChanged([In, MarshalAs(UnmanagedType.BStr)] string argNewSelectedPins, [In, MarshalAs(UnmanagedType.BStr)] string argModelId);
    }
}
