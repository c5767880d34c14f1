/*
 * Pairs one sub-line content with a primary flag; the content is fixed at construction but the
 * flag can change later.
 */
namespace Melnotro.Har.Core.UDM.ExtraObjects
{
    public class HarnessBundleSubLineContentNeighbor
    {
        public HarnessBundleSubLineContent Content { get; }
        public bool IsPrimary { get; set; }

        public HarnessBundleSubLineContentNeighbor(HarnessBundleSubLineContent content, bool isPrimary)
        {
            Content = content;
            IsPrimary = isPrimary;
        }
    }
}
