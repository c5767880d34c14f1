/*
 * Carries one wire's data inside a cable, plus a settable flag that asks for its two end junctions
 * to be swapped.
 */
using Melnotro.Har.LayoutDrawing.Design;

namespace Melnotro.Har.Core.UDM.ExtraObjects
{
    public class HarnessCableSubWireContent
    {
        public HarnessWireData WireData { get; }
        public bool SwapEndJunctions { get; set; }

        public HarnessCableSubWireContent(HarnessWireData wireData)
        {
            WireData = wireData;
        }
    }
}
