using System;
using System.ComponentModel.Composition;
using System.ServiceModel;
using Melnotro.Designer.Mechatronic.Contracts;
using Melnotro.LicenseManager;

namespace Melnotro.Melmedex.Collaboration.Panel.System
{
    /// <summary>
    /// The designer's licence check (006's ILicensingService, which the designer's panel model asks
    /// before each push and pull and no file implemented; written from its callers and the licence
    /// manager's client beside it): the user's portal session is asked of the licence manager, found
    /// through the portal as one of its global services. No portal session, no licence manager or a
    /// session the licence manager does not validate is no licence; a failed call to it likewise.
    /// </summary>
    [Export(typeof(ILicensingService))]
    public class LicensingService : ILicensingService
    {
        /// <summary>The portal's name of the licence manager's web service.</summary>
        public const string LicenseManagerServiceName = "LicenseManager";

        private const string ApiVersion = "1.0";

        [Import(AllowDefault = true)] private IErrorHandlingService errorHandlingService;

        public bool SupportsApplication(HostingApplicationType applicationId)
        {
            return applicationId == HostingApplicationType.PCB || applicationId == HostingApplicationType.Melnotro;
        }

        public bool CheckLicense()
        {
            var portal = DXP.GlobalVars.Client != null ? DXP.IClientHelper.GetDXPPortal(DXP.GlobalVars.Client) : null;
            string handle = portal?.PortalSessionHandle();
            string url = portal?.GetPRT_GlobalServiceUrl(LicenseManagerServiceName);
            if (string.IsNullOrEmpty(handle) || string.IsNullOrEmpty(url))
            {
                errorHandlingService?.Logger?.Warn("No licence: not signed in to the portal or no licence manager");
                return false;
            }

            var client = new LicenseManagerServiceClient(new BasicHttpBinding(), new EndpointAddress(url));
            try
            {
                bool valid = client.ValidateSession(ApiVersion, handle, out string message);
                if (!valid)
                {
                    errorHandlingService?.Logger?.Warn("No licence: " + message);
                }
                client.Close();
                return valid;
            }
            catch (Exception e) when (e is CommunicationException || e is TimeoutException)
            {
                client.Abort();
                errorHandlingService?.Logger?.Warn("No licence: the licence manager could not be reached: " + e.Message);
                return false;
            }
        }
    }
}
