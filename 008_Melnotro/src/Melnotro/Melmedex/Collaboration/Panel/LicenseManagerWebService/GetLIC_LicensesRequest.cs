using System;
using System.ServiceModel;

namespace Melnotro.Melmedex.Collaboration.Panel.LicenseManagerWebService
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName = "GetLIC_Licenses", WrapperNamespace = "http://tempuri.org/", IsWrapped = true)]
    public class GetLIC_LicensesRequest
    {
        [System.ServiceModel.MessageHeaderAttribute(Namespace = "http://tempuri.org/")]
        public string APIVersion;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 0)]
        public string Handle;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 1)]
        public System.DateTime LastExecuted;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 2)]
        public string ProductGUID;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 3)]
        public string Filter;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://tempuri.org/", Order = 4)]
        public string ActivationCode;
        
        public GetLIC_LicensesRequest()
        {
        }
        
        public GetLIC_LicensesRequest(string APIVersion, string Handle, System.DateTime LastExecuted, string ProductGUID, string Filter, string ActivationCode)
        {
            this.APIVersion = APIVersion;
            this.Handle = Handle;
            this.LastExecuted = LastExecuted;
            this.ProductGUID = ProductGUID;
            this.Filter = Filter;
            this.ActivationCode = ActivationCode;
        }
    }
}
