/*
 * Reports an incorrect link between a project variant and a schematic component. PartViolationBase
 * supplies the document path, the affected part and the OrderByValue value; this class keeps only
 * the variant description for the message.
 */
using Melnotro.Edp.Interfaces.WorkspaceManager;
using Melnotro.Sch.Compilation.AdaptersUtils;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Validation;

namespace Melnotro.Sch.Validation.Violations.Others
{
    public class VariantIntegrity : PartViolationBase
    {
        private readonly string projectVariantDescription;

        public VariantIntegrity(RT_Workspace.TErrorKind errorKind, Part part, string projectVariantDescription)
            : base(errorKind, part)
        {
            this.projectVariantDescription = projectVariantDescription;
        }

        public override string Description()
        {
            string componentDescriptor = ObjectsDescriptorsUtils.GetComponentDescriptor(Part);
            return $"Incorrect link between project variant \"{projectVariantDescription}\" and schematic " +
                   $"component {componentDescriptor}";
        }
    }
}
