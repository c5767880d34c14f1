using System;

namespace Melnotro.Sdk.DxpAppServer
{
    /// <summary>
    /// A vault client whose session is set on it (SessionID) rather than asked of a function, and
    /// how long what it keeps from the vault stays valid.
    /// </summary>
    public class VaultClientSM : VaultClient
    {
        public VaultClientSM(string serviceUrl)
            : base(serviceUrl)
        {
        }

        public TimeSpan ExpirationTimeout { get; set; }
    }
}
