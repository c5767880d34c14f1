/*
 * Represents a named option of a group with a variation kind, tracks its last applied name and
 * saved state, and raises ValuesChanged when a component's value for this option changes.
 */
namespace Melnotro.VariantManager.DataModel.Objects
{
    using System;

    using Melnotro.VariantManager.Contracts.DataModel.Enums;
    using Melnotro.VariantManager.Contracts.DataModel.Objects;
    using Melnotro.VariantManager.Contracts.EventArgs;
    using Melnotro.VariantManager.UI.Properties;

    using JetBrains.Annotations;

    [Serializable]
    public sealed class Option : IOption, ISavedDataModel, IRenamedDataModel
    {
        /// <summary>
        /// The handler field is excluded from serialization, so subscribers are not carried into a
        /// serialized copy.
        /// </summary>
        [field: NonSerialized]
        public event EventHandler<OptionValueChangedEventArgs> ValuesChanged;

        public Option([NotNull] string name, GroupVariationKind variationKind)
            : this(name)
        {
            this.VariationKind = variationKind;
        }

        /// <summary>
        /// VariationKind keeps its default value with this constructor.
        /// </summary>
        public Option([NotNull] string name)
        {
            this.Name = name;
            this.OriginalName = name;
        }

        /// <summary>
        /// Shared instances built once, so every use of Option.Fitted or Option.Custom refers to
        /// the same object.
        /// </summary>
        public static Option Fitted { get; } = new Option(Resources.ComponentsView_Predefined_Fitted, GroupVariationKind.Fitted);

        public static Option Custom { get; } = new Option(Resources.ComponentsView_Predefined_CustomGroup, GroupVariationKind.CustomVariation);

        public string Name { get; internal set; }

        public string OriginalName { get; private set; }

        public GroupVariationKind VariationKind { get; internal set; }

        /// <summary>
        /// Exposes VariationKind as its underlying integer.
        /// </summary>
        public int Kind
        {
            get
            {
                return (int)this.VariationKind;
            }
        }

        public bool Saved { get; set; }

        /// <summary>
        /// Does nothing when nobody is subscribed.
        /// </summary>
        public void OnValuesChanged(IGroupComponent groupComponent, IVariantValue newValue)
        {
            this.ValuesChanged?.Invoke(this, new OptionValueChangedEventArgs(groupComponent, newValue));
        }

        public void ApplyRename()
        {
            this.OriginalName = this.Name;
        }
    }
}
