using System.Runtime.InteropServices;

namespace Rt_SystemDesign
{
    /// <summary>
    /// One end of a connection; the id is the entry's id in the document.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDrawingObjectConnectionEntry
    {
        int GetEntryId();
    }
}
