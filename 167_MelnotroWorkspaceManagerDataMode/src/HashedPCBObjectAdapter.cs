/*
 * Extends the hashed-object adapter with PCB-specific members for a wrapped HashedPCBObject.
 * Adding a contained object converts the document interface back to its Connective class before
 * the call, and converts the new child back to IHashedPCBObject after it. The parameter accessors
 * read name and value by a shared index, bounded by PcbParameterCount.
 */
namespace Melnotro.WorkspaceManager.DataModel {
    using RT_Workspace;
    using RT_PCB;
    using WS_Interfaces;
    
    
    internal class HashedPCBObjectAdapter : Melnotro.WorkspaceManager.DataModel.HashedObjectAdapter, WS_Interfaces.IHashedPCBObject {
        
        public HashedPCBObjectAdapter(AbstractObject aAdaptedObject) : 
                base(aAdaptedObject) {
        }
        
        private HashedPCBObject AdaptedObject {
            get {
                return this.GetAdaptedObject<HashedPCBObject>();
            }
        }
        
        public WS_Interfaces.IHashedPCBObject AddContainedObject(RT_Workspace.IDocument argDocument, RT_PCB.IPCB_Primitive argPcbObject) {
            WS_Interfaces.IHashedPCBObject result;
            // A null document is passed on as null. Any other document is cast to IDMObject, which
            // throws InvalidCastException if it does not implement that interface, and
            // ToClass<Connective> then recovers the wrapped class. The PCB primitive is handed on
            // as the interface it came as.
            BasicUtils.ObjectSupports<WS_Interfaces.IHashedPCBObject>(this.AdaptedObject.AddContainedObject(((argDocument != null) ? Melnotro.WorkspaceManager.DataModel.Adapters.ToClass<Connective>(((RT_Workspace.IDMObject)(argDocument))) : null), argPcbObject), out result);
            return result;
        }
        
        public void FillObjectContentParameters() {
            this.AdaptedObject.FillObjectContentParameters();
        }
        
        public int PcbParameterCount() {
            return this.AdaptedObject.PCBParameterCount;
        }
        
        public string PcbParameterName(int argIndex) {
            // Name and value each call PCBParameter separately, so reading both costs two lookups
            // for the same index.
            return this.AdaptedObject.PCBParameter(argIndex).Name;
        }
        
        public string PcbParameterValue(int argIndex) {
            return this.AdaptedObject.PCBParameter(argIndex).Value;
        }
    }
}
