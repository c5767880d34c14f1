/*
 * Holds one variant name and the value the item takes in that variant; both are fixed at
 * construction and returned unchanged.
 */
namespace Melnotro.Sch.Compilation.Adapters
{
    using RT_Workspace;
using WS_Interfaces;

    // Defines a VariedValue
    public class VariedValueItemAdapter : IVariedValueItem
    {
        private readonly string variantName;
        private readonly string variedValue;

        /// <summary>
        /// Both strings are stored as given, with no check for null or empty.
        /// </summary>
        public VariedValueItemAdapter(string variantName, string variedValue)
        {
            this.variantName = variantName;
            this.variedValue = variedValue;
        }

        // returns the Variant Name
        public string DM_VariantName() => this.variantName;

        // returns the Varied Value
        public string DM_VariedValue() => this.variedValue;
    }
}
