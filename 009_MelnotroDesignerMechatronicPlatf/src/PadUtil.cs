/*
 * A pad is through-hole only when it is placed on the multilayer and has a positive hole size.
 */
using PCB;

namespace Melnotro.Designer.Mechatronic.Platform
{
    static class PadUtil
    {
        public static bool IsThroughHole(this IPCB_Pad pad)
        {
            return pad.GetState_Layer() == TV6_Layer.eV6_MultiLayer && pad.GetState_HoleSize() > 0;
        }
    }
}
