/*
 * Exposes a ModelChanges collection as RT_Workspace.IModelChanges, with changes addressed by a
 * kind string. Callers enumerate kinds with KindsCount and GetKinds. For each kind they use
 * ChangesCount and GetChanges, or look up a single change by name with ChangeForName, and
 * CurrentChange gives the current change for a kind. Additions convert model interfaces back to
 * ComponentImplementation, and lookups return their results through ObjectSupports.
 */
namespace Melnotro.WorkspaceManager.DataModel {
    using DXP;
    using RT_Workspace;
    
    
    internal class ModelChangesAdapter : Melnotro.WorkspaceManager.DataModel.BaseAdapter, RT_Workspace.IModelChanges {
        
        public ModelChangesAdapter(AbstractObject aAdaptedObject) : 
                base(aAdaptedObject) {
        }
        
        private ModelChanges AdaptedObject {
            get {
                return this.GetAdaptedObject<ModelChanges>();
            }
        }
        
        public void AddChange(RT_Workspace.IComponentImplementation argOrigModel, RT_Workspace.IComponentImplementation argNewModel, string argOrigDescr, string argNewDescr, bool argEnabled) {
            // Each model argument is recovered separately: null stays null, and anything else is
            // cast to IDMObject and passed through ToClass<ComponentImplementation>. The
            // description strings and the flag are handed on as given, without the Unnull step
            // that ModelChangeAdapter's setters apply.
            this.AdaptedObject.AddChange(((ComponentImplementation)(((argOrigModel != null) ? Melnotro.WorkspaceManager.DataModel.Adapters.ToClass<ComponentImplementation>(((RT_Workspace.IDMObject)(argOrigModel))) : null))), ((ComponentImplementation)(((argNewModel != null) ? Melnotro.WorkspaceManager.DataModel.Adapters.ToClass<ComponentImplementation>(((RT_Workspace.IDMObject)(argNewModel))) : null))), argOrigDescr, argNewDescr, argEnabled);
        }
        
        public void AddCurrentChange(string argOrigName, string argNewName, string argModelType, RT_Workspace.IComponentImplementation argNewModel, bool argEnabled) {
            // The name and model-type strings also pass through unchanged. Only the new model
            // needs converting, since no original model is taken here.
            this.AdaptedObject.AddCurrentChange(argOrigName, argNewName, argModelType, ((ComponentImplementation)(((argNewModel != null) ? Melnotro.WorkspaceManager.DataModel.Adapters.ToClass<ComponentImplementation>(((RT_Workspace.IDMObject)(argNewModel))) : null))), argEnabled);
        }
        
        public RT_Workspace.IModelChange ChangeForName(string argKind, string argName) {
            RT_Workspace.IModelChange result;
            BasicUtils.ObjectSupports<RT_Workspace.IModelChange>(this.AdaptedObject.ChangeForName(argKind, argName), out result);
            return result;
        }
        
        public int ChangesCount(string argKind) {
            // Counts the changes for one kind only; a total across kinds needs a loop over
            // GetKinds.
            return this.AdaptedObject.ChangesCount(argKind);
        }
        
        public void Clear() {
            // Forwarded directly; the adapter holds no state of its own to reset.
            this.AdaptedObject.Clear();
        }
        
        public RT_Workspace.ICurrentModelChange CurrentChange(string argKind) {
            RT_Workspace.ICurrentModelChange result;
            BasicUtils.ObjectSupports<RT_Workspace.ICurrentModelChange>(this.AdaptedObject.CurrentChange(argKind), out result);
            return result;
        }
        
        public RT_Workspace.IModelChange GetChanges(string argKind, int argIndex) {
            RT_Workspace.IModelChange result;
            BasicUtils.ObjectSupports<RT_Workspace.IModelChange>(this.AdaptedObject.Changes(argKind, argIndex), out result);
            return result;
        }
        
        public string GetKinds(int argIndex) {
            // Indexes the list of kinds whose size KindsCount reports; the per-kind methods take a
            // kind string as their first argument.
            return this.AdaptedObject.Kinds(argIndex);
        }
        
        public int KindsCount() {
            return this.AdaptedObject.KindsCount();
        }
    }
}
