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
    }
}
