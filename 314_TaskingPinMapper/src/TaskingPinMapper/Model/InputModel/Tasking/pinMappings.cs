namespace TaskingPinMapper.Model.InputModel.Tasking
{
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.tasking.com/schema/pinmappings/v1.1")]
    [System.Xml.Serialization.XmlRootAttribute("pinMappings", Namespace = "http://www.tasking.com/schema/pinmappings/v1.1", IsNullable = false)]
    public partial class pinMappings
    {

        private object[] itemsField;

        private string versionField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("family", typeof(family))]
        [System.Xml.Serialization.XmlElementAttribute("device", typeof(device))]
        public object[] Items
        {
            get
            {
                return this.itemsField;
            }
            set
            {
                this.itemsField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string version
        {
            get
            {
                return this.versionField;
            }
            set
            {
                this.versionField = value;
            }
        }
    }
}
