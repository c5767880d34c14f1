namespace Melnotro.Sch.DataModel.CoveringPathCalculator
{
    /// <summary>
    /// Which end of a covering path a position refers to.
    /// </summary>
    public enum CoveringLocation
    {
        StartLocation,
        EndLocation,
        FromStart,
        // Part 137's names of the two ends.
        Start = StartLocation,
        End = EndLocation
}
}
