namespace PartCatalogServiceProxy
{
    [System.Runtime.Serialization.DataContractAttribute(Name="PriceItem", Namespace="http://PartCatalog2.melnotro.com/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    public partial class PriceItem : object
    {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int BreakQuantity { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal Price { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Location { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Currency { get; set; }
    }
}
