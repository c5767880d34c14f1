/*
 * Immutable pair of provider id and id compared by value. Equality accepts any ILifecycleId
 * implementation, and the hash combines both string hashes with null parts counted as zero, so
 * equal ids hash alike.
 */
using System;

namespace Melnotro.BOM.Catalog
{
    /// <summary>
    /// Equal to any lifecycle id with the same provider and id.
    /// </summary>
    public sealed class LifecycleId : ILifecycleId, IEquatable<ILifecycleId>
    {
        public LifecycleId(string providerId, string id)
        {
            ProviderId = providerId;
            Id = id;
        }

        public string ProviderId { get; }
        public string Id { get; }

        public bool Equals(ILifecycleId other) => other != null && ProviderId == other.ProviderId && Id == other.Id;

        public override bool Equals(object obj) => Equals(obj as ILifecycleId);

        public override int GetHashCode() => ((ProviderId?.GetHashCode() ?? 0) * 397) ^ (Id?.GetHashCode() ?? 0);
    }
}
