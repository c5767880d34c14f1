/*
 * Warns that a connector component has pins with no crimps specified
 * (WARN_Har_UnspecifiedConnectorCrimps). The component gives the designator and the document path.
 * The pins the caller found lacking crimps follow it as affected objects.
 */
using System.Collections.Generic;
using Melnotro.Har.WiringDiagram.Design;
using RT_Workspace;
using Melnotro.Sch.Interfaces.Design;

namespace Melnotro.Har.Validation.Violations.WiringDiagram
{
    public class UnspecifiedConnectorCrimps(HarnessComponent component, IEnumerable<HarnessPin> connectedPinsWithoutCrimps) : HarnessViolation(TErrorKind.WARN_Har_UnspecifiedConnectorCrimps)
    {
        private readonly HarnessComponent harnessComponent = component;
        /// <summary>
        /// This holds only the pins the caller passed in; this class does not itself check which
        /// pins have crimps.
        /// </summary>
        private readonly IEnumerable<HarnessPin> harnessPins = connectedPinsWithoutCrimps;

        public override string Description()
        {
            return string.Format(Resources.UnspecifiedConnectorCrimpsDescription, harnessComponent.Designator);
        }

        public override string DocumentPath()
        {
            return harnessComponent.GetOwnerDocumentFilePath();
        }

        public override IEnumerable<ICoreObject> AffectedObjects
        {
            get
            {
                yield return harnessComponent;
                foreach (HarnessPin o in harnessPins)
                    yield return o;
            }
        }
    }
}
