using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Xml.Serialization;
using System.ComponentModel;

namespace Workflow.EDA.Xml
{
    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://www.ugs.com/tc/EDAStatus")]
    [XmlRootAttribute("EDAReconcilePartsSelectStatus", Namespace="http://www.ugs.com/tc/EDAStatus", IsNullable=false)]
    public class EDAReconcilePartsSelectStatusType : EDAReconcilePartsSelectStatusBaseType {
        private EDAVariantBomOptionType[] variantBomOptionField;

        /// <remarks/>
        [XmlElementAttribute("VariantBomOption")]
        public EDAVariantBomOptionType[] VariantBomOption {
            get {
                return this.variantBomOptionField;
            }
            set {
                this.variantBomOptionField = value;
            }
        }
    }
}
