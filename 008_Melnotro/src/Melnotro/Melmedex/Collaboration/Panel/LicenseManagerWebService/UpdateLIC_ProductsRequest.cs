using System.ServiceModel;

namespace Melnotro.Melmedex.Collaboration.Panel.LicenseManagerWebService
{
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("global::System.ServiceModel", "4.0.0.0")]
    [global::System.ServiceModel.MessageContractAttribute(WrapperName = "UpdateLIC_Products", WrapperNamespace = "http://tempuri.org/", IsWrapped = true)]
    public class UpdateLIC_ProductsRequest
    {
        [global::System.ServiceModel.MessageHeaderAttribute(Namespace = "http://tempuri.org/")]
        public string APIVersion;

        [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 0)]
        public string Handle;

        [global::System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 1)]
        public tempuri.org.MorfikListOfLIC_ProductN9IXULyb Records;
        
        public UpdateLIC_ProductsRequest()
        {
        }
        
        public UpdateLIC_ProductsRequest(string APIVersion, string Handle, tempuri.org.MorfikListOfLIC_ProductN9IXULyb Records)
        {
            this.APIVersion = APIVersion;
            this.Handle = Handle;
            this.Records = Records;
        }
    }
}
