/*
 * One lifecycle state of a provider, with a risk level, display text, sort order and provider
 * icon.
 */
using System;

namespace Melnotro.BOM.Catalog
{
    public interface IPartLifecycle
    {
        IPartLifecycleProvider Provider { get; }
        string Id { get; }
        LifecycleRiskLevel RiskLevel { get; }

        string DisplayName { get;}
        string Description { get; }

        int SortOrder { get; }
        Uri ProviderIconUrl { get; }
    }
}
