/*
 * A visitor over the wiring diagram's non-canvas objects that exposes its result as ObjectCopy, a
 * property only this class can assign, which starts as null.
 */
using Melnotro.Har.Base.Design;
using Melnotro.Har.Base.DesignUtils.Interfaces;
using Melnotro.Har.WiringDiagram.DesignUtils.Interfaces;
using Melnotro.Har.WiringDiagram.Design;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Interfaces.Objects.Harness;
using Melnotro.Sch.Layer2Base.Design;

namespace Melnotro.Har.WiringDiagram.DesignUtils
{
    public class HarnessWiringDiagramNonCanvasObjectsCopier : IHarnessWiringDiagramNonCanvasObjectsVisitor
    {
        public CoreNonCanvasObject ObjectCopy { get; private set; }
    }
}
