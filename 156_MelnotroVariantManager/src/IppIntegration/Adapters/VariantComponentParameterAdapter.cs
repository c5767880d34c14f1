/*
 * Exposes one editable parameter of a component within a specific variant. Reads follow the same
 * fitted and not-fitted rules as the group view, but tolerate a null variant value. SetState_Value
 * writes through the repository and raises OnParameterValueChanged. If the value is the shared
 * Fitted marker, it first creates an alternate fitted part. It then sends
 * ComponentVariationChangedMessage so listeners learn of the new part. Parameter entities come
 * from the repository on first request and are then cached.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.VariantManager.Contracts.DataModel;
using Melnotro.VariantManager.Contracts.DataModel.Enums;
using Melnotro.VariantManager.Contracts.DataModel.Objects;
using Melnotro.VariantManager.Contracts.Integration;
using Melnotro.VariantManager.Contracts.Repositories;
using Melnotro.VariantManager.DataModel.Objects;
using Melnotro.VariantManager.UI.Messages;
using Infrastructure.Messaging.Interfaces;

namespace Melnotro.VariantManager.IppIntegration.Adapters
{
    internal class VariantComponentParameterAdapter : IComponentParameter
    {
        private readonly IVariantManagerRepository repository;
        private readonly IVariant sourceVariant;
        private readonly IVariantComponent component;
        private readonly IVariantValue variantValue;
        private readonly IParameter originalParameter;
        private readonly IMessenger messenger;

        /// <summary>
        /// Null until the first entity request, then cached for the adapter's lifetime.
        /// </summary>
        private List<string> parameterEntities;

        /// <summary>
        /// Not readonly: SetState_Value can replace it, both after creating a part and through the
        /// ref argument.
        /// </summary>
        private IParameter parameter;

        public event EventHandler OnParameterValueChanged;

        public VariantComponentParameterAdapter(IVariantManagerRepository repository,
            IVariantComponent component,
            IVariant sourceVariant,
            IVariantValue variantValue,
            IParameter parameter, 
            IParameter originalParameter,
            IMessenger messenger)
        {
            this.component = component;
            this.sourceVariant = sourceVariant;
            this.repository = repository;
            this.variantValue = variantValue;
            this.parameter = parameter;
            this.messenger = messenger;
            this.originalParameter = originalParameter;
        }

        public string GetState_Name()
        {
            return originalParameter?.Name ?? parameter.Name;
        }

        public string GetState_OriginalValue()
        {
            return originalParameter?.Value ?? string.Empty;
        }

        public string GetState_Value()
        {
            // With a null variantValue, both checks fail, and the parameter's own value or null is
            // returned.
            if (variantValue?.VariationKind == VariationKind.NotFitted)
                return string.Empty;

            if (variantValue?.VariationKind == VariationKind.Fitted ||
                variantValue?.OriginalVariationKind == VariationKind.Fitted)
            {
                if (parameter == null)
                    return GetState_OriginalValue();
            }

            return parameter?.Value;
        }

        public void SetState_Value(object value)
        {
            if (variantValue == null || originalParameter == null)
                return;
            
            bool componentAdded = false;
            IVariantValue toEdit = variantValue;
            // Edits never go to the shared Fitted marker. A new alternate fitted part is created
            // for this component in the source variant, and the parameter is fetched from it by
            // the original name.
            if (variantValue.Equals(VariantValue.Fitted))
            {
                toEdit = repository.CreateAlternateFittedPart(component, sourceVariant);
                parameter = repository.GetParameterByName(toEdit, originalParameter.Name);
                componentAdded = true;
            }

            // If no parameter is found, nothing is written, and no event or message is raised.
            if (parameter == null)
                return;
            
            // Passed by ref, so the repository can swap in the parameter it actually wrote to, and
            // later reads use that one.
            repository.SetParameterValue(originalParameter, toEdit, ref parameter, value);
            OnParameterValueChanged?.Invoke(this, EventArgs.Empty);

            // The variation message is sent only when a new part was created.
            if (componentAdded)
            {
                messenger.Send(new ComponentVariationChangedMessage(this, component, sourceVariant, toEdit));
            }
        }

        public VariantParameterType GetState_ParameterType()
        {
            // Falls back from the variant parameter to the original parameter, then to Standard.
            return parameter?.Type ?? originalParameter?.Type ?? VariantParameterType.Standard;
        }

        public bool GetState_IsEditable()
        {
            // A fitted value with no parameter stays editable, because SetState_Value creates a
            // part for it. A varied value without the parameter does not.
            if (GetState_IsNotFittedVariant())
                return false;

            if (variantValue?.VariationKind == VariationKind.Varied && parameter == null)
                return false;
            
            return true;
        }

        public bool GetState_IsNotFittedVariant()
        {
            return variantValue?.VariationKind == VariationKind.NotFitted;
        }

        public IParameter GetOriginalParameter()
        {
            return originalParameter;
        }

        public IVariant GetState_SourceVariant()
        {
            return sourceVariant;
        }

        public bool GetState_IsFittedVariant()
        {
            return Equals(variantValue, VariantValue.Fitted);
        }

        public int GetState_ParameterEntitiesCount()
        {
            if (parameterEntities == null)
                LoadParameterEntities();

            return parameterEntities.Count;
        }

        public string GetState_ParameterEntity(int index)
        {
            if (parameterEntities == null)
                LoadParameterEntities();

            int count = GetState_ParameterEntitiesCount();
            if (index > count - 1 || index < 0)
            {
                return null;
            }

            return parameterEntities[index];
        }

        private void LoadParameterEntities()
        {
            // Uses the current parameter, or the original one if it is null. Since the result is
            // cached, a later change to the parameter does not refresh the entities.
            HashSet<string> entities = repository.GetParameterEntities(component.Component, parameter ?? originalParameter);
            parameterEntities = entities.ToList();
        }
    }
}
