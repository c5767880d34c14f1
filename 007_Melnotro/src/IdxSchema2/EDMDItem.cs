namespace IdxSchema2 {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/pdm")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/pdm", IsNullable=true)]
    public class EDMDItem : EDMDCollaborationObject {
        
        private EDMDItemType itemTypeField;
        
        private EDMDIdentifier[] identifierField;
        
        private EDMDName[] packageNameField;
        
        private EDMDItemInstance[] itemInstanceField;
        
        private string shapeField;
        
        private EDMDTransformation shapeTransformationField;
        
        private EDMDLogicProperty[] acceptField;
        
        private EDMDClearanceStateProperty[] clearanceStateField;
        
        private EDMDLogicProperty[] baseLineField;

        public EDMDItemType ItemType {
            get {
                return this.itemTypeField;
            }
            set {
                this.itemTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Identifier")]
        public EDMDIdentifier[] Identifier {
            get {
                return this.identifierField;
            }
            set {
                this.identifierField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("PackageName", IsNullable=true)]
        public EDMDName[] PackageName {
            get {
                return this.packageNameField;
            }
            set {
                this.packageNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ItemInstance", IsNullable=true)]
        public EDMDItemInstance[] ItemInstance {
            get {
                return this.itemInstanceField;
            }
            set {
                this.itemInstanceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="IDREF", IsNullable=true)]
        public string Shape {
            get {
                return this.shapeField;
            }
            set {
                this.shapeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public EDMDTransformation ShapeTransformation {
            get {
                return this.shapeTransformationField;
            }
            set {
                this.shapeTransformationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Accept", IsNullable=true)]
        public EDMDLogicProperty[] Accept {
            get {
                return this.acceptField;
            }
            set {
                this.acceptField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ClearanceState", IsNullable=true)]
        public EDMDClearanceStateProperty[] ClearanceState {
            get {
                return this.clearanceStateField;
            }
            set {
                this.clearanceStateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("BaseLine", IsNullable=true)]
        public EDMDLogicProperty[] BaseLine {
            get {
                return this.baseLineField;
            }
            set {
                this.baseLineField = value;
            }
        }
    }
}
