/*
 * A named part parameter whose value is split into text and unit.
 */
namespace Melnotro.Edp.SupplyChain.Contracts.Dto
{
    public class Parameter
    {
        public string Name { get; set; }

        public string ValueText { get; set; }

        public string ValueUnit { get; set; }

        /// <summary>
        /// Joined with no separator: "10" and "k" give "10k". A null part contributes nothing, so
        /// with the two-argument constructor this returns the value unchanged.
        /// </summary>
        public string Value => ValueText + ValueUnit;

        public Parameter(string name, string value) : this(name, value, null)
        {
        }

        public Parameter(string name, string valueText, string valueUnit)
        {
            Name = name;
            ValueText = valueText;
            ValueUnit = valueUnit;
        }
    }
}
