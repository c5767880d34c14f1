/*
 * Abstract base for a single property difference, built on Difference. Subclasses override GetKind
 * so that copy and factory code can rebuild the right concrete type.
 */
using RT_Comparison.Interfaces;

namespace TeldeZa.Contracts.Differences
{
    public abstract class PropertyDifference : Difference, ICMP_PropertyDifference
    {
        public PropertyDifference(string name, string displayText = null)
            : base(name, displayText)
        {
        }


        public virtual TCMP_PropertyDifferenceKind GetKind()
        {
            return default(TCMP_PropertyDifferenceKind);
        }
    }
}
