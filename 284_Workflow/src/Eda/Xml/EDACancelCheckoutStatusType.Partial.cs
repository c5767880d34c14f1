using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Workflow.EDA.Xml
{
    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://www.ugs.com/tc/EDAStatus")]
    [XmlRootAttribute("EDACancelCheckoutStatus", Namespace="http://www.ugs.com/tc/EDAStatus", IsNullable=false)]
    public class EDACancelCheckoutStatusType : EDAStatusBaseType {
        private bool doNotKeepField;

        private bool doNotKeepFieldSpecified;

        /// <remarks/>
        [XmlAttributeAttribute()]
        public bool doNotKeep {
            get {
                return this.doNotKeepField;
            }
            set {
                this.doNotKeepField = value;
            }
        }

        /// <remarks/>
        [XmlIgnoreAttribute()]
        public bool doNotKeepSpecified {
            get {
                return this.doNotKeepFieldSpecified;
            }
            set {
                this.doNotKeepFieldSpecified = value;
            }
        }
    }
}
