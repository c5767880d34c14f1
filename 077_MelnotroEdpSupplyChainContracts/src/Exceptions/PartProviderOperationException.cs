/*
 * Wraps an exception raised while working with a part provider and keeps that provider's info. The
 * message is the provider name, a dash, then the inner message. For example, provider "P1" with
 * inner message "timed out" gives "P1 - timed out".
 */
using System;
using Melnotro.Edp.SupplyChain.Contracts.PartProviders;

namespace Melnotro.Edp.SupplyChain.Contracts.Exceptions;

[Serializable]
public class PartProviderOperationException : SupplyChainException
{
    public PartProviderInfo ProviderInfo { get; }

    public PartProviderOperationException(PartProviderInfo providerInfo, Exception innerException) :
        base(GetMessage(providerInfo, innerException), innerException)
    {
        ProviderInfo = providerInfo;
    }

    private static string GetMessage(PartProviderInfo providerInfo, Exception innerException)
    {
        return $"{providerInfo.Name} - {innerException.Message}";
    }
}
