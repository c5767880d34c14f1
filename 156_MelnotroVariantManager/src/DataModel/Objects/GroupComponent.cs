/*
 * Wraps a Component for use inside a group, passing its identity, names and paths straight
 * through. It adds group state: the source library, a missing flag and a map from each option to
 * the variant value chosen for it.
 */
namespace Melnotro.VariantManager.DataModel.Objects
{
    using System.Collections.Generic;

    using Melnotro.VariantManager.Contracts.DataModel.Objects;

    internal sealed class GroupComponent : IGroupComponent
    {
        private readonly Component component;

        private readonly Dictionary<IOption, IVariantValue> mapping = new Dictionary<IOption, IVariantValue>();

        public GroupComponent(Component component)
        {
            this.component = component;
        }
        
        public string Identity => this.component.Identity;
        
        public string Name => this.component.Name;
        
        public string Designator => this.component.Designator;

        public string PhysicalPath => this.component.PhysicalPath;

        public string LogicalDesignator => this.component.LogicalDesignator;

        IComponent IGroupComponent.Component => this.component;

        internal Component Component => this.component;

        public string SourceLibraryName { get; internal set; }

        public bool IsMissing { get; internal set; }

        IReadOnlyDictionary<IOption, IVariantValue> IGroupComponent.OptionToVariantPartMapping
        {
            get
            {
                return this.mapping;
            }
        }

        /// <summary>
        /// The same dictionary as OptionToVariantPartMapping, so changes made through this internal
        /// view show up in the read-only interface view.
        /// </summary>
        internal Dictionary<IOption, IVariantValue> Mapping
        {
            get
            {
                return this.mapping;
            }
        }
    }
}
