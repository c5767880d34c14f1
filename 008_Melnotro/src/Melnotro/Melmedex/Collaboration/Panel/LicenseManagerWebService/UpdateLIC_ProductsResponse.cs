using System.ServiceModel;

namespace Melnotro.Melmedex.Collaboration.Panel.LicenseManagerWebService
{
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("global::System.ServiceModel", "4.0.0.0")]
    [global::System.ServiceModel.MessageContractAttribute(WrapperName = "UpdateLIC_ProductsResponse", WrapperNamespace = "http://tempuri.org/", IsWrapped = true)]
    public class UpdateLIC_ProductsResponse
    {
        [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 0)]
        public tempuri.org.Result_AddUpdateList WebResult;

        [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 1)]
        public string Message;

        public UpdateLIC_ProductsResponse()
        {
        }

        public UpdateLIC_ProductsResponse(tempuri.org.Result_AddUpdateList WebResult, string Message)
        {
            this.WebResult = WebResult;
            this.Message = Message;
        }
    }
}
