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
    [XmlRootAttribute("EDARefreshStatus", Namespace="http://www.ugs.com/tc/EDAStatus", IsNullable=false)]
    public class EDARefreshStatusType : EDARefreshStatusBaseType {
        private EDARelatedDsRefreshStatusType[] relatedDSRefreshStatusField;

        /// <remarks/>
        [XmlElementAttribute("RelatedDSRefreshStatus")]
        public EDARelatedDsRefreshStatusType[] RelatedDSRefreshStatus {
            get {
                return this.relatedDSRefreshStatusField;
            }
            set {
                this.relatedDSRefreshStatusField = value;
            }
        }
    }
}
