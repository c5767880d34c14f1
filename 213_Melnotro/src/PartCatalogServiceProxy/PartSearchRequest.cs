namespace PartCatalogServiceProxy
{
    [System.Runtime.Serialization.DataContractAttribute(Name="PartSearchRequest", Namespace="http://PartCatalog2.melnotro.com/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    public partial class PartSearchRequest : object
    {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SearchValue { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public PartCatalogServiceProxy.FilterPartItem FilterPartItem { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int PageSize { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Offset { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string[] Options { get; set; }
    }
}
