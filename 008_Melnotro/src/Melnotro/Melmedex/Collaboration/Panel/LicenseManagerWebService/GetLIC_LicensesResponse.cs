using System.ServiceModel;

namespace Melnotro.Melmedex.Collaboration.Panel.LicenseManagerWebService
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName = "GetLIC_LicensesResponse", WrapperNamespace = "http://tempuri.org/", IsWrapped = true)]
    public class GetLIC_LicensesResponse
    {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 0)]
        public tempuri.org.Result_GetLIC_Licenses WebResult;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 1)]
        public string Message;

        public GetLIC_LicensesResponse()
        {
        }

        public GetLIC_LicensesResponse(tempuri.org.Result_GetLIC_Licenses WebResult, string Message)
        {
            this.WebResult = WebResult;
            this.Message = Message;
        }
    }
}
