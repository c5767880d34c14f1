namespace PartCatalogServiceProxy
{
    [System.Runtime.Serialization.DataContractAttribute(Name="PartChoiceChange", Namespace="http://PartCatalog2.melnotro.com/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.1.0")]
    public partial class PartChoiceChange : object
    {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public PartCatalogServiceProxy.ActionPartChoice Action { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public PartCatalogServiceProxy.PartChoice PartChoice { get; set; }
    }
}
