/*
 * Settings type for the vault client; it adds nothing to the base REST settings.
 */
using Melnotro.Rest.Http;

namespace Melnotro.Services.Vault.Contracts
{
    public class VaultRestClientSettings : RestHttpClientSettings
    {
    }
}
