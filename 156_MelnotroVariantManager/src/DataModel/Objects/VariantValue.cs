/*
 * Describes the value a component takes in a variant, as a Component carrying a variation kind.
 * Shared predefined instances exist for fitted, not fitted, alternate part and empty values.
 */
namespace Melnotro.VariantManager.DataModel.Objects
{
    using System;

    using Melnotro.VariantManager.Contracts.DataModel.Enums;
    using Melnotro.VariantManager.Contracts.DataModel.Objects;
    using Melnotro.VariantManager.UI.Properties;

    [Serializable]
    internal class VariantValue : Component, IVariantValue
    {
        /// <summary>
        /// Builds a value from an identity only; IsPredefined stays false.
        /// </summary>
        public VariantValue(string identity, VariationKind variationKind)
            : base(identity)
        {
            this.VariationKind = variationKind;
            this.OriginalVariationKind = variationKind;
        }

        /// <summary>
        /// Passes the name as the designator too.
        /// </summary>
        private VariantValue(string name, VariationKind variationKind, bool isPredefined = true)
            : this(name, name, variationKind, isPredefined)
        {
        }

        public VariantValue(string name, string designator, VariationKind variationKind, bool isPredefined = true)
            : base(name, name, designator)
        {
            this.VariationKind = variationKind;
            this.OriginalVariationKind = variationKind;
            this.IsPredefined = isPredefined;
        }

        /// <summary>
        /// Each predefined value is a single shared object built once from resource names.
        /// </summary>
        public static VariantValue Fitted { get; } = new VariantValue(Resources.ComponentsView_Predefined_Fitted, VariationKind.Fitted, true);

        public static VariantValue NotFitted { get; } = new VariantValue(Resources.ComponentsView_Predefined_NotFitted, VariationKind.NotFitted, true);
        
        public static VariantValue AlternateValue { get; } = new VariantValue(Resources.ComponentsView_Predefined_AlternatePart, VariationKind.AlternatePart, true);

        public static VariantValue EmptyValue { get; } = new VariantValue(string.Empty, VariationKind.Null, true);

        /// <summary>
        /// Fixed at construction, while OriginalVariationKind starts equal and can later be
        /// reassigned internally, so the two may differ.
        /// </summary>
        public VariationKind VariationKind { get; }

        public VariationKind OriginalVariationKind { get; internal set; }

        public bool IsPredefined { get; }

        public string OriginalFootprintName { get; internal set; }

        public bool IsDirty { get; internal set; }

        /// <summary>
        /// VariationKind as its integer value.
        /// </summary>
        public int Kind => (int)this.VariationKind;
    }
}
