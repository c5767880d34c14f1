using System.Collections.Generic;
using Melnotro.Edp.SupplyChain.Contracts.Dto;

namespace Melnotro.Edp.PartSearch.Views.PartSearch.Parameters.ViewModels
{
    /// <summary>
    /// Represent a special paramter.
    /// </summary>
    public class SpecialParameter : Parameter
    {
        /// <summary>
        /// Paramter kind.
        /// </summary>
        public SpecialParameterKind Kind { get; set; }

        /// <summary>
        /// Constructs special paramter.
        /// </summary>
        /// <param name="kind">Paramter kind.</param>
        /// <param name="value">Paramter value.</param>
        public SpecialParameter(SpecialParameterKind kind, string value)
            : base(ParameterNames[kind], value)
        {
            // Kind keeps the meaning even if the display name in ParameterNames changes.
            Kind = kind;
        }

        /// <summary>
        /// Kind of special parameter.
        /// </summary>
        public enum SpecialParameterKind
        {
            /// <summary>
            /// Manufacturer.
            /// </summary>
            Manufacturer,

            /// <summary>
            /// Part number.
            /// </summary>
            PartNumber,

            /// <summary>
            /// Category.
            /// </summary>
            Category
        }

        /// <summary>
        /// Display names for special parameters; every kind needs an entry, or the constructor
        /// throws for a missing key.
        /// </summary>
        private static readonly IDictionary<SpecialParameterKind, string> ParameterNames = new Dictionary<SpecialParameterKind, string>
        {
            [SpecialParameterKind.Manufacturer] = "Manufacturer",
            [SpecialParameterKind.PartNumber] = "Manufacturer Part Number",
            [SpecialParameterKind.Category] = "Category"
        };
    }
}
