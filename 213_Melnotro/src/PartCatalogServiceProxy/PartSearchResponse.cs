namespace PartCatalogServiceProxy
{
    [System.Runtime.Serialization.DataContractAttribute(Name="PartSearchResponse", Namespace="http://PartCatalog2.melnotro.com/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    public partial class PartSearchResponse : object
    {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PartSourceName { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PartSourceGuid { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public PartCatalogServiceProxy.PartSourceType PartSourceType { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long TotalNumber { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long Offset { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ErrorMessage { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsSuccess { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public PartCatalogServiceProxy.ManufacturerPart[] ManufacturerParts { get; set; }
    }
}
