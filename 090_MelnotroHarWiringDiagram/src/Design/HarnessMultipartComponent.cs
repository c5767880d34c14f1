/*
 * Extends a harness component with the ids of the other components that make up the same multipart
 * component; pins, designator and data are handled by the base.
 */
using System.Collections.Generic;
using System.Diagnostics;
using Melnotro.Har.Base.Design;
using Melnotro.Har.WiringDiagram.DesignUtils.Interfaces;
using Melnotro.Sch.Interfaces.Objects.Harness;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.Design.Interfaces;

namespace Melnotro.Har.WiringDiagram.Design
{
    public class HarnessMultipartComponent : HarnessComponent
    {
        /// <summary>
        /// Collection of subsequent multipart components identifiers.
        /// </summary>
        public IReadOnlyList<Layer2Id> ComponentsIds { get; }

        protected override string DebuggerDisplay => $"HarnessMultipartComponent {Designator} ({Id})";

        public HarnessMultipartComponent(
            Layer2Id id,
            ISchDataHarnessComponent dataObject,
            IEnumerable<HarnessPin> pins,
            IReadOnlyList<Layer2Id> componentsIds,
            string designator = null) :
            base(id, dataObject, pins, designator)
        {
            // The caller's list is stored as given, so later changes to that list show through
            // here.
            ComponentsIds = componentsIds;
        }

        public HarnessMultipartComponent(HarnessMultipartComponent other) : base(other)
        {
            // The copy gets its own list holding the same ids, detached from the source's list.
            ComponentsIds = new List<Layer2Id>(other.ComponentsIds);
        }
    }
}
