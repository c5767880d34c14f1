namespace PartCatalogServiceProxy
{
    [System.Runtime.Serialization.DataContractAttribute(Name="ComponentDynamicData", Namespace="http://PartCatalog2.melnotro.com/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    public partial class ComponentDynamicData : object
    {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ComponentGuid { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public PartCatalogServiceProxy.ManufacturerPart[] ManufacturerParts { get; set; }
    }
}
