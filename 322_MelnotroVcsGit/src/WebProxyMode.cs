namespace Melnotro.Vcs.Git;

/// <summary>
/// Define what proxy mode to use for network requests in Git related operations
/// </summary>
internal enum WebProxyMode
{
    /// <summary>
    /// Do not use proxy. Setup NoProxy operation mode
    /// </summary>
    NoProxy,

    /// <summary>
    /// Use default system proxy, without explicit credentials.
    /// Setup ProxyAuto mode
    /// </summary>
    ProxyNoAuth,

    /// <summary>
    /// Use custom proxy server.
    /// Setup Proxy mode
    /// </summary>
    ProxyWithAuth,
}
