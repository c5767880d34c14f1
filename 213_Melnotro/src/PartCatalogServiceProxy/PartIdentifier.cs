namespace PartCatalogServiceProxy
{
    [System.Runtime.Serialization.DataContractAttribute(Name="PartIdentifier", Namespace="http://PartCatalog2.melnotro.com/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    public partial class PartIdentifier : object
    {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PartSourceGuid { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PartId { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Mpn { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ManufacturerName { get; set; }
    }
}
