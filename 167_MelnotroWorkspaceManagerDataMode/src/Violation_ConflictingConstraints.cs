/*
 * A same-parameter conflict specialised for constraints. The kind set by the base constructor is
 * replaced with eConflictingConstraints, and the configuration in which the conflict appears is
 * recorded.
 */
using DXP;
using RT_Workspace;
using static RT_Workspace.Consts;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class Violation_ConflictingConstraints : Violation_SameParameterWithDifferentValues
    {
        public Connective Configuration;
        public Violation_ConflictingConstraints(Connective aDocument, Connective aConnective, Parameter aParameter1, Parameter aParameter2, Connective aConfiguration) : base(aDocument, aConnective, aParameter1, aParameter2)
        {
            ErrorKind = TErrorKind.eConflictingConstraints;
            Configuration = aConfiguration;
        }

        public override string GetState_ErrorDetails()
        {
            // Casts the connective to ConstraintGroup, both parameters to Constraint and the
            // configuration to Configuration, so callers must pass those types.
            return ((ConstraintGroup)Connective).TargetKindString() + " " + ((ConstraintGroup)Connective).TargetId + " " + ((Constraint)Parameter1).ConstraintKind + " Constraints " + ((Constraint)Parameter1).ConstraintData + " And " + ((Constraint)Parameter2).ConstraintData + " Conflict In " + ((Configuration)(object)Configuration).Name;
        }
    }
}
