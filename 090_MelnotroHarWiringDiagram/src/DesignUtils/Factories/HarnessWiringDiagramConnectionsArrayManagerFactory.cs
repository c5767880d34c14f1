/*
 * Picks the connections array manager a wiring diagram gets, based on what owns the diagram's data
 * object.
 */
using Melnotro.Har.Base.DesignUtils.Interfaces;
using Melnotro.Har.WiringDiagram.DesignUtils.EmptyImplementations;
using Melnotro.Har.WiringDiagram.DesignUtils.Interfaces;
using Melnotro.Har.WiringDiagram.Design;
using Melnotro.Sch.Base.DesignUtils.Interfaces;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Interfaces.Objects.Harness;
using Melnotro.Sch.Layer2Base.Design;

namespace Melnotro.Har.WiringDiagram.DesignUtils.Factories
{
    public static class HarnessWiringDiagramConnectionsArrayManagerFactory
    {
        /// <summary>
        /// One shared empty manager is enough because it holds no state.
        /// </summary>
        private static readonly HarnessWiringDiagramConnectionsArrayManagerEmpty EmptyManager = new();


        public static IHarnessWiringDiagramConnectionsArrayManager CreateManager(HarnessWiringDiagram wiringDiagram)
        {
            var owner = wiringDiagram.DataObject.GetOwner();
            // Only a diagram owned by a schematic harness wiring diagram gets a real manager bound
            // to that diagram. Any other owner, including null, falls back to the shared empty
            // one.
            if (owner is SCHInterfaces.ISchHarnessWiringDiagram)
            {
                return new HarnessWiringDiagramConnectionsArrayManager(wiringDiagram);
            }
            return EmptyManager;
        }
    }
}
