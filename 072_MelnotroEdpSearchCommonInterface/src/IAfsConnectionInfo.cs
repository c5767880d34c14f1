using Melnotro.Edp.Search.Common.Interfaces.Gui;

namespace Melnotro.Edp.Search.Common.Interfaces;

/// <summary>
/// A connection to a server (vault) that the searches use: its service addresses, identity and
/// user, what it supports, and its session for calls to it.
/// </summary>
public interface IAfsConnectionInfo
{
    string ServerUrl { get; }

    string SearchServiceUrl { get; }

    string ProjectsServiceUrl { get; }

    string Id { get; }

    string Name { get; }

    string UserGuid { get; }

    bool IsContentVault { get; }

    bool IsOffline { get; }

    bool IsGlobalLibrary { get; }

    bool IsFeatureSupported(string featureName);

    bool IsHarnessFeatureAvailable();

    string GetSessionId();

    Task<string> GetSessionIdAsync();

    /// <summary>
    /// The session, with the login (where one is needed) run through the dispatcher.
    /// </summary>
    Task<string> GetSessionIdAsync(IUiDispatcher dispatcher);
}
