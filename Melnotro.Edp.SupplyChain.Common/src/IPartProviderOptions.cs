using RT_ClientServerInterface;

namespace Melnotro.Edp.SupplyChain.Common
{
    /// <summary>
    /// A part provider's preferences: loaded and saved by the supply chain, shown on the provider's
    /// page of the host's preferences.
    /// </summary>
    public interface IPartProviderOptions
    {
        void LoadPreferences();

        void SavePreferences();

        IOptionsPage GetOptionsPage();
    }
}
