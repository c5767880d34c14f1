namespace PartCatalogServiceProxy
{
    [System.Runtime.Serialization.DataContractAttribute(Name="PartChoice", Namespace="http://PartCatalog2.melnotro.com/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    public partial class PartChoice : object
    {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Guid { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ComponentGuid { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ComponentRevisionGuid { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime CreateDate { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PartSourceGuid { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PartId { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Mpn { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ManufacturerName { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Description { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Type { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<int> Rank { get; set; }
    }
}
