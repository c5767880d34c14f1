using System.Runtime.InteropServices;

namespace RT_DragDrop
{
    /// <summary>
    /// A library component carried by drag and drop: its symbol's parameters as a parameter string.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDragDropLibraryComponent : IDragDropObject
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetSymbolParameters();
    }
}
