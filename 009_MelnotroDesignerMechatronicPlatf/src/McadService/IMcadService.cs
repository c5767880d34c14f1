namespace Melnotro.Designer.Mechatronic.Platform.McadService
{
	using System;


	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
	[System.ServiceModel.ServiceContractAttribute(Namespace="http://tempuri.org", ConfigurationName="McadService.IMcadService")]
	public interface IMcadService
	{
		
		// CODEGEN: Generating message contract since the wrapper name (GetRevisionsCount) of message GetRevisionsCountRequest does not match the default value (GetRevisionsCount)
		[System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetRevisionsCount", ReplyAction="http://tempuri.org/IMcadService/GetRevisionsCountResponse")]
		[System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
		GetRevisionsCountResponse GetRevisionsCount(GetRevisionsCountRequest request);
		
		[System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetRevisionsCount", ReplyAction="http://tempuri.org/IMcadService/GetRevisionsCountResponse")]
		System.Threading.Tasks.Task<GetRevisionsCountResponse> GetRevisionsCountAsync(GetRevisionsCountRequest request);
		
		// CODEGEN: Generating message contract since the wrapper name (Pull) of message PullRequest does not match the default value (Pull)
		[System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Pull", ReplyAction="http://tempuri.org/IMcadService/PullResponse")]
		[System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
		PullResponse Pull(PullRequest request);
		
		[System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Pull", ReplyAction="http://tempuri.org/IMcadService/PullResponse")]
		System.Threading.Tasks.Task<PullResponse> PullAsync(PullRequest request);
		
		// CODEGEN: Generating message contract since the wrapper name (GetRevisions) of message GetRevisionsRequest does not match the default value (GetRevisions)
		[System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetRevisions", ReplyAction="http://tempuri.org/IMcadService/GetRevisionsResponse")]
		[System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
		GetRevisionsResponse GetRevisions(GetRevisionsRequest request);
		
		[System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetRevisions", ReplyAction="http://tempuri.org/IMcadService/GetRevisionsResponse")]
		System.Threading.Tasks.Task<GetRevisionsResponse> GetRevisionsAsync(GetRevisionsRequest request);
		
		// CODEGEN: Generating message contract since the wrapper name (ApplyChanges) of message ApplyChangesRequest does not match the default value (ApplyChanges)
		[System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ApplyChanges", ReplyAction="http://tempuri.org/IMcadService/ApplyChangesResponse")]
		[System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
		ApplyChangesResponse ApplyChanges(ApplyChangesRequest request);
		
		[System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ApplyChanges", ReplyAction="http://tempuri.org/IMcadService/ApplyChangesResponse")]
		System.Threading.Tasks.Task<ApplyChangesResponse> ApplyChangesAsync(ApplyChangesRequest request);
		
		// CODEGEN: Generating message contract since the wrapper name (GetChangesApplication) of message ChangesApplicationRequest does not match the default value (GetChangesApplication)
		[System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetChangesApplication", ReplyAction="http://tempuri.org/IMcadService/GetChangesApplicationResponse")]
		[System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
		ChangesApplicationResponse GetChangesApplication(ChangesApplicationRequest request);
		
		[System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetChangesApplication", ReplyAction="http://tempuri.org/IMcadService/GetChangesApplicationResponse")]
		System.Threading.Tasks.Task<ChangesApplicationResponse> GetChangesApplicationAsync(ChangesApplicationRequest request);
		
		// CODEGEN: Generating message contract since the wrapper name (GetApplyChangeResult) of message ApplyChangesResultRequest does not match the default value (GetApplyChangeResult)
		[System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetApplyChangeResult", ReplyAction="http://tempuri.org/IMcadService/GetApplyChangeResultResponse")]
		[System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
		ApplyChangesResultResponse GetApplyChangeResult(ApplyChangesResultRequest request);
		
		[System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetApplyChangeResult", ReplyAction="http://tempuri.org/IMcadService/GetApplyChangeResultResponse")]
		System.Threading.Tasks.Task<ApplyChangesResultResponse> GetApplyChangeResultAsync(ApplyChangesResultRequest request);
	}
}
