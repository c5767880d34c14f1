/*
 * Harness wire labels are drawn exactly as net labels, with nothing added.
 */
using Melnotro.GeometryMaker;
using Melnotro.Sch.Painter;

namespace Melnotro.Sch.Painter.DrawGraphObject.Harness
{
    public class HarnessWireLabelDrawGraphObject : NetLabelDrawGraphObject
    {
    }
}
