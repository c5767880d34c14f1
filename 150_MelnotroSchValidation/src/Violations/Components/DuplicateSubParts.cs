/*
 * Reports a component whose sub-parts are duplicated, given as a list of parts. The descriptor,
 * display system and document path all come from the first part, while the message lists the
 * location of every part.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Compilation.AdaptersUtils;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Interfaces.Design;
using RT_Workspace;

namespace Melnotro.Sch.Validation.Violations.Components
{
    public class DuplicateSubParts : SchViolation
    {
        private readonly List<Part> parts;

        public DuplicateSubParts(TErrorKind errorKind, List<Part> parts) : base(
            errorKind,
            TConnectionCode.CC_NoReport,
            TConnectionCode.CC_NoReport)
        {
            // The list is kept by reference, and parts[0] is read in several places, so it must
            // not be empty.
            this.parts = parts;
        }

        public override string Description()
        {
            var partDescriptor = parts[0].GetComponentDescriptor();
            var displaySystem = parts[0].GetSchematicDisplaySystem();
            // Locations are ordered as formatted strings, so the order is textual rather than by
            // coordinate value.
            var locations = string.Join("; ", parts.Select(
                p => GetLocationInCorrectForm(p.Location, displaySystem)
                ).OrderBy(p => p));
            return partDescriptor + " has duplicate sub-parts at " + locations;
        }


        public override string DocumentPath()
        {
            return parts[0].GetSchematicFilePath();
        }

        public override IEnumerable<ICoreObject> AffectedObjects => parts;
        protected override string OrderByValue => string.Join(string.Empty, parts.Select(part => part.Designator));
    }
}
