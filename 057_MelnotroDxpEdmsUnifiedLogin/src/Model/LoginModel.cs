namespace Melnotro.Dxp.Edms.UnifiedLogin.Model;

/// <summary>
/// Immutable sign-in request. The factories below fill fields that Mode does not use with empty
/// strings, never null.
/// </summary>
internal record LoginModel(LoginMode Mode, string ServerUrl, string Username, string Password, bool AutoLogin)
{
    public static LoginModel Unified(string serverUrl, bool save) => new LoginModel(LoginMode.Unified, serverUrl, string.Empty, string.Empty, save);

    /// <summary>
    /// Returns new instance of <see cref="LoginModel"/> in Legacy mode
    /// </summary>
    /// <param name="serverUrl">Server URL (can be not normalized yet)</param>
    /// <param name="username">Server username</param>
    /// <param name="password">Server Password</param>
    /// <param name="save">Flags the whether save login info</param>
    public static LoginModel Legacy(string serverUrl, string username, string password, bool save) => new LoginModel(LoginMode.Legacy, serverUrl, username, password, save);
    /// <summary>
    /// NTLM sign-in keeps the username but never a password.
    /// </summary>
    public static LoginModel LegacyNtlm(string serverUrl, string username, bool save) => new LoginModel(LoginMode.LegacyNtlm, serverUrl, username, string.Empty, save);
}
