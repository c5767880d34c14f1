/*
 * Reports a part that has no designator, using a fixed error kind; the message relies on the part
 * descriptor from ObjectsDescriptorsUtils, and the rest comes from PartViolationBase.
 */
using Melnotro.Sch.Compilation.AdaptersUtils;
using RT_Workspace;

namespace Melnotro.Sch.Validation.Violations.Components
{
    using Melnotro.Sch.Core.Design;

    public class UndesignatedPart : PartViolationBase
    {
        public UndesignatedPart(Part part) : base(TErrorKind.eErrorKind_UndesignatedPart, part)
        {
        }

        public override string Description()
        {
            var partConnectionsDescriptor = ObjectsDescriptorsUtils.GetPartDescriptor(Part);
            return "Un-Designated Part " + partConnectionsDescriptor;
        }
    }
}
