/*
 * Exposes a wrapped VHDLEntity through the workspace IVHDLEntity interface, resolving the adapted
 * object on each access and returning its Name.
 */
using Melnotro.WorkspaceManager.Core;

namespace Melnotro.WorkspaceManager.DataModel
{
    class VHDLEntityAdapter : ConnectiveAdapter, RT_Workspace.IVHDLEntity
    {
        public VHDLEntityAdapter(AbstractObject aAdaptedObject)
            : base(aAdaptedObject)
        {
        }

        private VHDLEntity AdaptedObject => this.GetAdaptedObject<VHDLEntity>();

        public string DM_Name()
        {
            return AdaptedObject.Name;
        }
    }
}
