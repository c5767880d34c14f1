using System.Runtime.InteropServices;

namespace Rt_SystemDesign
{
    /// <summary>
    /// The document's measurement system, which lengths shown to the user follow.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDrawingDocumentUnits
    {
        MeasurementSystem GetMeasurementSystem();
    }
}
