using System;

namespace Melnotro.Sdk.DxpAppServer
{
    /// <summary>
    /// Client of the server's vault service, in the session the given function returns.
    /// </summary>
    public class VaultClient
    {
        private readonly string serviceUrl;
        private readonly Func<string> sessionId;

        public VaultClient(string serviceUrl, Func<string> sessionId)
        {
            this.serviceUrl = serviceUrl;
            this.sessionId = sessionId;
        }

        public VaultInfo GetVaultInfo() =>
            SoapInvoker.Invoke<VaultInfo>(serviceUrl, "GetVaultInfo", ("sessionId", sessionId()));
    }

    /// <summary>
    /// The vault's name and its parameters, each written "Name=Value".
    /// </summary>
    public class VaultInfo
    {
        public string Name { get; set; }
        public string[] Parameters { get; set; } = new string[0];
    }
}
