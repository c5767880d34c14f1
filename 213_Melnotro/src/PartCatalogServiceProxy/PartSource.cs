namespace PartCatalogServiceProxy
{
    [System.Runtime.Serialization.DataContractAttribute(Name="PartSource", Namespace="http://PartCatalog2.melnotro.com/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    public partial class PartSource : object
    {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Guid { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Description { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsActive { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public PartCatalogServiceProxy.PartSourceType PartSourceType { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Hrid { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public PartCatalogServiceProxy.PartSourceOptions Options { get; set; }
    }
}
