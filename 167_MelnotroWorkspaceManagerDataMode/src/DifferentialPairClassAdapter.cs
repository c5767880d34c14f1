/*
 * Adds IDifferentialPairClass to LogicalClassAdapter with no new members, so all behaviour is
 * inherited.
 */
using RT_Workspace;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class DifferentialPairClassAdapter : LogicalClassAdapter, IDifferentialPairClass
    {
        public DifferentialPairClassAdapter(AbstractObject aAdaptedObject) : base(aAdaptedObject) { }
    }
}
