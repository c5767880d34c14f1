/*
 * Exposes a LogicalClass as RT_Workspace.IObjectClass. Its name comes from ClassId, its members
 * are read by index from the MemberNames list, and MemberCount gives their number.
 */
namespace Melnotro.WorkspaceManager.DataModel {
    using DXP;
    using RT_Workspace;
    
    
    internal class LogicalClassAdapter : Melnotro.WorkspaceManager.DataModel.ConnectiveAdapter, RT_Workspace.IObjectClass {
        
        public LogicalClassAdapter(AbstractObject aAdaptedObject) : 
                base(aAdaptedObject) {
        }
        
        private LogicalClass AdaptedObject {
            get {
                return this.GetAdaptedObject<LogicalClass>();
            }
        }
        
        public int DM_MemberCount() {
            return this.AdaptedObject.MemberCount();
        }
        
        public string DM_Members(int argIndex) {
            // MemberNames is cast to DXP.TStrings before indexing, so a value of another type
            // throws InvalidCastException here. The count comes from a separate MemberCount call,
            // and index loops stay in range only while the two agree.
            return ((DXP.TStrings)(this.AdaptedObject.MemberNames))[argIndex];
        }
        
        public string DM_Name() {
            return this.AdaptedObject.ClassId;
        }
    }
}
