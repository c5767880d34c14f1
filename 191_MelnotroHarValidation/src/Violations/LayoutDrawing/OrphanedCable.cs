/*
 * Warns that a layout drawing cable is orphaned (WARN_Har_OrphanedCable). The message designator
 * and the document path come from the layout cable data. The affected objects are the wiring cable
 * and wires handed in, so the report points at the wiring side.
 */
using System.Collections.Generic;
using Melnotro.Har.LayoutDrawing.Design;
using RT_Workspace;
using Melnotro.Sch.Interfaces.Design;

namespace Melnotro.Har.Validation.Violations.LayoutDrawing
{
    public class OrphanedCable(HarnessCableData harnessCableData, ICoreObject wiringCable, List<ICoreObject> wiringWires) : HarnessViolation(TErrorKind.WARN_Har_OrphanedCable)
    {
        private readonly HarnessCableData harnessCableData = harnessCableData;
        private readonly ICoreObject wiringCable = wiringCable;
        private readonly List<ICoreObject> wiringWires = wiringWires;

        public override string Description()
        {
            return string.Format(Resources.OrphanedCableDescription, harnessCableData.Designator);
        }

        public override string DocumentPath()
        {
            return harnessCableData.GetOwnerDocumentFilePath();
        }

        public override IEnumerable<ICoreObject> AffectedObjects
        {
            get
            {
                // The wiring cable comes first, then each wire. The list is kept by reference, so
                // changes the caller makes after construction show up here.
                yield return wiringCable;
                foreach (ICoreObject o in wiringWires)
                    yield return o;
            }
        }
    }
}
