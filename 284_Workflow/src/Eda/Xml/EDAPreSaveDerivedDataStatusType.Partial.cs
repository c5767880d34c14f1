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
    [XmlRootAttribute("EDAPreSaveDerivedDataStatus", Namespace="http://www.ugs.com/tc/EDAStatus", IsNullable=false)]
    public class EDAPreSaveDerivedDataStatusType : EDASaveStatusType {
        private EDADerivedDatasetType[] derivedDatasetField;

        private EDADerivedItemType[] derivedItemField;

        private EDAVariantBomOptionType[] variantBomOptionField;

        /// <remarks/>
        [XmlElementAttribute("DerivedDataset")]
        public EDADerivedDatasetType[] DerivedDataset {
            get {
                return this.derivedDatasetField;
            }
            set {
                this.derivedDatasetField = value;
            }
        }

        /// <remarks/>
        [XmlElementAttribute("DerivedItem")]
        public EDADerivedItemType[] DerivedItem {
            get {
                return this.derivedItemField;
            }
            set {
                this.derivedItemField = value;
            }
        }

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
