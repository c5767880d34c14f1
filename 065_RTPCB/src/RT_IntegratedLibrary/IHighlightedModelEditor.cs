using System;
using System.Runtime.InteropServices;
using RT_ClientServerInterface;
using Rt_Schematic;

namespace RT_IntegratedLibrary
{
    /// <summary>
    /// A model editor whose preview form shows pins as selected and reports the pins the user
    /// selects there to a listener.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IHighlightedModelEditor
    {
        void RegisterListener([MarshalAs(UnmanagedType.Interface)] IExternalForm argForm, [MarshalAs(UnmanagedType.Interface)] IComponentPinSelectionListener argListener);
        void ShowPinsAsSelected([MarshalAs(UnmanagedType.Interface)] IExternalForm argForm, [MarshalAs(UnmanagedType.BStr)] string argPins);
    }
}
