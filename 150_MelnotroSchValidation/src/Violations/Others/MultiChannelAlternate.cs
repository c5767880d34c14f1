/*
 * Warns that a multi-channel part has alternate items in a given project variant.
 * PartViolationBase supplies the document path, the affected part and the OrderByValue value; this
 * class adds only the variant description used in the message.
 */
using Melnotro.Edp.Interfaces.WorkspaceManager;
using Melnotro.Sch.Compilation.AdaptersUtils;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Validation;

namespace Melnotro.Sch.Validation.Violations.Others
{
    public class MultiChannelAlternate : PartViolationBase
    {
        private readonly string projectVariantDescription;

        public MultiChannelAlternate(RT_Workspace.TErrorKind errorKind, Part part, string projectVariantDescription)
            : base(errorKind, part)
        {
            this.projectVariantDescription = projectVariantDescription;
        }

        /// <summary>
        /// Built from the part's component descriptor and the variant text stored at construction.
        /// </summary>
        public override string Description()
        {
            string componentDescriptor = ObjectsDescriptorsUtils.GetComponentDescriptor(Part);
            return $"There are alternate items for multi-channel item \"{componentDescriptor}\" in variant \"" +
                   $"{projectVariantDescription}\"." +
                    " Please, check your variant configuration. Alternate parts aren't fully supported in multi-channel " +
                    "designs and can lead to inconsistent data";
        }
    }
}
