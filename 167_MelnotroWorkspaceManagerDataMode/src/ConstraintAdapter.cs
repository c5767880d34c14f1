/*
 * Extends ConnectiveAdapter for a Constraint, adding read access to its kind and data strings,
 * which are forwarded unchanged.
 */
using RT_Workspace;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class ConstraintAdapter : ConnectiveAdapter, IConstraint
    {
        public ConstraintAdapter(AbstractObject aAdaptedObject) : base(aAdaptedObject) { }

        private Constraint AdaptedObject => GetAdaptedObject<Constraint>();

        public string DM_Data() => AdaptedObject.ConstraintData;
        public string DM_Kind() => AdaptedObject.ConstraintKind;
    }
}
