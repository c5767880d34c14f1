/*
 * Makes an instance port available as RT_Workspace.IInstancePort by adding that interface to the
 * signal-node adapter; it has no members of its own beyond the constructor.
 */
namespace Melnotro.WorkspaceManager.DataModel {
    using RT_Workspace;
    
    
    internal class InstancePortAdapter : Melnotro.WorkspaceManager.DataModel.SignalNodeAdapter, RT_Workspace.IInstancePort {
        
        public InstancePortAdapter(AbstractObject aAdaptedObject) : 
                base(aAdaptedObject) {
        }
    }
}
