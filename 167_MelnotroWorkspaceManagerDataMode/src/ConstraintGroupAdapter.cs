/*
 * Exposes a ConstraintGroup's source and target identifiers and kind strings, and its constraints
 * by index. Each constraint is converted to IConstraint through ObjectSupports, so callers iterate
 * with DM_ConstraintCount and DM_Constraints.
 */
using RT_Workspace;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class ConstraintGroupAdapter : ConnectiveAdapter, IConstraintGroup
    {
        public ConstraintGroupAdapter(AbstractObject aAdaptedObject) : base(aAdaptedObject) { }

        private ConstraintGroup AdaptedObject => GetAdaptedObject<ConstraintGroup>();

        public int DM_ConstraintCount() => AdaptedObject.ConstraintCount();
        public IConstraint DM_Constraints(int argIndex) { BasicUtils.ObjectSupports(AdaptedObject.Constraints(argIndex), out IConstraint lResult); return lResult; }
        public string DM_SourceId() => AdaptedObject.SourceId;
        public string DM_SourceKindString() => AdaptedObject.SourceKindString();
        public string DM_TargetId() => AdaptedObject.TargetId;
        public string DM_TargetKindString() => AdaptedObject.TargetKindString();
    }
}
