using TeldeZa.Pcb.Context;

namespace TeldeZa.Pcb.Converters
{
    /// <summary>
    /// A converter of values of type TPlaceRectangleCornerMode
    /// </summary>
    internal class PcbRectangleCornerModeConverter : PcbValueConverter<RT_PCB.TPlaceRectangleCornerMode>
    {
        /// <inheritdoc/>
        public override string ToString(RT_PCB.TPlaceRectangleCornerMode value, IPcbComparisonContext context)
        {
            return value switch
            {
                RT_PCB.TPlaceRectangleCornerMode.ePlaceRectCorner_Rectangle => "Rectangle",
                RT_PCB.TPlaceRectangleCornerMode.ePlaceRectCorner_Filleted => "Fillet",
                RT_PCB.TPlaceRectangleCornerMode.ePlaceRectCorner_Chamfered => "Chamfer",
                _ => "Unknown",
            };
        }
    }
}
