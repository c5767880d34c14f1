namespace Melnotro.Designer.Mechatronic.Contracts
{
    /// <summary>
    /// Service providing methods for converting Melnotro coords to Metric, Imperial or Metric coordinates systems.
    /// </summary>
    public interface IMeasurementUnitsService
    {

        /// <summary>
        /// Convert value from Metric, Imperial coordinates systems to Melnotro coords (int)
        /// </summary>
        /// <param name="unit"> Metric, Imperial or Metric</param>
        /// <param name="value">Value</param>
        /// <returns>Value from Metric (double), Imperial (double) coordinates systems</returns>
        int UnitToCoord(BoardUnitType unit, double value);

        /// <summary>
        /// Convert coordinates from Melnotro coordinates systems to Metric, Imperial
        /// </summary>
        /// <param name="unit">This unit in which the coordinates will be returned Metric or Imperia</param>
        /// <param name="value">Value</param>
        /// <returns>Value from Melnotro (double) coordinates systems to Metric or Imperia coordinates systems</returns>
        double CoordToUnit(BoardUnitType unit, int value);

        /// <summary>
        /// Convert coordinates from Melnotro coordinates systems to millimeters
        /// </summary>
        /// <param name="argC">Value</param>
        /// <returns>Value from Melnotro (double) coordinates systems to millimeters</returns>
        double CoordToMMs(int argC);

        /// <summary>
        /// Convert value from millimeters coordinates to Melnotro coords (int)
        /// </summary>
        /// <param name="argC">value in millimeters</param>
        /// <returns>Value from millimeters (double) coordinates systems</returns>
        int MMsToCoord(double argC);

        /// <summary>
        /// Convert coordinates from Melnotro coordinates systems to meters
        /// </summary>
        /// <param name="coord">Value</param>
        /// <returns>Value from Melnotro (double) coordinates systems to meters</returns>
        double CoordsToMeters(int coord);

        /// <summary>
        /// Unlike CoordsToMeters, this does not round. 10000 gives 0.000254.
        /// </summary>
        double CoordsToMetersNoRound(int coord);

        /// <summary>
        /// Double-precision input keeps fractional coordinates.
        /// </summary>
        double CoordsToMetersD(double coord);

        /// <summary>
        /// Meter conversion used for copper data.
        /// </summary>
        double CoordsToMetersCopper(double coord);

        /// <summary>
        /// Convert value meters coordinates to Melnotro coords (int)
        /// </summary>
        /// <param name="meters">value in meters</param>
        /// <returns>Value from meters(double) coordinates systems</returns>
        int MetersToCoords(double meters);

        /// <summary>
        /// Formats a coordinate value in the given unit.
        /// </summary>
        string CoordUnitToString( BoardUnitType unit, int argUnit );
    }
}
