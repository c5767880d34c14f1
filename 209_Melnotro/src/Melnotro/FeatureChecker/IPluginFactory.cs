using RT_ClientServerInterface;

namespace Melnotro.FeatureChecker
{
    public interface IPluginFactory
    {
        /// <summary>
        /// Note: Do not return null because Melnotro DXP will silently make the process terminate without any error message
        /// </summary>
        object InvokePluginFactory(IClient client);
    }
}
