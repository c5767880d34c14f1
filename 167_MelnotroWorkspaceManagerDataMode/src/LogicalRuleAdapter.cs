/*
 * Exposes a LogicalRule through both RT_Workspace.IRule and WS_Interfaces.IWSM_Rule, reading the
 * rule name, scope expressions, width and via limits and similar values from the wrapped object.
 * Enumeration-like values such as priority, kind, topology and via style are cast to int. Routing
 * layers are indexed relative to the top PCB layer's ID. The only writable member is
 * DefinedByLogicalDocument, which has a matching getter and setter.
 */
namespace Melnotro.WorkspaceManager.DataModel {
    using RT_Workspace;
    using WS_Interfaces;
    
    
    internal partial class LogicalRuleAdapter : Melnotro.WorkspaceManager.DataModel.ConnectiveAdapter, RT_Workspace.IRule, WS_Interfaces.IWSM_Rule {
        
        public LogicalRuleAdapter(AbstractObject aAdaptedObject) : 
                base(aAdaptedObject) {
        }
        
        private LogicalRule AdaptedObject {
            get {
                return this.GetAdaptedObject<LogicalRule>();
            }
        }
        
        public string DM_Attributes() {
            return this.AdaptedObject.Attributes;
        }
        
        public string DM_Comment() {
            return this.AdaptedObject.Comment;
        }
        
        public string DM_Description() {
            return this.AdaptedObject.Description;
        }
        
        public bool DM_IsAdvanced() {
            return this.AdaptedObject.IsAdvanced;
        }
        
        public int DM_MaxViaHole() {
            // Width and via values are returned as the raw integers the rule stores, with no unit
            // conversion in this adapter.
            return this.AdaptedObject.MaxViaHole;
        }
        
        public int DM_MaxViaWidth() {
            return this.AdaptedObject.MaxViaWidth;
        }
        
        public int DM_MaxWidth() {
            return this.AdaptedObject.MaxWidth;
        }
        
        public int DM_MinViaHole() {
            return this.AdaptedObject.MinViaHole;
        }
        
        public int DM_MinViaWidth() {
            return this.AdaptedObject.MinViaWidth;
        }
        
        public int DM_MinWidth() {
            return this.AdaptedObject.MinWidth;
        }
        
        public int DM_PreferedWidth() {
            return this.AdaptedObject.PreferedWidth;
        }
        
        public int DM_Priority() {
            // The cast exposes the value as a plain int carrying the underlying type's numeric
            // value; kind, topology and via style work the same way.
            return ((int)(this.AdaptedObject.Priority));
        }
        
        public int DM_RoutingLayers(int argIndexLayer) {
            // Turns a layer ID into an array position by subtracting the ID of
            // EDP.RtPcbUtils.TopLayer(), which is called on every read, so the top layer maps to
            // element 0. If that ID were N, passing N reads element 0 and N + 3 reads element 3,
            // while any ID below N gives a negative index. The element is cast to byte before
            // widening to int, so the result lies between 0 and 255.
            return ((byte)(this.AdaptedObject.RoutingLayers[(argIndexLayer - ((int)(EDP.RtPcbUtils.TopLayer().ID))) ]));
        }
        
        public int DM_RuleKind() {
            return ((int)(this.AdaptedObject.RuleKind));
        }
        
        public string DM_RuleName() {
            return this.AdaptedObject.RuleName;
        }
        
        public string DM_Scope1Expression() {
            return this.AdaptedObject.Scope1Expression;
        }
        
        public string DM_Scope2Expression() {
            return this.AdaptedObject.Scope2Expression;
        }
        
        public int DM_Topology() {
            return ((int)(this.AdaptedObject.Topology));
        }
        
        public string DM_UniqueId() {
            return this.AdaptedObject.UniqueId;
        }
        
        public int DM_ViaHole() {
            return this.AdaptedObject.ViaHole;
        }
        
        public int DM_ViaStyle() {
            return ((int)(this.AdaptedObject.ViaStyle));
        }
        
        public int DM_ViaWidth() {
            return this.AdaptedObject.ViaWidth;
        }
        
        public bool GetDefinedByLogicalDocument() {
            return this.AdaptedObject.DefinedByLogicalDocument;
        }
        
        public void SetDefinedByLogicalDocument(bool argValue) {
            // The only setter in the class; it writes straight to the wrapped rule.
            this.AdaptedObject.DefinedByLogicalDocument = argValue;
        }
    }
}
