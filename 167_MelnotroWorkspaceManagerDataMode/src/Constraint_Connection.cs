/*
 * Base for the connections a connector holds; the group starts null and the default
 * ResolvePhysicalLink yields no link.
 */
using RT_Workspace;
using DXP;

namespace Melnotro.WorkspaceManager.DataModel
{
    /// <summary>
    /// Base class for Constraint Board Connections.
    /// </summary>
    internal class Constraint_Connection
    {
        public ConstraintGroup FConstraintGroup;

        public Constraint_Connection()
        {
            this.FConstraintGroup = null;
        }

        public virtual ConstraintGroup ResolvePhysicalLink()
        {
            return null;
        }
    }
}
