/*
 * Reports a placed part flagged as a generic component, naming its designator and its location
 * formatted in the display system of the part's schematic; everything else comes from
 * PartViolationBase.
 */
using RT_Workspace;

namespace Melnotro.Sch.Validation.Violations.Components
{
    using Melnotro.Sch.Core.Design;

    public class GenericComponent : PartViolationBase

    {
        public GenericComponent(TErrorKind errorKind, Part part) : base(errorKind, part)
        {
        }

        public override string Description()
        {
            var unitSystem = Part.GetSchematicDisplaySystem();
            var loc = GetLocationInCorrectForm(Part.Location, unitSystem);
            return "Generic Component " + Part.Designator + " is placed at "+ loc;
        }
    }
}
