/*
 * Reports a single port that has no matching sheet entry. The port supplies everything: its name
 * for the message and sort key, its location in the schematic's display system, its schematic
 * path, and itself as the only affected object.
 */
using System.Collections.Generic;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Interfaces.Design;
using RT_Workspace;

namespace Melnotro.Sch.Validation.Violations.Documents
{
    public class PortNotLinkedToSheetSymbol : SchViolation
    {
        private readonly Port port;

        public PortNotLinkedToSheetSymbol(Port port) : base(
            TErrorKind.eErrorKind_PortNotLinkedToSheetSymbol,
            TConnectionCode.CC_NoReport,
            TConnectionCode.CC_NoReport
        )
        {
            this.port = port;
        }

        public override string Description()
        {
            var location = GetLocationInCorrectForm(port.Location, port.GetSchematicDisplaySystem());
            return "Port " + port.GetName() + " not matched to Sheet Entry at " + location;
        }

        public override string DocumentPath()
        {
            return port.GetSchematicFilePath();
        }

        public override IEnumerable<ICoreObject> AffectedObjects
        {
            // The iterator yields the one port again each time the sequence is enumerated.
            get { yield return port; }
        }

        protected override string OrderByValue => port.GetName();
    }
}
