/*
 * Returns the integer value of a PCB primitive's DEBUGV6LAYER, taken from its V7 layer.
 */
using PCB;

namespace ExportProject.Utils
{
    internal static class LayerUtils
    {
        public static int GetCustomLayerId(IPCB_Primitive primitive)
        {
            return (int)(IPCB_PrimitiveHelper.GetState_V7Layer(primitive).DEBUGV6LAYER);
        }
    }
}
