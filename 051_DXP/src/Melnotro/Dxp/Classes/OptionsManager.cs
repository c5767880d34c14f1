using DXP;
using RT_ClientServerInterface;

namespace Melnotro.Dxp.Classes
{
    /// <summary>
    /// The client's options manager (server option stores, registry and .ini readers and writers).
    /// Null while there is no client.
    /// </summary>
    public static class OptionsManager
    {
        public static IOptionsManager Instance => GlobalVars.Client?.GetOptionsManager();
    }
}
