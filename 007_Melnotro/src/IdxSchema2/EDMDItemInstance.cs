namespace IdxSchema2 {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/pdm")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/pdm", IsNullable=true)]
    public class EDMDItemInstance : EDMDExtensibleObject {
        
        private EDMDName[] instanceNameField;
        
        private EDMDTransformation transformationField;
        
        private EDMDTransformation innerBodyRelativeToBoardTransformField;
        
        private EDMDTransformation innerBodyInComponentTransformField;
        
        private string itemField;

        [System.Xml.Serialization.XmlElementAttribute("InstanceName")]
        public EDMDName[] InstanceName {
            get {
                return this.instanceNameField;
            }
            set {
                this.instanceNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public EDMDTransformation Transformation {
            get {
                return this.transformationField;
            }
            set {
                this.transformationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public EDMDTransformation InnerBodyRelativeToBoardTransform {
            get {
                return this.innerBodyRelativeToBoardTransformField;
            }
            set {
                this.innerBodyRelativeToBoardTransformField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public EDMDTransformation InnerBodyInComponentTransform {
            get {
                return this.innerBodyInComponentTransformField;
            }
            set {
                this.innerBodyInComponentTransformField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="IDREF")]
        public string Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
    }
}
