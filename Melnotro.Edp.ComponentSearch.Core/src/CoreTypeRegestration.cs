using Melnotro.Edp.ComponentSearch.ClientWrapper;
using Melnotro.Edp.ComponentSearch.Interfaces;
using Melnotro.Edp.ComponentSearch.ServerWrapper;

namespace Melnotro.Edp.ComponentSearch.Core
{
    /// <summary>
    /// Registers the search's core types: the local libraries' side and the server's side.
    /// </summary>
    public sealed class CoreTypeRegestration
    {
        public void Register(IContainerBuilder builder)
        {
            new ClientTypeRegestration().Register(builder);
            new ServerTypeRegestration().Register(builder);
        }
    }
}
