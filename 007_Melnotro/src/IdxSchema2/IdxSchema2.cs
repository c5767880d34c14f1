namespace IdxSchema2 {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/pdm")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/pdm", IsNullable=false)]
    public enum EDMDStratumType {
        
        DocumentationLayerStratum,
        
        DesignLayerStratum,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/pdm")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/pdm", IsNullable=false)]
    public enum EDMDStratumSurfaceDesignation {
        
        AverageSurface,
        
        PrimarySurface,
        
        SecondarySurface,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/pdm")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/pdm", IsNullable=false)]
    public enum EDMDStratumTechnologyType {
        
        Design,
        
        Documentation,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/pdm")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/pdm", IsNullable=false)]
    public enum EDMDTransformationType {
        
        d2,
        
        d3,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/pdm")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/pdm", IsNullable=false)]
    public enum EDMDShapeDescriptionType {
        
        ExternalGeometricModel,
        
        GeometricModel,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/pdm")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/pdm", IsNullable=false)]
    public enum EDMDSignalType {
        
        OtherSignal,
        
        LandsOnly,
        
        PowerOrGround,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/pdm")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/pdm", IsNullable=false)]
    public enum EDMDShapeElementType {
        
        NonFeatureShapeElement,
        
        FeatureShapeElement,
        
        PartFeature,
        
        PartMountingFeature,
        
        ComponentTerminationPassageTemplateTerminal,
        
        ComponentTerminationPassageTemplateInterfaceTerminal,
        
        ComponentTerminationPassageTemplateJoinTerminal,
        
        PrintedPartCrossSectionTemplateTerminal,
        
        PrintedPartTemplateInterfaceTerminal,
        
        PrintedPartTemplateJoinTerminal,
        
        StructuredPrintedPartTemplateTerminal,
        
        PrintedPartTemplateTerminal,
        
        PartToolingFeature,
        
        FiducialPartFeature,
        
        ThermalFeature,
        
        TestPointPartFeature,
        
        ConnectionZone,
        
        ComponentTerminal,
        
        BareDieComponentTerminal,
        
        Land,
        
        Package,
        
        PackageTerminal,
        
        ViaTerminal,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/property")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/property", IsNullable=false)]
    public enum EDMDUnitAmperageFundamental {
        
        mA,
        
        A,
        
        kA,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/property")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/property", IsNullable=false)]
    public enum EDMDUnitAngleFundamental {
        
        grad,
        
        degree,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/property")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/property", IsNullable=false)]
    public enum EDMDUnitCapacitanceFundamental {
        
        pF,
        
        nF,
        
        mF,
        
        F,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/property")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/property", IsNullable=false)]
    public enum EDMDUnitLengthFundamental {
        
        mm,
        
        @in,
        
        m,
        
        ft,
        
        mil,
        
        microinch,
        
        cm,
        
        micrometre,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/property")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/property", IsNullable=false)]
    public enum EDMDUnitPowerFundamental {
        
        mW,
        
        W,
        
        kW,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/property")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/property", IsNullable=false)]
    public enum EDMDUnitResistanceFundamental {
        
        mohm,
        
        ohm,
        
        kohm,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/property")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/property", IsNullable=false)]
    public enum EDMDUnitSurfaceFundamental {
        
        mm2,
        
        in2,
        
        m2,
        
        ft2,
        
        mil2,
        
        microinch2,
        
        cm2,
        
        micrometre2,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/property")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/property", IsNullable=false)]
    public enum EDMDUnitVoltageFundamental {
        
        mV,
        
        V,
        
        kV,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/property")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/property", IsNullable=false)]
    public enum EDMDUnitVolumeFundamental {
        
        mm3,
        
        in3,
        
        ft3,
        
        m3,
        
        mil3,
        
        microinch3,
        
        cm3,
        
        micrometre3,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/property")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/property", IsNullable=false)]
    public enum EDMDUnitWeightFundamental {
        
        mg,
        
        g,
        
        kg,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/property")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/property", IsNullable=false)]
    public enum EDMDUnitWorkFundamental {
        
        J,
        
        kJ,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/administration")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/administration", IsNullable=false)]
    public enum EDMDRoleOnItemType {
        
        owner,
        
        listener,
        
        noowner,
        
        nolistener,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/administration")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/administration", IsNullable=false)]
    public enum EDMDRoleOnItemFunction {
        
        ProjectManagement,
        
        Design,
        
        DigitalMockUp,
        
        Layout,
        
        Thermal,
        
        EMC,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/foundation")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/foundation", IsNullable=false)]
    public enum EDMDSystemType {
        
        Manufacturer,
        
        PLM,
        
        ECAD,
        
        MCAD,
        
        Proxy,
        
        Library,
        
        CommonStandard,
        
        FactoryStandard,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/text")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/text", IsNullable=false)]
    public enum EDMDTextDecoration {
        
        None,
        
        Underline,
        
        Overline,
        
        LineThrough,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/text")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/text", IsNullable=false)]
    public enum EMDMFontStyle {
        
        Normal,
        
        Italic,
        
        Oblique,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/text")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/text", IsNullable=false)]
    public enum EDMDVerticalAlignment {
        
        top,
        
        bottom,
        
        middle,
        
        stretch,
    }
}
