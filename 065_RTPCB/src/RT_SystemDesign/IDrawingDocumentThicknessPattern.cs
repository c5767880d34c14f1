using System.Runtime.InteropServices;

namespace Rt_SystemDesign
{
    /// <summary>
    /// A line thickness the document offers.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDrawingDocumentThicknessPattern
    {
    }
}
