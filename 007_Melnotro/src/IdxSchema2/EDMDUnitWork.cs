namespace IdxSchema2 {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/property")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/property", IsNullable=true)]
    public class EDMDUnitWork : EDMDUnit {
        
        private System.Nullable<EDMDUnitWorkFundamental> fundamentalField;

        private bool fundamentalFieldSpecified;

        private System.Nullable<double> dependendScaleFactorField;
        
        private bool dependendScaleFactorFieldSpecified;
        
        private string dependsOnField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<EDMDUnitWorkFundamental> Fundamental {
            get {
                return this.fundamentalField;
            }
            set {
                this.fundamentalField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnore]
        public bool FundamentalSpecified {
            get {
                return this.fundamentalFieldSpecified;
            }
            set {
                this.fundamentalFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<double> DependendScaleFactor {
            get {
                return this.dependendScaleFactorField;
            }
            set {
                this.dependendScaleFactorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnore]
        public bool DependendScaleFactorSpecified {
            get {
                return this.dependendScaleFactorFieldSpecified;
            }
            set {
                this.dependendScaleFactorFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="IDREF", IsNullable=true)]
        public string DependsOn {
            get {
                return this.dependsOnField;
            }
            set {
                this.dependsOnField = value;
            }
        }
    }
}
