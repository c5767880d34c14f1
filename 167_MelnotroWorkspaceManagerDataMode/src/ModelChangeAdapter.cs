/*
 * Wraps a single ModelChange as RT_Workspace.IModelChange. It covers the original and new models
 * with their descriptions, the model name, an enabled flag, and queries about what kind of change
 * it is. Models cross the boundary as IComponentImplementation: they are converted out through
 * ObjectSupports and back to ComponentImplementation on set. Strings are routed through
 * DXP.StringUtils.Unnull before storage. Description, Exists and the Is* queries are method calls
 * on the wrapped object, made afresh each time.
 */
namespace Melnotro.WorkspaceManager.DataModel {
    using DXP;
    using RT_Workspace;
    
    
    internal class ModelChangeAdapter : Melnotro.WorkspaceManager.DataModel.BaseAdapter, RT_Workspace.IModelChange {
        
        public ModelChangeAdapter(AbstractObject aAdaptedObject) : 
                base(aAdaptedObject) {
        }
        
        private ModelChange AdaptedObject {
            get {
                return this.GetAdaptedObject<ModelChange>();
            }
        }
        
        public string Description() {
            return this.AdaptedObject.Description();
        }
        
        public bool Exists() {
            return this.AdaptedObject.Exists();
        }
        
        public bool GetEnabled() {
            return this.AdaptedObject.Enabled;
        }
        
        public string GetModelName() {
            return this.AdaptedObject.ModelName;
        }
        
        public string GetNewDescr() {
            return this.AdaptedObject.NewDescr;
        }
        
        public RT_Workspace.IComponentImplementation GetNewModel() {
            RT_Workspace.IComponentImplementation result;
            // The new model is converted through ObjectSupports; GetOrigModel does the same for
            // the original one.
            BasicUtils.ObjectSupports<RT_Workspace.IComponentImplementation>(this.AdaptedObject.NewModel, out result);
            return result;
        }
        
        public string GetOrigDescr() {
            return this.AdaptedObject.OrigDescr;
        }
        
        public RT_Workspace.IComponentImplementation GetOrigModel() {
            RT_Workspace.IComponentImplementation result;
            BasicUtils.ObjectSupports<RT_Workspace.IComponentImplementation>(this.AdaptedObject.OrigModel, out result);
            return result;
        }
        
        public bool IsAdd() {
            // IsAdd, IsRemove and their disabled forms are answered entirely by the wrapped
            // object; this adapter keeps no state to decide them.
            return this.AdaptedObject.IsAdd();
        }
        
        public bool IsDisabledAdd() {
            return this.AdaptedObject.IsDisabledAdd();
        }
        
        public bool IsDisabledRemove() {
            return this.AdaptedObject.IsDisabledRemove();
        }
        
        public bool IsRemove() {
            return this.AdaptedObject.IsRemove();
        }
        
        public void SetEnabled(bool argValue) {
            // Only the flag is written; any effect it has on the Is* queries is up to the wrapped
            // object.
            this.AdaptedObject.Enabled = argValue;
        }
        
        public void SetModelName(string argValue) {
            // String setters apply Unnull, so the stored names and descriptions are Unnull's
            // output rather than the raw argument.
            this.AdaptedObject.ModelName = DXP.StringUtils.Unnull(argValue);
        }
        
        public void SetNewDescr(string argValue) {
            this.AdaptedObject.NewDescr = DXP.StringUtils.Unnull(argValue);
        }
        
        public void SetNewModel(RT_Workspace.IComponentImplementation argValue) {
            // A null model is stored as null. A non-null model is cast to IDMObject, which throws
            // InvalidCastException when the object lacks that interface, and
            // ToClass<ComponentImplementation> recovers the class. SetOrigModel follows the same
            // steps.
            this.AdaptedObject.NewModel = ((ComponentImplementation)(((argValue != null) ? Melnotro.WorkspaceManager.DataModel.Adapters.ToClass<ComponentImplementation>(((RT_Workspace.IDMObject)(argValue))) : null)));
        }
        
        public void SetOrigDescr(string argValue) {
            this.AdaptedObject.OrigDescr = DXP.StringUtils.Unnull(argValue);
        }
        
        public void SetOrigModel(RT_Workspace.IComponentImplementation argValue) {
            this.AdaptedObject.OrigModel = ((ComponentImplementation)(((argValue != null) ? Melnotro.WorkspaceManager.DataModel.Adapters.ToClass<ComponentImplementation>(((RT_Workspace.IDMObject)(argValue))) : null)));
        }
    }
}
