/*
 * Immutable login outcome with shared factories for error, success, cancellation and unsupported
 * cases. Cancelled and Unsupported differ only in empty versus null strings.
 */
namespace Melnotro.Dxp.Edms.UnifiedLogin.Model;

internal record LoginResult(bool IsSuccess, string RefreshToken, string ErrorMessage)
{
    public static LoginResult Error(string errorMessage) => new LoginResult(false, string.Empty, errorMessage);
    /// <summary>
    /// The token defaults to null, so a success may carry no refresh token.
    /// </summary>
    public static LoginResult Success(string? refreshToken=null) => new LoginResult(true, refreshToken, string.Empty);
    public static LoginResult Cancelled { get; } = new LoginResult(false, string.Empty, string.Empty);
    public static LoginResult Unsupported { get; } = new LoginResult(false, null, null);
}
