using System.Runtime.InteropServices;

namespace Rt_SystemDesign
{
    /// <summary>
    /// An element of a note on a system design drawing.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDrawingObjectNoteElement
    {
        int GetIdentity();
    }
}
