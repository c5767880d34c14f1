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
    [XmlRootAttribute("EDALibStatus", Namespace="http://www.ugs.com/tc/EDAStatus", IsNullable=false)]
    public class EDALibStatusType : EDAStatusBaseType {
        private string pathField;

        /// <remarks/>
        [XmlAttributeAttribute()]
        public string path {
            get {
                return this.pathField;
            }
            set {
                this.pathField = value;
            }
        }
    }
}
