/*
 * Defines fixed arrays of object kinds, one of them derived from the spatial object set.
 */
using System.Linq;
using Rt_Schematic;

namespace Melnotro.Sch.DataModel.Utils
{
    public class AutoJunctionObjectSets
    {
        public static readonly TObjectId[] NoHotSpotObjectSet =
        {
            TObjectId.ePin, TObjectId.eEllipse, TObjectId.eHighLevelToolPreviewGeomItems,
            TObjectId.eSheetEntry, TObjectId.ePowerObject, TObjectId.eGlobalPowerObject, TObjectId.eBezier
        };

        public static readonly TObjectId[] NonBusObjectSet =
        {
            TObjectId.eSchComponent, TObjectId.eSmartGraphicalObject_Rectangle, TObjectId.eSmartGraphicalObject_Polygon, TObjectId.eArc,
            TObjectId.eSheetSymbol, TObjectId.eCrossSheetConnector, TObjectId.eSmartGraphicalObject_Ellipse, TObjectId.eArtwork_Channel_Mask_Data,
        };

        /// <summary>
        /// Spatial kinds minus NoHotSpotObjectSet, and Except also drops duplicates. This depends
        /// on NoHotSpotObjectSet being declared above, because static initializers run in text
        /// order.
        /// </summary>
        public static readonly TObjectId[] CommonStartObjectSet =
            RtSchematicExt.SpatialObjectsSet.ToArray().Except(NoHotSpotObjectSet).ToArray();
    }
}
