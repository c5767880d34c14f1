namespace Melnotro.Designer.Mechatronic.McadCollaborationServiceClient {
  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
  [System.ServiceModel.ServiceContractAttribute(ConfigurationName="McadCollaborationServiceClient.MCADCSWebServiceSoap")]
  public interface MCADCSWebServiceSoap {
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Pull", ReplyAction="*")]
    PullResponse Pull(PullRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetRevisionsCount", ReplyAction="*")]
    GetRevisionsCountResponse GetRevisionsCount(GetRevisionsCountRequest request);
    
    [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetRevisions", ReplyAction="*")]
    GetRevisionsResponse GetRevisions(GetRevisionsRequest request);
  }
}
