using System.Runtime.InteropServices;

namespace RT_DragDrop
{
    /// <summary>
    /// A device sheet dragged onto a schematic: its parameters, and whether the sheet is loaded and
    /// drawn while it is dragged.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDragDropDeviceSheet : IDragDropObject
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetDeviceSheetParameters();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetDeviceSheetDrawn();
        void SetDeviceSheetDrawn([In, MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetDeviceSheetLoaded();
        void SetDeviceSheetLoaded([In, MarshalAs(UnmanagedType.I1)] bool argValue);
    }
}
