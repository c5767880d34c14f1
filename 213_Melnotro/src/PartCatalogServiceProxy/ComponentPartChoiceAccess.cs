namespace PartCatalogServiceProxy
{
    [System.Runtime.Serialization.DataContractAttribute(Name="ComponentPartChoiceAccess", Namespace="http://PartCatalog2.melnotro.com/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    public partial class ComponentPartChoiceAccess : object
    {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ComponentGuid { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool CanChange { get; set; }
    }
}
