/*
 * Exposes a provider name and an icon URI for extra parameter data.
 */
using System;

namespace Melnotro.ActiveBOM.Catalog
{
    public interface IAdditionalParameterData
    {
        string ProviderName { get; }
        Uri IconSourceUri { get; }
    }
}
