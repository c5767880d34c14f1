namespace PartCatalogServiceProxy
{
    [System.Runtime.Serialization.DataContractAttribute(Name="FilterPartItem", Namespace="http://PartCatalog2.melnotro.com/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    public enum FilterPartItem : int
    {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        None = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        InStock = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Rohs = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        LeadFree = 4,
    }
}
