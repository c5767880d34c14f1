using System;
using Melnotro.Infrastructure.AppDomains;

namespace Melnotro.Infrastructure.Components.Hosting
{
    /// <summary>
    /// What the program hosting the components tells them: who hosts, how, where user data lives,
    /// how assemblies are found, and whether there is a GUI.
    /// </summary>
    public interface IComponentHostingProvider : IDisposable
    {
        string ComponentId { get; }

        ComponentHostingMode HostingMode { get; }

        IAssemblyResolver AssemblyResolver { get; }

        string UserDataLocation { get; }

        bool IsNoGuiMode { get; }
    }
}
