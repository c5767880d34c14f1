namespace PartCatalogServiceProxy
{
    [System.Runtime.Serialization.DataContractAttribute(Name="StockItem", Namespace="http://PartCatalog2.melnotro.com/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    public partial class StockItem : object
    {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LocationName { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal Quantity { get; set; }
    }
}
