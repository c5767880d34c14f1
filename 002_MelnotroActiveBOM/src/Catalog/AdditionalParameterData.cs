/*
 * Mutable value type pairing an icon URI with a provider name.
 */
using System;

namespace Melnotro.ActiveBOM.Catalog;

internal struct AdditionalParameterData : IAdditionalParameterData
{
    public Uri IconSourceUri { get; set; }

    public string ProviderName { get; set; }
}
