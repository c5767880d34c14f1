/*
 * Reports each visited part for which IsGenericComponent is true as an eGenericComponent
 * violation, with that part's suppression info.
 */
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Extensions;
using Melnotro.Sch.Validation.CheckEngine;
using Melnotro.Sch.Validation.Violations.Components;
using RT_Workspace;

namespace Melnotro.Sch.Validation.Checks.Components
{
    /// <summary>
    /// Represents an "Generic Component" check.
    /// </summary>
    public class GenericComponentCheck : SchematicViolationCheck
    {
        public GenericComponentCheck() : base(TErrorKind.eGenericComponent)
        {
        }

        /// <inheritdoc />
        public override void Visit(Part part)
        {
            // Each part is judged alone; nothing is kept between Visit calls.
            if (part.IsGenericComponent())
            {
                AddViolation(new GenericComponent(TErrorKind.eGenericComponent, part), Suppression.GetNoErcsCollectiveInfo(part));
            }
        }
    }
}
