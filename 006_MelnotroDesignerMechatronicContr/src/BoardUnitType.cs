namespace Melnotro.Designer.Mechatronic.Contracts
{

    /// <summary>
    /// Class with enumeration of unit types
    /// </summary>
    public enum BoardUnitType
    {
        /// <summary>
        /// Coord stands for raw integer Melnotro coordinates, not a physical unit.
        /// </summary>
        Metric,
        Imperial,
        Coord,
        Inch,
        Mil,
    }
}
