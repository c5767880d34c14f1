/*
 * Builds a Track on the given layer spanning a coordinate line from start to end, with aWidth cast
 * to board coordinates.
 */
namespace Melnotro.Pcb;
using RT_PCB;
using Melnotro.Pcb.DataModel.Wrappers;

public class TrackHelper
{
    public static Track CreateTrack(TCoordLine aLine, TV7_LayerWrapper aLayer, int aWidth) =>
        new()
        {
            Layer = aLayer,
            OneEnd = aLine.StartPoint,
            OtherEnd = aLine.EndPoint,
            Width = (PCBCoord.TPCBCoord)aWidth,
        };
}
