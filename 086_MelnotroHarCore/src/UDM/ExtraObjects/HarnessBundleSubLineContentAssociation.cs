/*
 * Bundles the sub-line contents tied to one line into two groups, shielded and twisted, and
 * exposes them as a single sequence. The lists are kept exactly as they are passed in.
 */
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.Har.Core.UDM.ExtraObjects
{
    public sealed class HarnessBundleSubLineContentAssociation
    {
        /// <summary>
        /// This is a shared instance built on two new empty lists, so Associates yields nothing.
        /// The lists are private and read-only, so this class never changes them.
        /// </summary>
        public static HarnessBundleSubLineContentAssociation Empty { get; } = new(new List<HarnessBundleSubLineContent>(), new List<HarnessBundleSubLineContent>());

        /// <summary>
        /// The sequence is rebuilt lazily on each enumeration and lists shielded associates first,
        /// then twisted ones.
        /// </summary>
        public IEnumerable<HarnessBundleSubLineContent> Associates => ShieldedAssociates.Concat(TwistedAssociates);
        private IReadOnlyList<HarnessBundleSubLineContent> ShieldedAssociates { get; }
        private IReadOnlyList<HarnessBundleSubLineContent> TwistedAssociates { get; }

        public HarnessBundleSubLineContentAssociation(IReadOnlyList<HarnessBundleSubLineContent> shieldedAssociates, IReadOnlyList<HarnessBundleSubLineContent> twistedAssociates)
        {
            ShieldedAssociates = shieldedAssociates;
            TwistedAssociates = twistedAssociates;
        }
    }
}
