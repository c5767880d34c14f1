/*
 * A do-nothing implementation of the wiring diagram connections array manager. Every method
 * returns at once, so callers can run the usual init, add, remove and finish sequence without any
 * connection data being kept or written.
 */
using Melnotro.Har.Base.Design;
using Melnotro.Har.Base.Editor;
using Melnotro.Har.WiringDiagram.DesignUtils.Interfaces;
using Melnotro.Har.WiringDiagram.Design;
using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.Interfaces.Objects.Harness;
using Melnotro.Sch.Layer2Base.Design;

namespace Melnotro.Har.WiringDiagram.DesignUtils.EmptyImplementations
{
    public class HarnessWiringDiagramConnectionsArrayManagerEmpty : IHarnessWiringDiagramConnectionsArrayManager
    {
        public void InitChangingProcess() { }

        public void AddConnectionsFromWire(HarnessWire wire) { }

        public void RemoveConnectionsByOwnerObjectId(Layer2Id ownerObjectId) { }

        public void FinishChangingProcess(CommandsExecutor commandsExecutor = null) { }

        public void ClearInternalArray() { }
    }
}
