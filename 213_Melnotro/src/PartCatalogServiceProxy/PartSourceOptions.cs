namespace PartCatalogServiceProxy
{
    [System.Runtime.Serialization.DataContractAttribute(Name="PartSourceOptions", Namespace="http://PartCatalog2.melnotro.com/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    public partial class PartSourceOptions : object
    {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Guid { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PartSourceGuid { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Data { get; set; }
    }
}
