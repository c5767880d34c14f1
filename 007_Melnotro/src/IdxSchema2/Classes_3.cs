namespace IdxSchema2 {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EDMDHistoryEntry))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EDMDHistoryEntryChangeAcceptance))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EDMDHistoryEntryAddItemInstance))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EDMDHistoryEntryChangeOwnership))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EDMDHistoryEntryAddComment))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EDMDHistoryEntryChangeItemInstance))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.prostep.org/ecad-mcad/edmd/2.0/annotation")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/annotation", IsNullable=true)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class EDMDAnnotation : EDMDCollaborationObject {
        
        private string subjectField;
        
        private string creatorField;
        
        private string[] relatedAnnotationField;
        
        private string captionField;
        
        private string text1Field;
        
        private string[] referenceField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="IDREF")]
        public string Subject {
            get {
                return this.subjectField;
            }
            set {
                this.subjectField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="IDREF", IsNullable=true)]
        public string Creator {
            get {
                return this.creatorField;
            }
            set {
                this.creatorField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("RelatedAnnotation", DataType="IDREF", IsNullable=true)]
        public string[] RelatedAnnotation {
            get {
                return this.relatedAnnotationField;
            }
            set {
                this.relatedAnnotationField = value;
            }
        }
        
        /// <remarks/>
        public string Caption {
            get {
                return this.captionField;
            }
            set {
                this.captionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Text", IsNullable=true)]
        public string Text1 {
            get {
                return this.text1Field;
            }
            set {
                this.text1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Reference", DataType="anyURI", IsNullable=true)]
        public string[] Reference {
            get {
                return this.referenceField;
            }
            set {
                this.referenceField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EDMDSimpleText))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EDMDUnit))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EDMDUnitAngle))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EDMDUnitAmperage))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EDMDUnitSurface))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EDMDUnitResistance))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EDMDUnitVoltage))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EDMDUnitVolume))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EDMDUnitCapacitance))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EDMDUnitWeight))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EDMDUnitWork))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EDMDUnitPower))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EDMDUnitLength))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EDMDStratumTechnology))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EDMDItem))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EDMDShapeDescription))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EDMD3dMasterPart))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EDMD3DMasterPart_TypeB))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EDMD3DMasterPart_TypeA))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EDMDCurveSet2d))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EDMDExternalGeometricModel))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EDMDShapeElement))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EDMDItemShape))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EDMDStratum))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EDMDAssemblyComponent))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EDMDFunctionalItemShape))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EDMDNonFeatureItemShape))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EDMDInterStratumFeature))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EDMDKeepConstraint))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EDMDKeepIn))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EDMDKeepOut))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EDMDMaterial))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EDMDGroup))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EDMDGeneralClassification))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EDMDItemConstraint))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EDMDDetailedGeometricModelElement))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EDMDPoint))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EDMDPointOnCurveDistance))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EDMDCartesianPoint))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EDMDPointOnCurveIntersection))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EDMDCurve))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EDMDParabola))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EDMDOffsetCurve))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EDMDCircle))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EDMDCircleCenter))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EDMDCircle3Point))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EDMDEllipse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EDMDArc))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EDMDPolyLine))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EDMDCompositeCurve))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EDMDBSplineCurve))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EDMDLine))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EDMDTrimmedCurve))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EDMDHyperbola))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EDMDSystem))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EDMDExternalSource))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EDMDHistory))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EDMDAnnotation))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EDMDHistoryEntry))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EDMDHistoryEntryChangeAcceptance))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EDMDHistoryEntryAddItemInstance))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EDMDHistoryEntryChangeOwnership))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EDMDHistoryEntryAddComment))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EDMDHistoryEntryChangeItemInstance))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EDMDPerson))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EDMDOrganisation))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EDMDRole))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EDMDRoleOnObject))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EDMDRoleOnConstraint))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EDMDRoleOnItemInstance))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EDMDRoleOnItem))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EDMDRoleInOrganisation))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.prostep.org/ecad-mcad/edmd/2.0/foundation")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/foundation", IsNullable=true)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public abstract partial class EDMDCollaborationObject : EDMDExtensibleObject {
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.prostep.org/ecad-mcad/edmd/2.0/text")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/text", IsNullable=true)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public abstract partial class EDMDSimpleText : EDMDCollaborationObject {
        
        private string textValueField;
        
        private string upperLeftField;
        
        private string lowerRightField;
        
        private string fontFaceField;
        
        private EDMDFontFamily fontFamilyField;
        
        private EDMDTextDecoration? textDecorationField;
        
        private bool textDecorationFieldSpecified;
        
        private EMDMFontStyle? fontStyleField;
        
        private bool fontStyleFieldSpecified;
        
        private EDMDFontWeight? fontWeightField;
        
        private bool fontWeightFieldSpecified;
        
        private EDMDVerticalAlignment? verticalAlignmentField;
        
        private bool verticalAlignmentFieldSpecified;
        
        private EDMDHorizontalAlignment? horizontalAlignmentField;
        
        private bool horizontalAlignmentFieldSpecified;
        
        /// <remarks/>
        public string TextValue {
            get {
                return this.textValueField;
            }
            set {
                this.textValueField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="IDREF")]
        public string UpperLeft {
            get {
                return this.upperLeftField;
            }
            set {
                this.upperLeftField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="IDREF")]
        public string LowerRight {
            get {
                return this.lowerRightField;
            }
            set {
                this.lowerRightField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FontFace {
            get {
                return this.fontFaceField;
            }
            set {
                this.fontFaceField = value;
            }
        }
        
        /// <remarks/>
        public EDMDFontFamily FontFamily {
            get {
                return this.fontFamilyField;
            }
            set {
                this.fontFamilyField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public EDMDTextDecoration? TextDecoration {
            get {
                return this.textDecorationField;
            }
            set {
                this.textDecorationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TextDecorationSpecified {
            get {
                return this.textDecorationFieldSpecified;
            }
            set {
                this.textDecorationFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public EMDMFontStyle? FontStyle {
            get {
                return this.fontStyleField;
            }
            set {
                this.fontStyleField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FontStyleSpecified {
            get {
                return this.fontStyleFieldSpecified;
            }
            set {
                this.fontStyleFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public EDMDFontWeight? FontWeight {
            get {
                return this.fontWeightField;
            }
            set {
                this.fontWeightField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FontWeightSpecified {
            get {
                return this.fontWeightFieldSpecified;
            }
            set {
                this.fontWeightFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public EDMDVerticalAlignment? VerticalAlignment {
            get {
                return this.verticalAlignmentField;
            }
            set {
                this.verticalAlignmentField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool VerticalAlignmentSpecified {
            get {
                return this.verticalAlignmentFieldSpecified;
            }
            set {
                this.verticalAlignmentFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public EDMDHorizontalAlignment? HorizontalAlignment {
            get {
                return this.horizontalAlignmentField;
            }
            set {
                this.horizontalAlignmentField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool HorizontalAlignmentSpecified {
            get {
                return this.horizontalAlignmentFieldSpecified;
            }
            set {
                this.horizontalAlignmentFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EDMDUnitAngle))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EDMDUnitAmperage))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EDMDUnitSurface))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EDMDUnitResistance))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EDMDUnitVoltage))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EDMDUnitVolume))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EDMDUnitCapacitance))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EDMDUnitWeight))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EDMDUnitWork))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EDMDUnitPower))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EDMDUnitLength))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.prostep.org/ecad-mcad/edmd/2.0/property")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/property", IsNullable=true)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public abstract partial class EDMDUnit : EDMDCollaborationObject {
        
        private EDMDName[] unitNameField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("UnitName", IsNullable=true)]
        public EDMDName[] UnitName {
            get {
                return this.unitNameField;
            }
            set {
                this.unitNameField = value;
            }
        }
    }
}
