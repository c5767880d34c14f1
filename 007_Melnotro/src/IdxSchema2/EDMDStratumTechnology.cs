namespace IdxSchema2 {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/pdm")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/pdm", IsNullable=true)]
    public class EDMDStratumTechnology : EDMDCollaborationObject {
        
        private EDMDStratumTechnologyType technologyTypeField;
        
        private EDMDLayerPurpose layerPurposeField;
        
        private EDMDLayerPositionType layerPositionTypeField;

        public EDMDStratumTechnologyType TechnologyType {
            get {
                return this.technologyTypeField;
            }
            set {
                this.technologyTypeField = value;
            }
        }
        
        public EDMDLayerPurpose LayerPurpose {
            get {
                return this.layerPurposeField;
            }
            set {
                this.layerPurposeField = value;
            }
        }
        
        public EDMDLayerPositionType LayerPositionType {
            get {
                return this.layerPositionTypeField;
            }
            set {
                this.layerPositionTypeField = value;
            }
        }
    }
}
