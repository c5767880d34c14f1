/*
 * Assembly counts for a design: total placements, through-hole placements and the number of sides
 * used.
 */
namespace Melnotro.Altimade.Contracts.Model.ProjectDesignData
{
    public interface IAssemblyData
    {
        int TotalPlacements { get; }
        int ThroughHolePlacements { get; }
        int PlacementSides { get; }
    }
}
