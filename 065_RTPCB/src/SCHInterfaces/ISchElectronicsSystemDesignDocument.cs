using System.Runtime.InteropServices;

namespace SCHInterfaces
{
    /// <summary>
    /// Host interface ISchElectronicsSystemDesignDocument (implemented by the schematic data model's SchElectronicsSystemDesignDocument).
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISchElectronicsSystemDesignDocument : ISheet
    {
        double ConvertXCoordinateToOriginal(int intXCoord);
        double ConvertYCoordinateToOriginal(int intYCoord);
        int ConvertXCoordinateToInternal(double origXCoord);
        int ConvertYCoordinateToInternal(double origYCoord);
    }
}
