using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Workflow.EDA.Xml
{
    /// <remarks/>
    [XmlIncludeAttribute(typeof(EDAPreSaveDerivedDataStatusType))]
    [XmlIncludeAttribute(typeof(EDASaveDerivedDataStatusType))]
    [GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://www.ugs.com/tc/EDAStatus")]
    [XmlRootAttribute("EDASaveStatus", Namespace="http://www.ugs.com/tc/EDAStatus", IsNullable=false)]
    public class EDASaveStatusType : EDAStatusBaseType {
        private string uIDField;

        /// <remarks/>
        [XmlAttributeAttribute()]
        public string UID {
            get {
                return this.uIDField;
            }
            set {
                this.uIDField = value;
            }
        }
    }
}
