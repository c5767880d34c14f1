/*
 * COM-visible adapter that presents a contracts part provider through the RT_SupplyChain provider
 * interface. GUID, name and enabled state are read live from the provider on each call, and the
 * options page comes from the separate options object.
 */
using Melnotro.Edp.SupplyChain.Contracts.PartProviders;
using Melnotro.Edp.SupplyChain.Common;
using RT_ClientServerInterface;
using System.Runtime.InteropServices;

namespace Melnotro.Edp.SupplyChain.Plugin
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class PartProviderWrapper : RT_SupplyChain.IPartProvider
    {
        private readonly IPartProvider provider;
        private readonly IPartProviderOptions options;

        /// <summary>
        /// SupplyChainManager.WrapPartProvider passes the same object as both provider and options.
        /// </summary>
        public PartProviderWrapper(IPartProvider provider, IPartProviderOptions options)
        {
            this.provider = provider;
            this.options = options;
        }

        public string GetGUID()
        {
            return provider.ProviderInfo.Guid;
        }

        public string GetName()
        {
            return provider.ProviderInfo.Name;
        }

        public bool GetEnabled()
        {
            return provider.Enabled;
        }

        public IOptionsPage GetOptionsPage()
        {
            return options.GetOptionsPage();
        }
    }
}
