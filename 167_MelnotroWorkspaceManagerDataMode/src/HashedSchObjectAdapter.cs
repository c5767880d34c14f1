/*
 * Adds schematic support to the hashed-object adapter: a wrapped HashedSCHObject can take a new
 * contained schematic container, and the child it returns is given back as IHashedSchObject.
 */
namespace Melnotro.WorkspaceManager.DataModel {
    using RT_Workspace;
    using Rt_Schematic;
    using WS_Interfaces;
    
    
    internal class HashedSchObjectAdapter : Melnotro.WorkspaceManager.DataModel.HashedObjectAdapter, WS_Interfaces.IHashedSchObject {
        
        public HashedSchObjectAdapter(AbstractObject aAdaptedObject) : 
                base(aAdaptedObject) {
        }
        
        private HashedSCHObject AdaptedObject {
            get {
                return this.GetAdaptedObject<HashedSCHObject>();
            }
        }
        
        public WS_Interfaces.IHashedSchObject AddContainedObject(RT_Workspace.IDocument argDocument, Rt_Schematic.ISch_BasicContainer argSchObject) {
            WS_Interfaces.IHashedSchObject result;
            // Follows the same steps as the PCB version. A null document stays null, any other
            // document must also implement IDMObject to survive the cast, and the schematic
            // container goes through unchanged.
            BasicUtils.ObjectSupports<WS_Interfaces.IHashedSchObject>(this.AdaptedObject.AddContainedObject(((argDocument != null) ? Melnotro.WorkspaceManager.DataModel.Adapters.ToClass<Connective>(((RT_Workspace.IDMObject)(argDocument))) : null), argSchObject), out result);
            return result;
        }
    }
}
