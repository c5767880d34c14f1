namespace IdxSchema2 {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.prostep.org/ecad-mcad/edmd/2.0/foundation")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/foundation", IsNullable=true)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class EDMDDataSetBody : EDMDObject {
        
        private EDMDObject[] itemsField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("AngleLength", typeof(EDMDAngleProperty), IsNullable=true)]
        [System.Xml.Serialization.XmlElementAttribute("Annotation", typeof(EDMDAnnotation), IsNullable=true)]
        [System.Xml.Serialization.XmlElementAttribute("Arc", typeof(EDMDArc), IsNullable=true)]
        [System.Xml.Serialization.XmlElementAttribute("AssemblyComponent", typeof(EDMDAssemblyComponent), IsNullable=true)]
        [System.Xml.Serialization.XmlElementAttribute("BSplineCurve", typeof(EDMDBSplineCurve), IsNullable=true)]
        [System.Xml.Serialization.XmlElementAttribute("CartesianPoint", typeof(EDMDCartesianPoint), IsNullable=true)]
        [System.Xml.Serialization.XmlElementAttribute("Circle3Point", typeof(EDMDCircle3Point), IsNullable=true)]
        [System.Xml.Serialization.XmlElementAttribute("CircleCenter", typeof(EDMDCircleCenter), IsNullable=true)]
        [System.Xml.Serialization.XmlElementAttribute("CompositeCurve", typeof(EDMDCompositeCurve), IsNullable=true)]
        [System.Xml.Serialization.XmlElementAttribute("CurveSet2d", typeof(EDMDCurveSet2d), IsNullable=true)]
        [System.Xml.Serialization.XmlElementAttribute("Ellipse", typeof(EDMDEllipse), IsNullable=true)]
        [System.Xml.Serialization.XmlElementAttribute("ExternalGeometricModel", typeof(EDMDExternalGeometricModel), IsNullable=true)]
        [System.Xml.Serialization.XmlElementAttribute("ExternalSource", typeof(EDMDExternalSource), IsNullable=true)]
        [System.Xml.Serialization.XmlElementAttribute("FunctionalItemShape", typeof(EDMDFunctionalItemShape), IsNullable=true)]
        [System.Xml.Serialization.XmlElementAttribute("GeneralClassification", typeof(EDMDGeneralClassification), IsNullable=true)]
        [System.Xml.Serialization.XmlElementAttribute("History", typeof(EDMDHistory), IsNullable=true)]
        [System.Xml.Serialization.XmlElementAttribute("HistoryEntry", typeof(EDMDHistoryEntry), IsNullable=true)]
        [System.Xml.Serialization.XmlElementAttribute("Hyperbola", typeof(EDMDHyperbola), IsNullable=true)]
        [System.Xml.Serialization.XmlElementAttribute("InterStratumFeature", typeof(EDMDInterStratumFeature), IsNullable=true)]
        [System.Xml.Serialization.XmlElementAttribute("Item", typeof(EDMDItem), IsNullable=true)]
        [System.Xml.Serialization.XmlElementAttribute("ItemConstraint", typeof(EDMDItemConstraint), IsNullable=true)]
        [System.Xml.Serialization.XmlElementAttribute("KeepIn", typeof(EDMDKeepIn), IsNullable=true)]
        [System.Xml.Serialization.XmlElementAttribute("KeepOut", typeof(EDMDKeepOut), IsNullable=true)]
        [System.Xml.Serialization.XmlElementAttribute("Line", typeof(EDMDLine), IsNullable=true)]
        [System.Xml.Serialization.XmlElementAttribute("MasterPart_TypeA", typeof(EDMD3DMasterPart_TypeA), IsNullable=true)]
        [System.Xml.Serialization.XmlElementAttribute("MasterPart_TypeB", typeof(EDMD3DMasterPart_TypeB), IsNullable=true)]
        [System.Xml.Serialization.XmlElementAttribute("Material", typeof(EDMDMaterial), IsNullable=true)]
        [System.Xml.Serialization.XmlElementAttribute("NonFeatureItemShape", typeof(EDMDNonFeatureItemShape), IsNullable=true)]
        [System.Xml.Serialization.XmlElementAttribute("OffsetCurve", typeof(EDMDOffsetCurve), IsNullable=true)]
        [System.Xml.Serialization.XmlElementAttribute("Organisation", typeof(EDMDOrganisation), IsNullable=true)]
        [System.Xml.Serialization.XmlElementAttribute("Parabola", typeof(EDMDParabola), IsNullable=true)]
        [System.Xml.Serialization.XmlElementAttribute("Person", typeof(EDMDPerson), IsNullable=true)]
        [System.Xml.Serialization.XmlElementAttribute("PointOnCurveDistance", typeof(EDMDPointOnCurveDistance), IsNullable=true)]
        [System.Xml.Serialization.XmlElementAttribute("PointOnCurveIntersection", typeof(EDMDPointOnCurveIntersection), IsNullable=true)]
        [System.Xml.Serialization.XmlElementAttribute("PolyLine", typeof(EDMDPolyLine), IsNullable=true)]
        [System.Xml.Serialization.XmlElementAttribute("RoleInOrganisation", typeof(EDMDRoleInOrganisation), IsNullable=true)]
        [System.Xml.Serialization.XmlElementAttribute("RoleOnItem", typeof(EDMDRoleOnItem), IsNullable=true)]
        [System.Xml.Serialization.XmlElementAttribute("RoleOnItemInstance", typeof(EDMDRoleOnItemInstance), IsNullable=true)]
        [System.Xml.Serialization.XmlElementAttribute("ShapeElement", typeof(EDMDShapeElement), IsNullable=true)]
        [System.Xml.Serialization.XmlElementAttribute("SimpleText", typeof(EDMDSimpleText), IsNullable=true)]
        [System.Xml.Serialization.XmlElementAttribute("Stratum", typeof(EDMDStratum), IsNullable=true)]
        [System.Xml.Serialization.XmlElementAttribute("StratumTechnology", typeof(EDMDStratumTechnology), IsNullable=true)]
        [System.Xml.Serialization.XmlElementAttribute("System", typeof(EDMDSystem), IsNullable=true)]
        [System.Xml.Serialization.XmlElementAttribute("TrimmedCurve", typeof(EDMDTrimmedCurve), IsNullable=true)]
        [System.Xml.Serialization.XmlElementAttribute("UnitAmperage", typeof(EDMDUnitAmperage), IsNullable=true)]
        [System.Xml.Serialization.XmlElementAttribute("UnitCapacitance", typeof(EDMDUnitCapacitance), IsNullable=true)]
        [System.Xml.Serialization.XmlElementAttribute("UnitLength", typeof(EDMDUnitLength), IsNullable=true)]
        [System.Xml.Serialization.XmlElementAttribute("UnitPower", typeof(EDMDUnitPower), IsNullable=true)]
        [System.Xml.Serialization.XmlElementAttribute("UnitResistance", typeof(EDMDUnitResistance), IsNullable=true)]
        [System.Xml.Serialization.XmlElementAttribute("UnitSurface", typeof(EDMDUnitSurface), IsNullable=true)]
        [System.Xml.Serialization.XmlElementAttribute("UnitVoltage", typeof(EDMDUnitVoltage), IsNullable=true)]
        [System.Xml.Serialization.XmlElementAttribute("UnitVolume", typeof(EDMDUnitVolume), IsNullable=true)]
        [System.Xml.Serialization.XmlElementAttribute("UnitWeight", typeof(EDMDUnitWeight), IsNullable=true)]
        [System.Xml.Serialization.XmlElementAttribute("UnitWork", typeof(EDMDUnitWork), IsNullable=true)]
        public EDMDObject[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.prostep.org/ecad-mcad/edmd/2.0/property")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/property", IsNullable=true)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class EDMDAngleProperty : EDMDConstrainedProperty {
        
        private double valueField;
        
        private string unitField;
        
        /// <remarks/>
        public double Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="IDREF", IsNullable=true)]
        public string Unit {
            get {
                return this.unitField;
            }
            set {
                this.unitField = value;
            }
        }
    }
}
