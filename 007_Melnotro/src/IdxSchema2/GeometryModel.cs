using System;

namespace IdxSchema2
{
    #region EDMD.Composition

    [Serializable]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "4.0.30319.18020")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/pdm")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/pdm", IsNullable=false)]
    public enum EDMDAssemblyComponentType {
        
        AssemblyGroupComponent,
        
        LaminateComponent,
        
        ThermalComponent,
        
        Physical,
        
        Padstack,
    }

    #endregion // EDMD.Composition

    #region EZMDD.Geometry.D2

    [Serializable]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "4.0.30319.18020")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/geometry.d2")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/geometry.d2", IsNullable=false)]

    public enum EDMDBSplineCurveForm {
        
        PolylineForm,
        
        CircularArc,
        
        EllipticArc,
        
        ParabolicArc,
        
        HyperbolicArc,
        
        Unspecified,
    }

    #endregion // EZMDD.Geometry.D2

    #region EZMDD.Computational

    [Serializable]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "4.0.30319.18020")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/computational")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/computational", IsNullable=false)]

    public enum EDMDErrorCategory {
        
        Ok,
        
        NotAuthorized,
        
        NotAuthenticated,
        
        InvalidMessage,
        
        InvalidFormatXML,
        
        InvalidFormatConstraints,
        
        SystemError,
        
        Other,
    }

    #endregion // EZMDD.Computational

    #region EZMDD.Text

    [Serializable]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "4.0.30319.18020")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/text")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/text", IsNullable=false)]

    public enum EDMDFontFamily {
        
        Serif,
        
        SansSerif,
        
        Cursive,
        
        Monospace,
    }

    [Serializable]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "4.0.30319.18020")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/text")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/text", IsNullable=false)]

    public enum EDMDFontWeight {
        
        Normal,
        
        Bold,
        
        Bolder,
        
        Lighter,
    }

    #endregion // EZMDD.Text

    #region EDMD.PDM

    [Serializable]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "4.0.30319.18020")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/pdm")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/pdm", IsNullable=false)]
    public enum EDMDFunctionalItemShapeType {
        dummy,
    }

    #endregion // EDMD.PDM

    #region EZMDD.Text

    [Serializable]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "4.0.30319.18020")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/text")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/text", IsNullable=false)]

    public enum EDMDHorizontalAlignment {
        
        left,
        
        right,
        
        center,
        
        stretch,
    }

    #endregion // EZMDD.Text

    #region EZMDD.Computational

    [Serializable]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "4.0.30319.18020")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/computational")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/computational", IsNullable=false)]
    public enum EDMDInformationType {
        
        Idenfication,
        
        Structure,
        
        Classification,
        
        Geometry,
        
        External,
        
        Ownership,
        
        All,
    }

    #endregion // EZMDD.Computational

    #region EDMD.PDM

    [Serializable]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "4.0.30319.18020")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/pdm")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/pdm", IsNullable=false)]
    public enum EDMDInterStratumFeatureType {
        
        UnsupportedPassage,
        
        StratumFeatureTemplateComponent,
        
        CutoutEdgeSegment,
        
        PlatedCutoutEdgeSegment,
        
        Cutout,
        
        PlatedInterStratumFeature,
        
        PlatedPassage,
        
        PlatedCutout,
        
        Via,
        
        PhysicalConnectivityInterruptingCutout,
        
        PartiallyPlatedCutout,
        
        ComponentTerminationPassage,
        
        FilledVia,
        
        MechanicalComponent,
        
        CustomElectroMechanicalComponent,
        
        Hole,
    }

    #endregion // EDMD.PDM

    #region EDMD.Grouping

    [Serializable]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "4.0.30319.18020")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/grouping")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/grouping", IsNullable=false)]
    public enum EDMDItemConstraintType {
        
        relating,
        
        placement,
        
        rotation,
    }

    #endregion // EDMD.Grouping

    #region EDMD.PDM
    
    [Serializable]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "4.0.30319.18020")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/pdm")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/pdm", IsNullable=false)]
    public enum EDMDItemType{
        
        single,
        
        assembly,
    }

    #endregion // EDMD.PDM

    #region EDMD.PDM

    [Serializable]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "4.0.30319.18020")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/pdm")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/pdm", IsNullable=false)]
    public enum EDMDKeepConstraintPurpose
    {
        
        Thermal,
        
        GenericClearance,
        
        Shock,
        
        Vibration,
        
        ElectromagneticCompatibility,
        
        ComponentPlacement,
        
        Route,
        
        Via,
        
        TestPoint,
        
        ValueLimit,
        
        Plane,

        Other,
    }

    #endregion // EDMD.PDM

    #region EDMD.PDM

    [Serializable]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "4.0.30319.18020")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/pdm")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/pdm", IsNullable=false)]
    public enum EDMDLayerPositionType {

        Primary,

        Secondary,

        All,

        External,

        Internal,
    }

    #endregion // EDMD.PDM

    #region EDMD.PDM

    [Serializable]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "4.0.30319.18020")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/pdm")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/pdm", IsNullable=false)]
    public enum EDMDLayerPurpose {
        
        SolderMask,
        
        SolderPaste,
        
        SilkScreen,
        
        GenericLayer,
        
        Glue,
        
        GlueMask,
        
        PasteMask,
        
        OtherSignal,
        
        LandsOnly,
        
        PowerOrGround,
        
        EmbeddedPassiveCapacitorDielectric,
        
        EmbeddedPassiveResistor,
        
        Dielectric,
        
        Signal,
    }

    #endregion // EDMD.PDM

    #region EDMD.PDM

    [Serializable]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "4.0.30319.18020")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/pdm")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/pdm", IsNullable=false)]
    public enum EDMDNonFeatureItemShapePurpose
    {
        
        InfoText,
        
        InfoGeometry,
        
        AuxiliaryGeometry,
    }

    #endregion // EDMD.PDM

    #region EZMDD.Administration

    [Serializable]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "4.0.30319.18020")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/administration")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.prostep.org/ecad-mcad/edmd/2.0/administration", IsNullable=false)]
    public enum EDMDRoleOnItemCategory {
        
        Organisational,
        
        Mechanical,
        
        Electrical,
        
        Generic,
    }

    #endregion // EZMDD.Administration
}
