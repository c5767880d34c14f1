using System.ServiceModel;

namespace Melnotro.Sdk.DxpAppServer.ServiceDiscoveryProxy
{
    /// <summary>
    /// Client of the server's service discovery (servicediscovery.asmx): which services the server
    /// runs and where, and the login that opens a session.
    /// </summary>
    public class ServiceDiscoverySoapClient
    {
        private readonly string url;

        public ServiceDiscoverySoapClient(BasicHttpBinding binding, EndpointAddress remoteAddress)
        {
            Binding = binding;
            url = remoteAddress.Uri.AbsoluteUri;
        }

        public BasicHttpBinding Binding { get; }

        /// <summary>
        /// The endpoints of the services of the given kind, or of every service for an empty kind.
        /// </summary>
        public EndPointInfo[] GetServicesEndPoints(string serviceKind) =>
            SoapInvoker.Invoke<EndPointInfo[]>(url, "GetServicesEndPoints", ("serviceKind", serviceKind)) ?? new EndPointInfo[0];

        public DiscoveryLoginResult Login(string userName, string password, bool isWindowsAuthentication, DiscoveryLoginOptions options, string productName) =>
            SoapInvoker.Invoke<DiscoveryLoginResult>(url, "Login",
                ("userName", userName), ("password", password), ("isWindowsAuthentication", isWindowsAuthentication),
                ("options", options), ("productName", productName));
    }

    /// <summary>
    /// One service of the server: its kind (VAULT, EIS, EDS, PLMSYNC ...) and address.
    /// </summary>
    public class EndPointInfo
    {
        public string ServiceKind { get; set; }
        public string ServiceUrl { get; set; }
    }

    public enum DiscoveryLoginOptions
    {
        None
    }

    public class DiscoveryLoginResult
    {
        public DiscoveryUserInfo UserInfo { get; set; }
    }

    /// <summary>
    /// The session a login opened and the licence features of its user.
    /// </summary>
    public class DiscoveryUserInfo
    {
        public string SessionId { get; set; }
        public string UserName { get; set; }
        public string[] Features { get; set; }
    }
}
