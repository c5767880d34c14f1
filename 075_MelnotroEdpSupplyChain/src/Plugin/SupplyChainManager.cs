/*
 * COM-visible facade that exposes the part manager's providers to the host. Providers can be
 * looked up by GUID, index or the GetMelreRen accessor, and each lookup wraps its result in a
 * PartProviderWrapper, or returns null when nothing matches. Saving preferences is delegated
 * directly to the manager.
 */
using Melnotro.Edp.SupplyChain.Contracts;
using RT_ClientServerInterface;
using DXP;
using RT_SupplyChain;
using System.Runtime.InteropServices;
using System.Linq;

namespace Melnotro.Edp.SupplyChain.Plugin
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class SupplyChainManager : ISupplyChainManager
    {
        private readonly IPartManager partManager;

        public SupplyChainManager(IPartManager partManager)
        {
            this.partManager = partManager;
        }

        public IPartProvider GetPartProviderByGUID(string guid)
        {
            // The match ignores case under the invariant culture and takes the first provider
            // found; when none matches, the wrapper receives null and returns null.
            var provider = partManager.PartProviders.FirstOrDefault(provider => provider.ProviderInfo.Guid.Equals(guid, System.StringComparison.InvariantCultureIgnoreCase));
            return WrapPartProvider(provider);
        }

        public int GetPartProvidersCount()
        {
            // Count() enumerates PartProviders on each call.
            return partManager.PartProviders.Count();
        }

        public IPartProvider GetPartProvider(int index)
        {
            // A negative or too-large index yields null through ElementAtOrDefault instead of
            // throwing.
            return WrapPartProvider(partManager.PartProviders.ElementAtOrDefault(index));
        }

        public IPartProvider GetMelreRen()
        {
            return WrapPartProvider(partManager.GetMelreRen());
        }

        public void SavePreferences()
        {
            partManager.SavePreferences();
        }

        private IPartProvider WrapPartProvider(Contracts.PartProviders.IPartProvider source)
        {
            if (source == null)
            {
                return null;
            }

            // Each provider handed out here must also implement IPartProviderOptions, since the
            // wrapper needs it for the options page; otherwise an ArgumentException is thrown.
            if (!(source is Common.IPartProviderOptions options))
            {
                throw new System.ArgumentException(nameof(source));
            }

            return new PartProviderWrapper(source, options);
        }
    }
}
