/*
 * Reports a directive object left floating on a sheet. The message names the object's kind and its
 * location, formatted in the display unit system of the object's schematic. The object is the
 * document source and the single affected object.
 */
using System.Collections.Generic;
using Melnotro.Edp.Interfaces.WorkspaceManager;
using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Interfaces.Design;
using Melnotro.Sch.Validation;

namespace Melnotro.Sch.Validation.Violations.Others
{
    public class FloatingDirectiveObject : SchViolation
    {
        private readonly DirectiveObject directiveObject;

        public FloatingDirectiveObject(RT_Workspace.TErrorKind errorKind, DirectiveObject directiveObject)
            : base(errorKind)
        {
            this.directiveObject = directiveObject;
        }

        public override string Description()
        {
            string directiveObjectDescription = GetDirectiveObjectDescription(directiveObject);
            // The unit system is taken from the directive's own schematic, so the coordinates
            // match that sheet's display settings.
            string locationInCorrectForm = GetLocationInCorrectForm(directiveObject.Location,
                                                                    directiveObject.GetSchematicDisplaySystem());
            return $"Floating {directiveObjectDescription} at {locationInCorrectForm}";
        }

        public override string DocumentPath()
        {
            return directiveObject.GetSchematicFilePath();
        }

        public override IEnumerable<ICoreObject> AffectedObjects
        {
            get
            {
                yield return directiveObject;
            }
        }

        /// <summary>
        /// Maps the four handled directive types to display names by type pattern. Any other
        /// directive type makes Description throw ArgumentOutOfRangeException, so a new directive
        /// kind needs a case here before Description can be called for it.
        /// </summary>
        private string GetDirectiveObjectDescription(DirectiveObject directiveObj)
        {
            switch (directiveObj)
            {
                case NoErc _:
                    return "No ERC";

                case ParameterSet _:
                    return "Parameter Set";

                case DifferentialPair _:
                    return "Differential Pair";

                case Probe _:
                    return "Probe";

                default:
                    throw new System.ArgumentOutOfRangeException(
                        $"Unhandled value for directive object type: {directiveObj.GetType()}");
            }
        }
    }
}
