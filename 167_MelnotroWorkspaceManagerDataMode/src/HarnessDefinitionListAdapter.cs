/*
 * Exposes a harness definition list through RT_Workspace.IHarnessDefinitionList by forwarding each
 * call to the wrapped HarnessDefinitions_Abstract object obtained from the base adapter. Lookups
 * by index or by type convert the definition found to the interface through
 * BasicUtils.ObjectSupports. The count, name and load calls pass straight through.
 */
namespace Melnotro.WorkspaceManager.DataModel {
    using System;
    using RT_Workspace;
    
    
    internal class HarnessDefinitionListAdapter : Melnotro.WorkspaceManager.DataModel.ConnectiveAdapter, RT_Workspace.IHarnessDefinitionList {
        
        public HarnessDefinitionListAdapter(AbstractObject aAdaptedObject) : 
                base(aAdaptedObject) {
        }
        
        /// <summary>
        /// Reports the wrapped object's class name to the base adapter. The string names the same
        /// type the AdaptedObject property requests below, so keep the two in step if either
        /// changes.
        /// </summary>
        protected override string AdaptedObjectClassName() {
            return "HarnessDefinitions_Abstract";
        }
        
        private HarnessDefinitions_Abstract AdaptedObject {
            get {
                // Fetched through GetAdaptedObject on every access rather than held in a field,
                // and typed to the list class.
                return this.GetAdaptedObject<HarnessDefinitions_Abstract>();
            }
        }
        
        public System.IntPtr DM_AdaptedObjectAddress() {
            // Wraps the adapted object's GetHashCode value in an IntPtr, so the result is a hash
            // code, not a memory location. DM_ObjectAddress below does the same for the adapter
            // itself rather than for the wrapped object.
            return new IntPtr(this.AdaptedObject.GetHashCode());
        }
        
        public int DM_GetState_HarnessDefinitionCount() {
            return this.AdaptedObject.Count;
        }
        
        public RT_Workspace.IHarnessDefinition DM_GetState_HarnessDefinition_ByIndex(int argIndex) {
            RT_Workspace.IHarnessDefinition result;
            // The list entry is handed to ObjectSupports, and whatever it places in the out
            // variable is returned. This method adds no check of its own on the index.
            BasicUtils.ObjectSupports<RT_Workspace.IHarnessDefinition>(this.AdaptedObject.HarnessDefinition_ByIndex(argIndex), out result);
            return result;
        }
        
        public RT_Workspace.IHarnessDefinition DM_GetState_HarnessDefinition_ByType(string argType) {
            RT_Workspace.IHarnessDefinition result;
            // Same conversion as the index lookup, keyed by a type string that is passed on
            // unchanged.
            BasicUtils.ObjectSupports<RT_Workspace.IHarnessDefinition>(this.AdaptedObject.HarnessDefinition_ByType(argType), out result);
            return result;
        }
        
        public string DM_GetState_Name() {
            return this.AdaptedObject.GetState_Name();
        }
        
        public void DM_LoadHarnessDefinitions() {
            this.AdaptedObject.LoadHarnessDefinitions();
        }
        
        public System.IntPtr DM_ObjectAddress() {
            return new IntPtr(this.GetHashCode());
        }
    }
}
