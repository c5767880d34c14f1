/*
 * Translates the board's clearance object ids into the clearance matrix's own object kinds through
 * a fixed table of thirteen pairs. The table is built once, when the class is first used.
 */
using System.Collections.Generic;
using Melnotro.ConstraintsManager.Implementation.Rules.Manufacturing;
using RT_PCB;

namespace Melnotro.ConstraintsManager.Module.PcbIntegrations.Helpers
{
    /// <summary>
    /// The clearance matrix's object kind for each of the board's clearance object kinds that the
    /// matrices list (RuleDataDefaultValuesProvider's Available* arrays).
    /// </summary>
    public static class ObjectClearanceTypeHelper
    {
        /// <summary>
        /// The names differ on three entries: Polygon maps to Poly, PolyRegion to Region, and
        /// String to Text.
        /// </summary>
        private static readonly Dictionary<TObjectClearanceId, ObjectClearanceType> Types = new Dictionary<TObjectClearanceId, ObjectClearanceType>
        {
            [TObjectClearanceId.ObjectClearanceType_Track] = ObjectClearanceType.Track,
            [TObjectClearanceId.ObjectClearanceType_Fill] = ObjectClearanceType.Fill,
            [TObjectClearanceId.ObjectClearanceType_Polygon] = ObjectClearanceType.Poly,
            [TObjectClearanceId.ObjectClearanceType_PolyRegion] = ObjectClearanceType.Region,
            [TObjectClearanceId.ObjectClearanceType_CoordMark] = ObjectClearanceType.CoordMark,
            [TObjectClearanceId.ObjectClearanceType_Arc] = ObjectClearanceType.Arc,
            [TObjectClearanceId.ObjectClearanceType_Component] = ObjectClearanceType.Component,
            [TObjectClearanceId.ObjectClearanceType_Pad] = ObjectClearanceType.Pad,
            [TObjectClearanceId.ObjectClearanceType_Via] = ObjectClearanceType.Via,
            [TObjectClearanceId.ObjectClearanceType_Dimension] = ObjectClearanceType.Dimension,
            [TObjectClearanceId.ObjectClearanceType_Coordinate] = ObjectClearanceType.Coordinate,
            [TObjectClearanceId.ObjectClearanceType_String] = ObjectClearanceType.Text,
            [TObjectClearanceId.ObjectClearanceType_BoardOutline] = ObjectClearanceType.BoardOutline,
        };

        /// <summary>
        /// Uses the dictionary indexer, so an id missing from the table throws KeyNotFoundException
        /// instead of returning a default.
        /// </summary>
        public static ObjectClearanceType ToClearanceType(this TObjectClearanceId id) => Types[id];
    }
}
