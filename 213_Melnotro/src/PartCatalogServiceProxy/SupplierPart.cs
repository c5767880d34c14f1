namespace PartCatalogServiceProxy
{
    [System.Runtime.Serialization.DataContractAttribute(Name="SupplierPart", Namespace="http://PartCatalog2.melnotro.com/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    public partial class SupplierPart : object
    {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SupplierName { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Sku { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string OfferId { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Currency { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SupplierUrl { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> LastUpdatedAt { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LastUpdated { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public PartCatalogServiceProxy.PriceItem[] PriceItems { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public PartCatalogServiceProxy.StockItem[] StockItems { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int AvailableQuantity { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string[] Packaging { get; set; }
    }
}
