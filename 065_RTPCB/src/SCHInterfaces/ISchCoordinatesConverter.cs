using System.Runtime.InteropServices;

namespace SCHInterfaces
{
    /// <summary>
    /// A document whose objects came with coordinates of another origin and scale (the electronics
    /// system design document): converts them to the internal coordinates and back.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISchCoordinatesConverter
    {
        double ConvertXCoordinateToOriginal(int intXCoord);
        double ConvertYCoordinateToOriginal(int intYCoord);
        int ConvertXCoordinateToInternal(double origXCoord);
        int ConvertYCoordinateToInternal(double origYCoord);
    }
}
