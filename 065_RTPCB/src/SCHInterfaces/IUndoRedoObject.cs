using System.Runtime.InteropServices;

namespace SCHInterfaces
{
    /// <summary>
    /// One elementary change of an undo cluster (the data model's UndoRedoObject). The callers use
    /// only the class.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IUndoRedoObject
    {
    }
}
