/*
 * Wraps a Component for the variant view, passing its identity, designators and paths straight
 * through. Per variant it records both the variant value chosen for the component and the option
 * that led to it, plus a dirty flag.
 */
namespace Melnotro.VariantManager.DataModel.Objects
{
    using System.Collections.Generic;

    using Melnotro.VariantManager.Contracts.DataModel.Objects;

    internal class VariantComponent : IVariantComponent
    {
        private readonly Component component;

        /// <summary>
        /// Both maps are keyed by variant and exposed twice: a read-only view through
        /// IVariantComponent and the same mutable dictionary internally, so internal edits show up
        /// in the interface view.
        /// </summary>
        private readonly Dictionary<IVariant, IVariantValue> variantToPartMapping = new Dictionary<IVariant, IVariantValue>();
        private readonly Dictionary<IVariant, IOption> variantToOptionMapping = new Dictionary<IVariant, IOption>();

        public VariantComponent(Component component)
        {
            this.component = component;
        }

        public string Identity => this.component.Identity;

        public string UniqueIdPath => this.component.UniqueIdPath;

        public string LogicalDesignator => this.component.LogicalDesignator;
        
        public string Name => this.component.Name;
        
        public string Designator => this.component.Designator;

        public string PhysicalPath => this.component.PhysicalPath;
        
        IComponent IVariantComponent.Component => this.component;

        internal Component Component => this.component;

        public bool IsDirty { get; internal set; }

        IReadOnlyDictionary<IVariant, IVariantValue> IVariantComponent.VariantToPartMapping
        {
            get
            {
                return this.variantToPartMapping;
            }
        }

        internal Dictionary<IVariant, IVariantValue> VariantToPartMapping
        {
            get
            {
                return this.variantToPartMapping;
            }
        }

        IReadOnlyDictionary<IVariant, IOption> IVariantComponent.VariantToOptionMapping
        {
            get
            {
                return this.variantToOptionMapping;
            }
        }

        internal Dictionary<IVariant, IOption> VariantToOptionMapping
        {
            get
            {
                return this.variantToOptionMapping;
            }
        }
    }
}
