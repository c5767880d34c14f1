/*
 * Holds a group of components and its options, with bookkeeping for saving. Components are kept
 * unique by identity. Options removed after being saved are remembered until ClearRemovedOptions,
 * and OriginalName keeps the last applied name until ApplyRename. Setting IsMissing also marks
 * each contained GroupComponent.
 */
namespace Melnotro.VariantManager.DataModel.Objects
{
    using System.Collections.Generic;
    using System.Linq;

    using Melnotro.VariantManager.Contracts.DataModel.Enums;
    using Melnotro.VariantManager.Contracts.DataModel.Objects;

    using JetBrains.Annotations;

    internal sealed class Group : IGroup, ISavedDataModel, IRenamedDataModel
    {
        /// <summary>
        /// Uses the name as the description too.
        /// </summary>
        public Group(string identiy, string name, [NotNull] GroupKind groupKind)
           : this(identiy, name, name, groupKind)
        {
        }

        public Group(string identiy, string name, string description, [NotNull] GroupKind groupKind)
        {
            this.Identity = identiy;
            this.Name = name;

            this.Description = description;

            this.Kind = groupKind;

            this.OriginalName = name;
        }

        public string Identity { get; internal set; }

        public string Name { get; internal set; }

        public string OriginalName { get; private set; }

        public string Description { get; internal set; }

        public GroupKind Kind { get; internal set; }

        public bool Saved { get; set; }

        IReadOnlyCollection<IOption> IGroup.Options
        {
            get
            {
                return this.options;
            }
        }

        public IReadOnlyCollection<IGroupComponent> Components
        {
            get
            {
                return this.components;
            }
        }

        internal IReadOnlyCollection<IOption> RemovedOptions
        {
            get
            {
                return this.removedOptions;
            }
        }

        /// <summary>
        /// Mirrors the identities in components so AddComponent can skip a component whose identity
        /// is already present.
        /// </summary>
        private readonly HashSet<string> componentIdentities = new HashSet<string>();

        private bool isMissing;

        private readonly List<IOption> options = new List<IOption>();
        private readonly List<IGroupComponent> components = new List<IGroupComponent>();

        private readonly List<IOption> removedOptions = new List<IOption>();

        public bool IsMissing
        {
            get
            {
                return this.isMissing;
            }

            internal set
            {
                this.isMissing = value;

                // Only GroupComponent instances carry the flag; other IGroupComponent
                // implementations are left unchanged.
                foreach (var groupComponent in this.components.OfType<GroupComponent>())
                {
                    groupComponent.IsMissing = value;
                }
            }
        }

        public void AddComponent(IGroupComponent component)
        {
            if (this.componentIdentities.Contains(component.Identity))
            {
                return;
            }

            this.componentIdentities.Add(component.Identity);
            this.components.Add(component);
        }

        /// <summary>
        /// The identity is dropped even if that instance was not in the list, so a component with
        /// the same identity can be added later.
        /// </summary>
        public void RemoveComponent(IGroupComponent component)
        {
            this.components.Remove(component);
            this.componentIdentities.Remove(component.Identity);
        }

        /// <summary>
        /// Unlike components, options are not checked for duplicates.
        /// </summary>
        public void AddOption(IOption option)
        {
            this.options.Add(option);
        }

        /// <summary>
        /// Only options already saved are recorded as removed, and the cast throws if the option
        /// does not implement ISavedDataModel. Returns false when the option was not in the list.
        /// </summary>
        public bool RemoveOption(IOption option)
        {
            var removed = this.options.Remove(option);
            if (removed)
            {
                if (((ISavedDataModel)option).Saved)
                {
                    this.removedOptions.Add(option);
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Empties RemovedOptions; until then every saved option removed since the last call stays
        /// listed.
        /// </summary>
        public void ClearRemovedOptions()
        {
            this.removedOptions.Clear();
        }

        public void ApplyRename()
        {
            this.OriginalName = this.Name;
        }
    }
}
