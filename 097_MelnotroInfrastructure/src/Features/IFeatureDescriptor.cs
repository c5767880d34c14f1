using System;
using System.Collections.Generic;

namespace Melnotro.Infrastructure.Features
{
    public interface IFeatureDescriptor
    {
        Guid Id { get; }

        string DisplayName { get; }

        /// <summary>
        /// On in the default feature set.
        /// </summary>
        bool IsDefault { get; }

        /// <summary>
        /// Not offered to the user to switch on or off.
        /// </summary>
        bool IsHidden { get; }

        /// <summary>
        /// Position among the features when they are listed; the order the descriptors were made in.
        /// </summary>
        int Ordering { get; }

        IReadOnlyList<FeatureComponentReference> Components { get; }
    }
}
