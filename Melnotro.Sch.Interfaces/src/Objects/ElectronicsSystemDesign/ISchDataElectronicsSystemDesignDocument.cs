/*
 * Declares a schematic sheet that also holds X and Y move vectors as doubles. It converts each
 * coordinate both ways between original double values and the model's internal integers.
 */
using Melnotro.Sch.Interfaces.Objects.Harness;
using Melnotro.Sch.Interfaces.Objects;

namespace Melnotro.Sch.Interfaces.Objects.ElectronicsSystemDesign
{
    /// <summary>
    /// The schematic data model's ElectronicsSystemDesignDocument object (implemented by Melnotro.Sch.DataModel's SchDataElectronicsSystemDesignDocument).
    /// </summary>
    public interface ISchDataElectronicsSystemDesignDocument : ISchDataSheet
    {
        double XCoordMoveVector { get; set; }
        double YCoordMoveVector { get; set; }
        double ConvertXCoordinateToOriginal(int intXCoord);
        double ConvertYCoordinateToOriginal(int intYCoord);
        int ConvertXCoordinateToInternal(double origXCoord);
        int ConvertYCoordinateToInternal(double origYCoord);
    }
}
