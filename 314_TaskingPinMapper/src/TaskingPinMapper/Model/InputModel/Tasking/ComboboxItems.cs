namespace TaskingPinMapper.Model.InputModel.Tasking
{
    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.tasking.com/schema/pinmappings/v1.1")]
    public enum enumComponentType
    {

        /// <remarks/>
        peripheral,

        /// <remarks/>
        port,

        /// <remarks/>
        module,

        /// <remarks/>
        driver,
    }

    /// <remarks/>
    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.tasking.com/schema/pinmappings/v1.1")]
    public enum enumPackageType
    {

        /// <remarks/>
        bga,

        /// <remarks/>
        dil,

        /// <remarks/>
        qfp,
    }

    /// <remarks/>
    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.tasking.com/schema/pinmappings/v1.1")]
    public enum enumAltType
    {

        /// <remarks/>
        gpio,

        /// <remarks/>
        none,
    }

    /// <remarks/>
    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.tasking.com/schema/pinmappings/v1.1")]
    public enum styleType
    {

        /// <remarks/>
        singleLine,

        /// <remarks/>
        multiLine,
    }

    /// <remarks/>
    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.tasking.com/schema/pinmappings/v1.1")]
    public enum enumConstraintType
    {

        /// <remarks/>
        mutex,

        /// <remarks/>
        package,
    }

    /// <remarks/>
    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.tasking.com/schema/pinmappings/v1.1")]
    public enum enumDependenciesOperator
    {

        /// <remarks/>
        and,

        /// <remarks/>
        or,
    }

    /// <remarks/>
    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.tasking.com/schema/pinmappings/v1.1")]
    public enum enumConnectionSetOperator
    {

        /// <remarks/>
        and,

        /// <remarks/>
        gte0,

        /// <remarks/>
        xor,
    }

    /// <remarks/>
    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.tasking.com/schema/pinmappings/v1.1", IncludeInSchema=false)]
    public enum ItemsChoiceType
    {

        /// <remarks/>
        altRef,

        /// <remarks/>
        configRef,

        /// <remarks/>
        connectionRef,

        /// <remarks/>
        connectionSet,
    }

    /// <remarks/>
    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.tasking.com/schema/pinmappings/v1.1")]
    public enum enumConfigurationType
    {

        /// <remarks/>
        direction,

        /// <remarks/>
        connection,

        /// <remarks/>
        generic,
    }

    /// <remarks/>
    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.tasking.com/schema/pinmappings/v1.1")]
    public enum enumDirection
    {

        /// <remarks/>
        @in,

        /// <remarks/>
        @out,

        inout,
    }
}
