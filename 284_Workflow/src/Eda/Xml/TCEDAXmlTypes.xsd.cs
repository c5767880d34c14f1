namespace Workflow.EDA.Xml {
    using System.Xml.Serialization;


    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EDAReconcilePartsSelectStatusBaseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EDAReconcilePartsSelectStatusType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EDAGetStagingDirStatusType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EDARefreshStatusBaseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EDARefreshStatusType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EDACheckOutStatusBaseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EDACheckOutStatusType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EDASaveAsStatusType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EDAPreSaveAsStatusBaseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EDAPreSaveAsStatusType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EDASaveStatusType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EDAPreSaveDerivedDataStatusType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EDASaveDerivedDataStatusType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EDACancelCheckoutStatusType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EDAPreSaveStatusBaseType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EDAPreSaveStatusType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EDAPreCheckInStatusType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EDALibStatusType))]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ugs.com/tc/EDAStatus")]
    [System.Xml.Serialization.XmlRootAttribute("EDAStatus", Namespace="http://www.ugs.com/tc/EDAStatus", IsNullable=false)]
    public partial class EDAStatusBaseType {
        
        private string statusField;
        
        private string messageField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string message {
            get {
                return this.messageField;
            }
            set {
                this.messageField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ugs.com/tc/EDAStatus")]
    public partial class EDARelatedDsRefreshStatusType {
        
        private string nameField;
        
        private string datasetTypeField;
        
        private string uIDField;
        
        private bool refreshedField;
        
        private bool refreshedFieldSpecified;
        
        private bool subField;
        
        private bool subFieldSpecified;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string datasetType {
            get {
                return this.datasetTypeField;
            }
            set {
                this.datasetTypeField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string UID {
            get {
                return this.uIDField;
            }
            set {
                this.uIDField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool refreshed {
            get {
                return this.refreshedField;
            }
            set {
                this.refreshedField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool refreshedSpecified {
            get {
                return this.refreshedFieldSpecified;
            }
            set {
                this.refreshedFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool sub {
            get {
                return this.subField;
            }
            set {
                this.subField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool subSpecified {
            get {
                return this.subFieldSpecified;
            }
            set {
                this.subFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ugs.com/tc/EDAStatus")]
    public partial class EDAVariantBomOptionType {
        
        private EDADerivedDatasetType[] derivedDatasetField;
        
        private EDADerivedItemType[] derivedItemField;
        
        private string variantNameField;
        
        private string bOMOptionField;

        [System.Xml.Serialization.XmlElementAttribute("DerivedDataset")]
        public EDADerivedDatasetType[] DerivedDataset {
            get {
                return this.derivedDatasetField;
            }
            set {
                this.derivedDatasetField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("DerivedItem")]
        public EDADerivedItemType[] DerivedItem {
            get {
                return this.derivedItemField;
            }
            set {
                this.derivedItemField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string variantName {
            get {
                return this.variantNameField;
            }
            set {
                this.variantNameField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string BOMOption {
            get {
                return this.bOMOptionField;
            }
            set {
                this.bOMOptionField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ugs.com/tc/EDAStatus")]
    public partial class EDADerivedDatasetType {
        
        private string nameField;
        
        private string pathnameField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string pathname {
            get {
                return this.pathnameField;
            }
            set {
                this.pathnameField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ugs.com/tc/EDAStatus")]
    public partial class EDADerivedItemType {
        
        private string configNameField;
        
        private string itemIdField;
        
        private string itemNameField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string configName {
            get {
                return this.configNameField;
            }
            set {
                this.configNameField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string itemId {
            get {
                return this.itemIdField;
            }
            set {
                this.itemIdField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string itemName {
            get {
                return this.itemNameField;
            }
            set {
                this.itemNameField = value;
            }
        }
    }

    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EDAReconcilePartsSelectStatusType))]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ugs.com/tc/EDAStatus")]
    public partial class EDAReconcilePartsSelectStatusBaseType : EDAStatusBaseType {
        
        private string bOMOptionField;
        
        private string uidRootField;
        
        private string compInstAttrNamesField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string BOMOption {
            get {
                return this.bOMOptionField;
            }
            set {
                this.bOMOptionField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string uidRoot {
            get {
                return this.uidRootField;
            }
            set {
                this.uidRootField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string compInstAttrNames {
            get {
                return this.compInstAttrNamesField;
            }
            set {
                this.compInstAttrNamesField = value;
            }
        }
    }

    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EDARefreshStatusType))]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ugs.com/tc/EDAStatus")]
    public partial class EDARefreshStatusBaseType : EDAStatusBaseType {
        
        private bool refreshedField;
        
        private bool refreshedFieldSpecified;
        
        private string primaryDsUIDField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool refreshed {
            get {
                return this.refreshedField;
            }
            set {
                this.refreshedField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool refreshedSpecified {
            get {
                return this.refreshedFieldSpecified;
            }
            set {
                this.refreshedFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string primaryDsUID {
            get {
                return this.primaryDsUIDField;
            }
            set {
                this.primaryDsUIDField = value;
            }
        }
    }

    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EDACheckOutStatusType))]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ugs.com/tc/EDAStatus")]
    public partial class EDACheckOutStatusBaseType : EDAStatusBaseType {
        
        private bool refreshedField;
        
        private bool refreshedFieldSpecified;
        
        private string primaryDsUIDField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool refreshed {
            get {
                return this.refreshedField;
            }
            set {
                this.refreshedField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool refreshedSpecified {
            get {
                return this.refreshedFieldSpecified;
            }
            set {
                this.refreshedFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string primaryDsUID {
            get {
                return this.primaryDsUIDField;
            }
            set {
                this.primaryDsUIDField = value;
            }
        }
    }

    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EDAPreSaveAsStatusType))]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ugs.com/tc/EDAStatus")]
    public partial class EDAPreSaveAsStatusBaseType : EDAStatusBaseType {
        
        private string itemIdField;
        
        private string itemNameField;
        
        private string viewableOptionField;
        
        private bool saveAsVariantField;
        
        private bool saveAsVariantFieldSpecified;
        
        private string bOMOptionField;
        
        private string datasetMappedAttrNamesField;
        
        private string rdnMappedAttrNamesField;
        
        private string variantMappedAttrNamesField;
        
        private string designFolderField;
        
        private bool saveAsCopyField;
        
        private bool saveAsCopyFieldSpecified;
        
        private bool nonVariantToVariantConversionField;
        
        private bool nonVariantToVariantConversionFieldSpecified;
        
        private bool checkInField;
        
        private bool checkInFieldSpecified;
        
        private bool doNotKeepField;
        
        private bool doNotKeepFieldSpecified;
        
        private string uidRootField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string itemId {
            get {
                return this.itemIdField;
            }
            set {
                this.itemIdField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string itemName {
            get {
                return this.itemNameField;
            }
            set {
                this.itemNameField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string viewableOption {
            get {
                return this.viewableOptionField;
            }
            set {
                this.viewableOptionField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool saveAsVariant {
            get {
                return this.saveAsVariantField;
            }
            set {
                this.saveAsVariantField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool saveAsVariantSpecified {
            get {
                return this.saveAsVariantFieldSpecified;
            }
            set {
                this.saveAsVariantFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string BOMOption {
            get {
                return this.bOMOptionField;
            }
            set {
                this.bOMOptionField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string datasetMappedAttrNames {
            get {
                return this.datasetMappedAttrNamesField;
            }
            set {
                this.datasetMappedAttrNamesField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string rdnMappedAttrNames {
            get {
                return this.rdnMappedAttrNamesField;
            }
            set {
                this.rdnMappedAttrNamesField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string variantMappedAttrNames {
            get {
                return this.variantMappedAttrNamesField;
            }
            set {
                this.variantMappedAttrNamesField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string designFolder {
            get {
                return this.designFolderField;
            }
            set {
                this.designFolderField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool saveAsCopy {
            get {
                return this.saveAsCopyField;
            }
            set {
                this.saveAsCopyField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool saveAsCopySpecified {
            get {
                return this.saveAsCopyFieldSpecified;
            }
            set {
                this.saveAsCopyFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool nonVariantToVariantConversion {
            get {
                return this.nonVariantToVariantConversionField;
            }
            set {
                this.nonVariantToVariantConversionField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool nonVariantToVariantConversionSpecified {
            get {
                return this.nonVariantToVariantConversionFieldSpecified;
            }
            set {
                this.nonVariantToVariantConversionFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool checkIn {
            get {
                return this.checkInField;
            }
            set {
                this.checkInField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool checkInSpecified {
            get {
                return this.checkInFieldSpecified;
            }
            set {
                this.checkInFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool doNotKeep {
            get {
                return this.doNotKeepField;
            }
            set {
                this.doNotKeepField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool doNotKeepSpecified {
            get {
                return this.doNotKeepFieldSpecified;
            }
            set {
                this.doNotKeepFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string uidRoot {
            get {
                return this.uidRootField;
            }
            set {
                this.uidRootField = value;
            }
        }
    }

    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EDAPreSaveStatusType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EDAPreCheckInStatusType))]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ugs.com/tc/EDAStatus")]
    public partial class EDAPreSaveStatusBaseType : EDAStatusBaseType {
        
        private string bOMOptionField;
        
        private string viewableOptionField;
        
        private string datasetMappedAttrNamesField;
        
        private string rdnMappedAttrNamesField;
        
        private string variantMappedAttrNamesField;
        
        private bool nonVariantToVariantConversionField;
        
        private bool nonVariantToVariantConversionFieldSpecified;
        
        private string itemIdField;
        
        private string designTcStatusField;
        
        private string uidRootField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string BOMOption {
            get {
                return this.bOMOptionField;
            }
            set {
                this.bOMOptionField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string viewableOption {
            get {
                return this.viewableOptionField;
            }
            set {
                this.viewableOptionField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string datasetMappedAttrNames {
            get {
                return this.datasetMappedAttrNamesField;
            }
            set {
                this.datasetMappedAttrNamesField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string rdnMappedAttrNames {
            get {
                return this.rdnMappedAttrNamesField;
            }
            set {
                this.rdnMappedAttrNamesField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string variantMappedAttrNames {
            get {
                return this.variantMappedAttrNamesField;
            }
            set {
                this.variantMappedAttrNamesField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool nonVariantToVariantConversion {
            get {
                return this.nonVariantToVariantConversionField;
            }
            set {
                this.nonVariantToVariantConversionField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool nonVariantToVariantConversionSpecified {
            get {
                return this.nonVariantToVariantConversionFieldSpecified;
            }
            set {
                this.nonVariantToVariantConversionFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string itemId {
            get {
                return this.itemIdField;
            }
            set {
                this.itemIdField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string designTcStatus {
            get {
                return this.designTcStatusField;
            }
            set {
                this.designTcStatusField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string uidRoot {
            get {
                return this.uidRootField;
            }
            set {
                this.uidRootField = value;
            }
        }
    }

    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EDAPreCheckInStatusType))]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ugs.com/tc/EDAStatus")]
    [System.Xml.Serialization.XmlRootAttribute("EDAPreSaveStatus", Namespace="http://www.ugs.com/tc/EDAStatus", IsNullable=false)]
    public partial class EDAPreSaveStatusType : EDAPreSaveStatusBaseType {
        
        private EDADerivedDatasetType[] derivedDatasetField;
        
        private EDADerivedItemType[] derivedItemField;
        
        private EDAVariantBomOptionType[] variantBomOptionField;

        [System.Xml.Serialization.XmlElementAttribute("DerivedDataset")]
        public EDADerivedDatasetType[] DerivedDataset {
            get {
                return this.derivedDatasetField;
            }
            set {
                this.derivedDatasetField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("DerivedItem")]
        public EDADerivedItemType[] DerivedItem {
            get {
                return this.derivedItemField;
            }
            set {
                this.derivedItemField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("VariantBomOption")]
        public EDAVariantBomOptionType[] VariantBomOption {
            get {
                return this.variantBomOptionField;
            }
            set {
                this.variantBomOptionField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ugs.com/tc/EDAStatus")]
    [System.Xml.Serialization.XmlRootAttribute("EDAPreCheckInStatus", Namespace="http://www.ugs.com/tc/EDAStatus", IsNullable=false)]
    public partial class EDAPreCheckInStatusType : EDAPreSaveStatusType {
        
        private bool doNotKeepField;
        
        private bool doNotKeepFieldSpecified;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool doNotKeep {
            get {
                return this.doNotKeepField;
            }
            set {
                this.doNotKeepField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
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
