/*
 * Selects between unified login and the legacy credential or NTLM paths.
 */
namespace Melnotro.Dxp.Edms.UnifiedLogin.Model;

internal enum LoginMode
{
    Unified,

    Legacy,

    LegacyNtlm
}
