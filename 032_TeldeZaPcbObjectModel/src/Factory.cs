using TeldeZa.PcbObjectModel.Comparison;
using RT_Comparison.Interfaces;

namespace TeldeZa.PcbObjectModel
{
    /// <summary>
    /// Factory to create an AOM comparer.
    /// </summary>
    public static class Factory
    {
        /// <summary>
        /// Create an AOM comparer which can be used to compare two AOM Boards object model.
        /// </summary>
        /// <returns>An AOM comparer.</returns>
        public static ICMP_ObjectModelComparer CreateComparer()
        {
            // Each call returns a new comparer instance; nothing is shared between calls.
            return new Comparer();
        }
    }
}
