/*
 * Wraps an Instance for the RT_Workspace.IInstance interface. Designator and type are read as
 * strings. The part, the sheet symbol and the ports are converted to their interface types through
 * ObjectSupports. Ports are reached by index, and DM_PortCount gives the size of the same Ports
 * collection.
 */
namespace Melnotro.WorkspaceManager.DataModel {
    using RT_Workspace;
    
    
    internal class InstanceAdapter : Melnotro.WorkspaceManager.DataModel.ConnectiveAdapter, RT_Workspace.IInstance {
        
        public InstanceAdapter(AbstractObject aAdaptedObject) : 
                base(aAdaptedObject) {
        }
        
        private Instance AdaptedObject {
            get {
                return this.GetAdaptedObject<Instance>();
            }
        }
        
        public string DM_Designator() {
            return this.AdaptedObject.Designator;
        }
        
        public string DM_InstanceType() {
            return this.AdaptedObject.InstanceType;
        }
        
        public RT_Workspace.IPart DM_Part() {
            RT_Workspace.IPart result;
            BasicUtils.ObjectSupports<RT_Workspace.IPart>(this.AdaptedObject.Part, out result);
            return result;
        }
        
        public int DM_PortCount() {
            // Counts the same Ports collection that DM_Ports indexes, so loops over ports should
            // stay below this value.
            return this.AdaptedObject.Ports.Count;
        }
        
        public RT_Workspace.IInstancePort DM_Ports(int argIndex) {
            RT_Workspace.IInstancePort result;
            // Each element is cast to InstancePort before conversion. A non-null element of any
            // other type therefore throws InvalidCastException here rather than yielding null.
            BasicUtils.ObjectSupports<RT_Workspace.IInstancePort>(((InstancePort)(this.AdaptedObject.Ports[argIndex])), out result);
            return result;
        }
        
        public RT_Workspace.ISheetSymbol DM_SheetSymbol() {
            RT_Workspace.ISheetSymbol result;
            BasicUtils.ObjectSupports<RT_Workspace.ISheetSymbol>(this.AdaptedObject.SheetSymbol, out result);
            return result;
        }
    }
}
