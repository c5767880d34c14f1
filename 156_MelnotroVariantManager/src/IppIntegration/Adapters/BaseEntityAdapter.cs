/*
 * Takes a snapshot of a variant document's summary figures (component, variant, group, option,
 * ungrouped and varied component counts) plus its project parameters, and exposes them through
 * plain getters. Initialize does all the counting, so every getter returns zero or an empty result
 * until it runs, and stale figures until it runs again. The file also holds
 * GroupComponentParameterAdapter, a read-only view of one component parameter under a group
 * option. That view picks between the variant's parameter and the component's original parameter
 * depending on how the component is fitted.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.VariantManager.Contracts.DataModel;
using Melnotro.VariantManager.Contracts.DataModel.Enums;
using Melnotro.VariantManager.Contracts.DataModel.Objects;
using Melnotro.VariantManager.Contracts.Integration;
using Melnotro.VariantManager.Contracts.Repositories;
using Melnotro.VariantManager.DataModel.Objects;
using Infrastructure.Messaging.Interfaces;

namespace Melnotro.VariantManager.IppIntegration.Adapters
{
    public class BaseEntityAdapter : IVariantManagerEntity
    {
        private readonly IVariantManagerDocument document;
        private readonly IVariantManagerRepository repository;
        private readonly IMessenger messenger;
        private readonly ObjectType objectType;

        /// <summary>
        /// Snapshot counters written only by Initialize. They are not live, so a document change is
        /// not seen until Initialize is called again.
        /// </summary>
        private int variantsCount;
        private int componentsCount;
        private int groupsCount;
        private int optionsCount;
        private int componentOutOfGroupCount;
        private int variedComponentCount;
        /// <summary>
        /// Filled by Initialize with name and value pairs, and indexed by
        /// GetState_ProjectParameter.
        /// </summary>
        private readonly List<ProjectParameterAdapter> projectParameters = new List<ProjectParameterAdapter>();

        public BaseEntityAdapter(ObjectType objectType, IVariantManagerDocument document,
            IVariantManagerRepository repository, IMessenger messenger)
        {
            this.objectType = objectType;
            this.document = document;
            this.repository = repository;
            this.messenger = messenger;
        }

        protected IVariantManagerDocument Document => document;

        protected IVariantManagerRepository Repository => repository;

        protected IMessenger Messenger => messenger;

        /// <summary>
        /// Must run before the GetState_ getters to give real figures. Derived classes can extend
        /// it, but the counting here reads the document and repository directly.
        /// </summary>
        public virtual void Initialize()
        {
            componentsCount = document.Components.Count;
            variantsCount = document.Variants.Count;
            groupsCount = document.Groups.Count;
            optionsCount = 0;
            foreach (IGroup group in document.Groups)
            {
                // Uses += after the reset above, so calling Initialize again on the same
                // instance recounts the option totals from zero.
                optionsCount += group.Options.Count;
            }

            // List.Remove drops only the first match and ignores misses. So a component that sits
            // in two groups is removed once, and the second Remove does nothing. Example:
            // components A, B and C, with B in one group, gives a count of 2.
            List<IComponent> nonGroupComponents = document.Components.Select(x => x.Component).ToList();
            foreach (IGroup group in document.Groups)
            {
                foreach (IGroupComponent groupComponent in group.Components)
                {
                    nonGroupComponents.Remove(groupComponent.Component);
                }
            }

            componentOutOfGroupCount = nonGroupComponents.Count;

            // A set, so a component varied in several variants is counted once. Example: a
            // component with three variants, two of them with non-null values, adds 1.
            HashSet<IComponent> variedComponents = new HashSet<IComponent>();
            foreach (IVariantComponent component in document.Components)
            {
                foreach (KeyValuePair<IVariant,IVariantValue> variation in component.VariantToPartMapping)
                {
                    // A null value means that variant has no variation for the component, so it
                    // does not count as varied.
                    if (variation.Value != null)
                    {
                        variedComponents.Add(component.Component);
                    }
                }
            }
            variedComponentCount = variedComponents.Count;

            // Only the name and value strings are copied into the adapters, so SetState_ calls on
            // them change just the adapter fields.
            IReadOnlyCollection<IParameter> parameters = repository.GetProjectParameters(document);
            // The list is cleared before AddRange, so a repeated Initialize rebuilds the project
            // parameter list.
            projectParameters.Clear();
            projectParameters.AddRange(parameters.Select(param => new ProjectParameterAdapter(param.Name, param.Value)));
        }

        public ObjectType GetEntityType()
        {
            return objectType;
        }

        public int GetState_VariantsCount()
        {
            return variantsCount;
        }

        public int GetState_ComponentsCount()
        {
            return componentsCount;
        }

        public int GetState_VariedComponentsCount()
        {
            return variedComponentCount;
        }

        public int GetState_GroupsCount()
        {
            return groupsCount;
        }

        public int GetState_OptionsCount()
        {
            return optionsCount;
        }

        public int GetState_NotInGroupCount()
        {
            return componentOutOfGroupCount;
        }

        public int GetState_ProjectParametersCount()
        {
            return projectParameters.Count;
        }

        public IProjectParameter GetState_ProjectParameter(int index)
        {
            // An out-of-range index returns null instead of throwing.
            return index >= 0 && index < projectParameters.Count ? projectParameters[index] : null;
        }

        /// <summary>
        /// No-op in the base class; GroupEntityAdapter overrides it to rebuild its parameter list.
        /// </summary>
        public virtual void UpdateValues()
        {
        }
    }

    /// <summary>
    /// Parameter is the value taken from the variant, and originalParameter is the component's own
    /// parameter. Either may be null, and the getters fall back between them.
    /// </summary>
    internal class GroupComponentParameterAdapter : IComponentParameter
    {
        private readonly IOption sourceOption;
        private readonly IVariantValue variantValue;
        private readonly IParameter originalParameter;
        private readonly IParameter parameter;
        public GroupComponentParameterAdapter(IOption option, IVariantValue variantValue, IParameter parameter, IParameter originalParameter)
        {
            sourceOption = option;
            this.variantValue = variantValue;
            this.parameter = parameter;
            this.originalParameter = originalParameter;
        }

        public string GetState_Name()
        {
            // Falls back to the variant parameter's name when there is no original, as with a
            // parameter that exists only in the variation.
            return originalParameter?.Name ?? parameter.Name;
        }

        public string GetState_OriginalValue()
        {
            return originalParameter?.Value ?? string.Empty;
        }

        public string GetState_Value()
        {
            // The variant value is read without a null check, so this adapter expects a non-null
            // variantValue. Not fitted shows as empty.
            if (variantValue.VariationKind == VariationKind.NotFitted) return string.Empty;

            // A fitted value with no variant-side parameter shows the component's original value.
            // This also holds when the value was originally fitted, even if its kind has since
            // changed.
            if (variantValue.VariationKind == VariationKind.Fitted ||
                variantValue.OriginalVariationKind == VariationKind.Fitted)
            {
                if (parameter == null)
                    return GetState_OriginalValue();
            }
            
            return parameter?.Value;
        }

        public void SetState_Value(object value)
        {
            // for the group view we just show some data without any possibility
            // of editing
        }

        /// <summary>
        /// The group view reports fixed values: standard type, not editable, no entities and no
        /// source variant.
        /// </summary>
        public VariantParameterType GetState_ParameterType()
        {
            return VariantParameterType.Standard;
        }

        public bool GetState_IsEditable()
        {
            return false;
        }

        public bool GetState_IsNotFittedVariant()
        {
            return variantValue.VariationKind == VariationKind.NotFitted;
        }

        public int GetState_ParameterEntitiesCount()
        {
            return 0;
        }

        public string GetState_ParameterEntity(int index)
        {
            return null;
        }

        public IParameter GetOriginalParameter()
        {
            return originalParameter;
        }

        public IVariant GetState_SourceVariant()
        {
            return null;
        }

        public bool GetState_IsFittedVariant()
        {
            // Compared against the shared VariantValue.Fitted instance. The static Equals also
            // gives false for a null variantValue.
            return Equals(variantValue, VariantValue.Fitted);
        }
    }
}
