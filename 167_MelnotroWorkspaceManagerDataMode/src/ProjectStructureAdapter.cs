/*
 * Adds no members of its own: IWSM_ProjectStructure is served entirely by the inherited
 * StructureAdapter.
 */
using Melnotro.WorkspaceManager.Core;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class ProjectStructureAdapter : StructureAdapter, WS_Interfaces.IWSM_ProjectStructure
    {
        public ProjectStructureAdapter(AbstractObject aAdaptedObject) : base(aAdaptedObject) {
        }
    }
}
