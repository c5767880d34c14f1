/*
 * One lifecycle state of a provider, with its risk level, display text and sort order. The
 * Provider setter moves the object from the old provider's Lifecycles list into the new one, and
 * the id of the last provider set is remembered. ImportFrom restores only the provider id, so
 * ProviderId still works until a provider object is assigned. Equality and hashing use the
 * provider id and the id.
 */
using System;

namespace Melnotro.BOM.Catalog
{
    /// <summary>
    /// One lifecycle state of a provider. Setting Provider moves it into that provider's
    /// lifecycles. Equal to a lifecycle id with the same provider and id. Written to and read from a
    /// parameter list.
    /// </summary>
    public class PartLifecycle : IPartLifecycle, IExportableImportable<IParameterList>
    {
        private IPartLifecycleProvider provider;
        private string providerId;

        public IPartLifecycleProvider Provider
        {
            get => provider;
            set
            {
                (provider as PartLifecycleProvider)?.Lifecycles.Remove(this);
                provider = value;
                // Setting null keeps the previous providerId, so ProviderId still returns the old
                // provider's id.
                if (value != null)
                    providerId = value.Id;
                (value as PartLifecycleProvider)?.Lifecycles.Add(this);
            }
        }

        /// <summary>
        /// The provider's id, known before the provider itself is found.
        /// </summary>
        public string ProviderId => provider?.Id ?? providerId;

        public string Id { get; set; }
        public LifecycleRiskLevel RiskLevel { get; set; }
        public string DisplayName { get; set; }
        public string Description { get; set; }
        public int SortOrder { get; set; }
        public Uri ProviderIconUrl { get; set; }

        public override bool Equals(object obj) =>
            obj is ILifecycleId id ? ProviderId == id.ProviderId && Id == id.Id : ReferenceEquals(this, obj);

        /// <summary>
        /// Depends on ProviderId and Id, so changing Provider or Id while the object is in a hashed
        /// collection leaves it under the wrong hash.
        /// </summary>
        public override int GetHashCode() => ((ProviderId?.GetHashCode() ?? 0) * 397) ^ (Id?.GetHashCode() ?? 0);

        public void ExportTo(IParameterList destination)
        {
            destination.Set(nameof(ProviderId), ProviderId);
            destination.Set(nameof(Id), Id);
            destination.Set(nameof(RiskLevel), RiskLevel);
            destination.Set(nameof(DisplayName), DisplayName);
            destination.Set(nameof(Description), Description);
            destination.Set(nameof(SortOrder), SortOrder);
            // A missing icon URL is written as an empty string, which ImportFrom turns back into
            // null.
            destination.Set(nameof(ProviderIconUrl), ProviderIconUrl?.OriginalString ?? "");
        }

        public void ImportFrom(IParameterList source)
        {
            // Sets only the stored id and leaves the provider field alone, which is why ProviderId
            // can still answer before a provider is linked.
            providerId = source.Get(nameof(ProviderId), "");
            Id = source.Get(nameof(Id), "");
            RiskLevel = source.Get(nameof(RiskLevel), LifecycleRiskLevel.Unknown);
            DisplayName = source.Get(nameof(DisplayName), "");
            Description = source.Get(nameof(Description), "");
            SortOrder = source.Get(nameof(SortOrder), 0);
            var url = source.Get(nameof(ProviderIconUrl), "");
            // The length check is needed because an empty string parses as an empty relative Uri;
            // with it, a missing or empty value becomes null.
            ProviderIconUrl = Uri.TryCreate(url, UriKind.RelativeOrAbsolute, out var uri) && url.Length > 0 ? uri : null;
        }
    }
}
