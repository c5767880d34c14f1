/*
 * Thrown when no vault server matches a Guid; it keeps that Guid and quotes it in the message.
 */
using System;

namespace Melnotro.Edp.SupplyChain.Contracts.Exceptions;

[Serializable]
public class VaultNotFoundException : SupplyChainException
{
    public string VaultGuid { get; }

    public VaultNotFoundException(string vaultGuid)
        : base($"Vault server not found by ID \"{vaultGuid}\"")
    {
        VaultGuid = vaultGuid;
    }
}
