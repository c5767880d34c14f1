/*
 * Adds harness-document access to a project adapter by reaching the wrapped HarnessDesignProject's
 * DDM harness project through AdapterUtils.TryGetDDMHarnessProject. Both methods repeat that
 * lookup on every call and return null when it reports failure.
 */
namespace Melnotro.WorkspaceManager.DataModel {
    using RT_Workspace;
    
    
    internal class HarnessDesignProjectAdapter : Melnotro.WorkspaceManager.DataModel.ProjectReleaserSourceAdapter, RT_Workspace.IHarnessProject {
        
        public HarnessDesignProjectAdapter(AbstractObject aAdaptedObject) : 
                base(aAdaptedObject) {
        }
        
        private HarnessDesignProject AdaptedObject {
            get {
                return this.GetAdaptedObject<HarnessDesignProject>();
            }
        }
        
        public RT_Workspace.IDocument DM_HarnessDocumentFlattened() {
            RT_Workspace.IDDMHarnessProject ddmHarnessProject = null;
            // The helper fills ddmHarnessProject through the ref parameter and returns whether it
            // succeeded; the local is used only on the true branch.
            if (Melnotro.WorkspaceManager.DataModel.AdapterUtils.TryGetDDMHarnessProject(this.AdaptedObject, ref ddmHarnessProject)) {
                return ddmHarnessProject.GetHarnessDocumentFlattened();
            }
            return null;
        }
        
        public object DM_ReferenceObjectManager() {
            RT_Workspace.IDDMHarnessProject ddmHarnessProject = null;
            if (Melnotro.WorkspaceManager.DataModel.AdapterUtils.TryGetDDMHarnessProject(this.AdaptedObject, ref ddmHarnessProject)) {
                // Typed as object here, so the caller receives no interface type and must cast the
                // result itself.
                return ddmHarnessProject.ReferenceObjectManager();
            }
            return null;
        }
    }
}
