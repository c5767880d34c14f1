/*
 * Paints nothing for cellular grid lines, because its paint override is empty.
 */
using SDFInterfaces;

namespace SimView
{
    public class TDrawCellularGridLines : TDrawGridPrimitive
    {
        public override void Export_ToScreen_Paint(IPrimitive argGridLines, IPainter painter)
        {
        }
    }
}
