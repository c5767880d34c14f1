using System.Runtime.InteropServices;

namespace RT_DragDrop
{
    /// <summary>
    /// A library component carried by drag and drop: its symbol's parameters as a parameter string,
    /// and whether its symbol is loaded and drawn while it is dragged over a document.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDragDropLibraryComponent : IDragDropObject
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetSymbolParameters();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetSymbolDrawn();
        void SetSymbolDrawn([In, MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetSymbolLoaded();
        void SetSymbolLoaded([In, MarshalAs(UnmanagedType.I1)] bool argValue);
    }
}
