namespace IdxSchema2 {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.prostep.org/ecad-mcad/edmd/2.0/3dpart")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class EDMDAdditionalBodyPropertySetTypeA {
        
        private EDMDLengthProperty body_Add_HeightField;
        
        private EDMDLengthProperty body_Add_LengthField;
        
        private EDMDLengthProperty body_Add_Offset_XField;
        
        private EDMDLengthProperty body_Add_Offset_YField;
        
        private EDMDLengthProperty body_Add_RadiusField;
        
        private EDMDLengthProperty body_Add_WidthField;
        
        private EDMDColorProperty body_Add_ColorField;
        
        private EDMDProperty body_Add_CountField;
        
        private string[] textField;
        
        /// <remarks/>
        public EDMDLengthProperty Body_Add_Height {
            get {
                return this.body_Add_HeightField;
            }
            set {
                this.body_Add_HeightField = value;
            }
        }
        
        /// <remarks/>
        public EDMDLengthProperty Body_Add_Length {
            get {
                return this.body_Add_LengthField;
            }
            set {
                this.body_Add_LengthField = value;
            }
        }
        
        /// <remarks/>
        public EDMDLengthProperty Body_Add_Offset_X {
            get {
                return this.body_Add_Offset_XField;
            }
            set {
                this.body_Add_Offset_XField = value;
            }
        }
        
        /// <remarks/>
        public EDMDLengthProperty Body_Add_Offset_Y {
            get {
                return this.body_Add_Offset_YField;
            }
            set {
                this.body_Add_Offset_YField = value;
            }
        }
        
        /// <remarks/>
        public EDMDLengthProperty Body_Add_Radius {
            get {
                return this.body_Add_RadiusField;
            }
            set {
                this.body_Add_RadiusField = value;
            }
        }
        
        /// <remarks/>
        public EDMDLengthProperty Body_Add_Width {
            get {
                return this.body_Add_WidthField;
            }
            set {
                this.body_Add_WidthField = value;
            }
        }
        
        /// <remarks/>
        public EDMDColorProperty Body_Add_Color {
            get {
                return this.body_Add_ColorField;
            }
            set {
                this.body_Add_ColorField = value;
            }
        }
        
        /// <remarks/>
        public EDMDProperty Body_Add_Count {
            get {
                return this.body_Add_CountField;
            }
            set {
                this.body_Add_CountField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlTextAttribute()]
        public string[] Text {
            get {
                return this.textField;
            }
            set {
                this.textField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.prostep.org/ecad-mcad/edmd/2.0/3dpart")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class EDMDElectricalInsertPropertySet {
        
        private EDMDLengthProperty aCS_AngleField;
        
        private EDMDLengthProperty aCS_X_OffsetField;
        
        private EDMDLengthProperty aCS_Y_OffsetField;
        
        private EDMDLengthProperty aCS_Z_OffsetField;
        
        private string[] textField;
        
        /// <remarks/>
        public EDMDLengthProperty ACS_Angle {
            get {
                return this.aCS_AngleField;
            }
            set {
                this.aCS_AngleField = value;
            }
        }
        
        /// <remarks/>
        public EDMDLengthProperty ACS_X_Offset {
            get {
                return this.aCS_X_OffsetField;
            }
            set {
                this.aCS_X_OffsetField = value;
            }
        }
        
        /// <remarks/>
        public EDMDLengthProperty ACS_Y_Offset {
            get {
                return this.aCS_Y_OffsetField;
            }
            set {
                this.aCS_Y_OffsetField = value;
            }
        }
        
        /// <remarks/>
        public EDMDLengthProperty ACS_Z_Offset {
            get {
                return this.aCS_Z_OffsetField;
            }
            set {
                this.aCS_Z_OffsetField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlTextAttribute()]
        public string[] Text {
            get {
                return this.textField;
            }
            set {
                this.textField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(TypeName = "ArrayOfEDMDName", Namespace = "http://www.prostep.org/ecad-mcad/edmd/2.0/annotation")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class ArrayOfEDMDName1 {
        
        private EDMDName[] eDMDNameField;
        
        private string[] textField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("EDMDName", IsNullable=true)]
        public EDMDName[] EDMDName {
            get {
                return this.eDMDNameField;
            }
            set {
                this.eDMDNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlTextAttribute()]
        public string[] Text {
            get {
                return this.textField;
            }
            set {
                this.textField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.prostep.org/ecad-mcad/edmd/2.0/property")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class ArrayOfEDMDName {
        
        private EDMDName[] eDMDNameField;
        
        private string[] textField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("EDMDName", IsNullable=true)]
        public EDMDName[] EDMDName {
            get {
                return this.eDMDNameField;
            }
            set {
                this.eDMDNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlTextAttribute()]
        public string[] Text {
            get {
                return this.textField;
            }
            set {
                this.textField = value;
            }
        }
    }
}
