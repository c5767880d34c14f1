namespace TaskingPinMapper.Model.InputModel.Tasking
{
    using System.Xml.Serialization;

    // The pin configuration file the wizard reads (PinCfg): its properties (a pin's symbolic name is
    // the property "<pin>.symbolicname"), its devices (an id, a search pattern for the library
    // component, the package) and the pin mappings file it refers to. Written from the wizard's
    // reading of it, in the form of the pin mappings schema beside it.

    [XmlType(Namespace = "http://www.tasking.com/schema/pinsettings/v1.1")]
    [XmlRoot("pinSettings", Namespace = "http://www.tasking.com/schema/pinsettings/v1.1", IsNullable = false)]
    public partial class pinSettings
    {
        [XmlElement("property", typeof(propertySetting))]
        [XmlElement("device", typeof(deviceSetting))]
        [XmlElement("pinMappingsRef", typeof(pinMappingsRef))]
        public object[] Items { get; set; }
    }

    [XmlType(Namespace = "http://www.tasking.com/schema/pinsettings/v1.1")]
    public partial class propertySetting
    {
        [XmlAttribute]
        public string propertyId { get; set; }

        [XmlAttribute]
        public string value { get; set; }
    }

    [XmlType(Namespace = "http://www.tasking.com/schema/pinsettings/v1.1")]
    public partial class deviceSetting
    {
        [XmlElement("package")]
        public packageReference Item { get; set; }

        [XmlAttribute]
        public string id { get; set; }

        [XmlAttribute]
        public string pattern { get; set; }
    }

    [XmlType(Namespace = "http://www.tasking.com/schema/pinsettings/v1.1")]
    public partial class packageReference
    {
        [XmlAttribute]
        public string id { get; set; }
    }

    [XmlType(Namespace = "http://www.tasking.com/schema/pinsettings/v1.1")]
    public partial class pinMappingsRef
    {
        [XmlAttribute]
        public string file { get; set; }
    }

    /// <summary>A family of devices in a pin mappings file.</summary>
    [XmlType(Namespace = "http://www.tasking.com/schema/pinmappings/v1.1")]
    public partial class family
    {
    }

    /// <summary>A device in a pin mappings file.</summary>
    [XmlType(Namespace = "http://www.tasking.com/schema/pinmappings/v1.1")]
    public partial class device
    {
    }
}
