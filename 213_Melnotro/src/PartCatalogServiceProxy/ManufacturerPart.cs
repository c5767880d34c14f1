namespace PartCatalogServiceProxy
{
    [System.Runtime.Serialization.DataContractAttribute(Name="ManufacturerPart", Namespace="http://PartCatalog2.melnotro.com/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    public partial class ManufacturerPart : object
    {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PartSourceGuid { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PartSourceName { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public PartCatalogServiceProxy.PartSourceType PartSourceType { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PartId { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ManufacturerName { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string[] ManufacturerAliases { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Mpn { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Description { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Category { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ProductPhotoUrl { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ProductUrl { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string[] SupportingDocuments { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public PartCatalogServiceProxy.ParameterPart[] Parameters { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public PartCatalogServiceProxy.SupplierPart[] SupplierParts { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> LifeCycleStatusId { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LifeCycleStatusName { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> Rank { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string[] Packaging { get; set; }
    }
}
