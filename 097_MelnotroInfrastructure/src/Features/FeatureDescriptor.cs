using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace Melnotro.Infrastructure.Features
{
    /// <summary>
    /// A feature of a document. A feature the user may not reset (switch) is hidden from the user's
    /// feature list; a feature enabled by default is in the default feature set.
    /// </summary>
    public class FeatureDescriptor : IFeatureDescriptor
    {
        private static int lastOrdering;

        public FeatureDescriptor(Guid id, string displayName, bool resettable, bool enabledByDefault, int version,
            params FeatureComponentReference[] references)
        {
            Id = id;
            DisplayName = displayName;
            IsHidden = !resettable;
            IsDefault = enabledByDefault;
            Version = version;
            Components = (references ?? Array.Empty<FeatureComponentReference>()).ToList().AsReadOnly();
            Ordering = Interlocked.Increment(ref lastOrdering);
        }

        public FeatureDescriptor(Guid id, string displayName, bool isEnabled, bool canBeEnabledByUser,
            FeatureComponentReference[] references)
            : this(id, displayName, canBeEnabledByUser, isEnabled, 0, references)
        {
        }

        /// <summary>
        /// A feature the user switches, off by default, resting on no component.
        /// </summary>
        public FeatureDescriptor(Guid id, string displayName)
            : this(id, displayName, true, false, 0)
        {
        }

        public Guid Id { get; }

        public string DisplayName { get; }

        public bool IsDefault { get; }

        public bool IsHidden { get; }

        public int Version { get; }

        public int Ordering { get; }

        public IReadOnlyList<FeatureComponentReference> Components { get; }

        public override string ToString() => DisplayName;
    }
}
