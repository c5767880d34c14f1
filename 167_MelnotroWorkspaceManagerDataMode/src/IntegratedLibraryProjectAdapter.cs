/*
 * Tags a project adapter with RT_Workspace.IIntegratedLibraryProject. All behaviour comes from
 * ProjectAdapter; this class only adds the interface and a forwarding constructor.
 */
namespace Melnotro.WorkspaceManager.DataModel {
    using RT_Workspace;
    
    
    internal class IntegratedLibraryProjectAdapter : Melnotro.WorkspaceManager.DataModel.ProjectAdapter, RT_Workspace.IIntegratedLibraryProject {
        
        public IntegratedLibraryProjectAdapter(AbstractObject aAdaptedObject) : 
                base(aAdaptedObject) {
        }
    }
}
