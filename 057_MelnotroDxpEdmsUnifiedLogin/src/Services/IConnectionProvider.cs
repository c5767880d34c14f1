using System.Threading.Tasks;
using Melnotro.Dxp.Edms.UnifiedLogin.Model;

namespace Melnotro.Dxp.Edms.UnifiedLogin.Services;

/// <summary>
/// Describes interface from concrete sign-in implemetations.
/// </summary>
internal interface IConnectionProvider
{
    /// <summary>
    /// Obtains data from <see cref="LoginModel"/> and opens connection to the server.
    /// </summary>
    void LegacyConnectToServer(LoginModel loginModel, Rt_EDMS.IEDMS_LoginToServerProgressHandler progressHandler, Rt_EDMS.IEDMS_ConfigurationSelectorPlaceHolder view);

    /// <summary>
    /// Obtains data from <see cref="LoginModel"/> and opens connection to the server.
    /// </summary>
    Task<LoginResult> UnifiedLoginAsync(LoginModel loginModel, Rt_EDMS.IEDMS_LoginToServerProgressHandler progressHandler, Rt_EDMS.IEDMS_ConfigurationSelectorPlaceHolder view);

    /// <summary>
    /// Takes a server address and answers with a bool, the same shape as the Func&lt;string,
    /// bool&gt; ping callback that ServerAddressHelper.FixSchemeAndPort accepts to choose between
    /// standard and vault ports.
    /// </summary>
    bool TouchLoginService(string serverAddress);

    /// <summary>
    /// Resets current connection, if opened.
    /// </summary>
    void Reset();
}
