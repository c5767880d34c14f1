namespace Workflow.Eda.Xml
{
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.plmxml.org/Schemas/tceda")]
    [System.Xml.Serialization.XmlRootAttribute("EDADesign", Namespace = "http://www.plmxml.org/Schemas/tceda", IsNullable = false)]
    public class EDADesignType
    {
        private CCAType itemField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("CCA")]
        public CCAType Item
        {
            get
            {
                return this.itemField;
            }
            set
            {
                this.itemField = value;
            }
        }
    }
}
