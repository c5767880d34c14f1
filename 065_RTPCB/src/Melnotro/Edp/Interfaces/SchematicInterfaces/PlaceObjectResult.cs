/*
 * Result of a schematic placement: a TPlacementResult code plus the placed graphical object, which
 * stays null until a caller sets it.
 */
namespace Melnotro.Edp.Interfaces.SchematicInterfaces
{
    public struct PlaceObjectResult
    {
        /// <summary>
        /// Explicit parameterless constructor marks placement as aborted, but
        /// default(PlaceObjectResult) skips it and leaves PlacementResult at the enum's zero value.
        /// </summary>
        public PlaceObjectResult() : this(Rt_Schematic.TPlacementResult.eWholeObjectPlacementAborted)
        {
        }

        public PlaceObjectResult(Rt_Schematic.TPlacementResult placementResult)
        {
            PlacementResult = placementResult;
            PlacedObject = null;
        }

        public static PlaceObjectResult SingleObjectPlacementProcessAborted => new PlaceObjectResult(Rt_Schematic.TPlacementResult.eSingleObjectPlacementProcessAborted);

        public Rt_Schematic.TPlacementResult PlacementResult { get; set; }

        public SCHInterfaces.IGraphicalObject PlacedObject { get; set; }

        public bool IsPlacementProcessStarted => PlacementResult == Rt_Schematic.TPlacementResult.ePlacementProcessStarted;
    }
}
