using RT_VcsInterfaces;

namespace Melnotro.VersionControl.Contracts.Models
{
    /// <summary>
    /// What to check out: the vault, the path within it and the local folder to check out into.
    /// </summary>
    public class VcsCheckoutData
    {
        public IVcsDesignVault Vault { get; set; }

        public string CheckoutPath { get; set; }

        public string PathWithinVault { get; set; }
    }
}
