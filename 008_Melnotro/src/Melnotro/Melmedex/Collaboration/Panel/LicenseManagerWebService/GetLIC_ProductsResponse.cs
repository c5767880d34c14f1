using System.ServiceModel;

namespace Melnotro.Melmedex.Collaboration.Panel.LicenseManagerWebService
{
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("global::System.ServiceModel", "4.0.0.0")]
    [global::System.ServiceModel.MessageContractAttribute(WrapperName = "GetLIC_ProductsResponse", WrapperNamespace = "http://tempuri.org/", IsWrapped = true)]
    public class GetLIC_ProductsResponse
    {
        [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 0)]
        public tempuri.org.Result_GetLIC_Products WebResult;

        [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 1)]
        public string Message;

        public GetLIC_ProductsResponse()
        {
        }

        public GetLIC_ProductsResponse(tempuri.org.Result_GetLIC_Products WebResult, string Message)
        {
            this.WebResult = WebResult;
            this.Message = Message;
        }
    }
}
