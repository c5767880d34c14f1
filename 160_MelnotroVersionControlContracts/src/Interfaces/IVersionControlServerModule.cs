using RT_ClientServerInterface;

namespace Melnotro.VersionControl.Contracts.Interfaces
{
    /// <summary>The version-control plug-in's server module (module "VersionControl"), as the host gets it.</summary>
    public interface IVersionControlServerModule : IServerModule
    {
    }
}
