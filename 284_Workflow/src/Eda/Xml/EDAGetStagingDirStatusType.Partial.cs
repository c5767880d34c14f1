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
    [XmlRootAttribute("EDAGetStagingDirStatus", Namespace="http://www.ugs.com/tc/EDAStatus", IsNullable=false)]
    public class EDAGetStagingDirStatusType : EDAStatusBaseType {
        private string stagingDirField;

        /// <remarks/>
        [XmlAttributeAttribute()]
        public string stagingDir {
            get {
                return this.stagingDirField;
            }
            set {
                this.stagingDirField = value;
            }
        }
    }
}
